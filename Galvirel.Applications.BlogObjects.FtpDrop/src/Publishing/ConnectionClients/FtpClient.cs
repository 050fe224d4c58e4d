using System;
using System.IO;
using System.Net;

namespace Galvirel.Applications.BlogObjects.Publishing.ConnectionClients
{
	/// <summary>
	/// FTP client over the framework's FtpWebRequest. Each command is one request on its own
	/// connection, logged in with Username and Password; the current directory is kept here and
	/// every path is sent to the server as an absolute path.
	/// </summary>
	public class FtpClient
	{
		/// <summary>
		/// An FTP reply that ended a command. ResultCode is the server's reply code (530 not logged
		/// in, 550 file or directory unavailable), or 0 when no reply was had.
		/// </summary>
		public class FtpException : Exception
		{
			private int resultCode = 0;
			public FtpException(string message, int resultCode, Exception innerException) : base(message, innerException)
			{
				this.resultCode = resultCode;
			}
			public int ResultCode
			{
				get
				{
					return resultCode;
				}
			}
		}

		public string Server = "";
		public int Port = 21;
		public string Username = "";
		public string Password = "";
		/// <summary>
		/// Transfers files as binary (TYPE I) when true, as ASCII otherwise.
		/// </summary>
		public bool BinaryMode = false;
		private string currentDir = "/";

		public FtpClient()
		{
		}

		/// <summary>
		/// Logs in and asks for the working directory. A refused login throws FtpException with
		/// code 530 and the server's reply as its message.
		/// </summary>
		public void Login()
		{
			currentDir = "/";
			Request(currentDir, WebRequestMethods.Ftp.PrintWorkingDirectory, null, null);
		}

		/// <summary>
		/// Each request closes its own connection, so this only forgets the current directory.
		/// </summary>
		public void Close()
		{
			currentDir = "/";
		}

		/// <summary>
		/// Makes dir (absolute, or relative to the current directory) the current directory; ""
		/// is the root, as the directory part of "/file" reads. A directory that does not exist
		/// throws FtpException with code 550.
		/// </summary>
		public void ChangeDir(string dir)
		{
			if (dir == "") dir = "/";
			string path = GetPath(dir);
			Request(path + "/", WebRequestMethods.Ftp.ListDirectory, null, null);
			currentDir = path;
		}

		public void MakeDir(string dir)
		{
			Request(GetPath(dir), WebRequestMethods.Ftp.MakeDirectory, null, null);
		}

		/// <summary>
		/// True when dir can be listed; false on a 550 reply. Other failures throw.
		/// </summary>
		public bool DirExists(string dir)
		{
			try
			{
				Request(GetPath(dir) + "/", WebRequestMethods.Ftp.ListDirectory, null, null);
				return true;
			}
			catch (FtpException e)
			{
				if (e.ResultCode == 550) return false;
				throw;
			}
		}

		public void DeleteFile(string fileName)
		{
			Request(GetPath(fileName), WebRequestMethods.Ftp.DeleteFile, null, null);
		}

		/// <summary>
		/// Stores the local file under remoteName in the current directory.
		/// </summary>
		public void Upload(string localFile, string remoteName)
		{
			Request(GetPath(remoteName), WebRequestMethods.Ftp.UploadFile, localFile, null);
		}

		/// <summary>
		/// Saves the remote file (relative to the current directory) to localFile.
		/// </summary>
		public void Download(string remoteFile, string localFile)
		{
			Request(GetPath(remoteFile), WebRequestMethods.Ftp.DownloadFile, null, localFile);
		}

		/// <summary>
		/// Joins path to the current directory, with '\' read as '/' and no trailing '/'.
		/// </summary>
		private string GetPath(string path)
		{
			path = path.Replace("\\", "/");
			if (!path.StartsWith("/")) path = currentDir.TrimEnd('/') + "/" + path;
			if (path.Length > 1) path = path.TrimEnd('/');
			return path;
		}

		/// <summary>
		/// Runs one command on path, sending the file upFile or saving the reply's data to
		/// downFile. A failed reply throws FtpException with the server's code and message.
		/// </summary>
		private void Request(string path, string method, string upFile, string downFile)
		{
			FtpWebRequest req = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + Server + ":" + Port + path));
			req.Method = method;
			req.Credentials = new NetworkCredential(Username, Password);
			req.UseBinary = BinaryMode;
			req.KeepAlive = false;
			// Talks to the server itself, never through an http_proxy setting.
			req.Proxy = null;
			try
			{
				if (upFile != null)
				{
					byte[] data = File.ReadAllBytes(upFile);
					req.ContentLength = data.Length;
					Stream rs = req.GetRequestStream();
					rs.Write(data, 0, data.Length);
					rs.Close();
				}
				FtpWebResponse resp = (FtpWebResponse)req.GetResponse();
				Stream s = resp.GetResponseStream();
				if (downFile != null)
				{
					FileStream fs = new FileStream(downFile, FileMode.Create);
					s.CopyTo(fs);
					fs.Close();
				}
				else
				{
					s.CopyTo(Stream.Null);
				}
				s.Close();
				resp.Close();
			}
			catch (WebException e)
			{
				FtpWebResponse resp = e.Response as FtpWebResponse;
				if (resp == null) throw new FtpException(e.Message, 0, e);
				throw new FtpException(resp.StatusDescription.Trim(), (int)resp.StatusCode, e);
			}
		}
	}
}
