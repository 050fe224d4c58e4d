/*
 * Lets an IHttpHandler answer HttpListener requests by presenting each one to System.Web as a
 * worker request. Serve reads each request body fully into memory, runs the handler with output
 * going to a StringWriter, then sends that text as UTF-8 with the content type the handler set.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Hosting;

namespace XmlRpcExample
{
	/// <summary>
	/// Hands one HttpListener request to System.Web as a worker request (the tests host their service with it too).
	/// </summary>
	class WorkerRequest : SimpleWorkerRequest
	{
		HttpListenerRequest request;
		byte[] body;
		public string ContentType = "text/html";

		/// <summary>
		/// The base gets "/" as the virtual root, the working directory as the physical path, the
		/// URL path without its leading slash and the query without "?".
		/// </summary>
		public WorkerRequest(HttpListenerRequest request, byte[] body, TextWriter output)
			: base("/", Environment.CurrentDirectory, request.Url.AbsolutePath.TrimStart('/'), request.Url.Query.TrimStart('?'), output)
		{
			this.request = request;
			this.body = body;
		}

		public override string GetHttpVerbName() { return request.HttpMethod; }
		public override string GetRawUrl() { return request.RawUrl; }
		public override byte[] GetPreloadedEntityBody() { return body; }
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }

		public override string GetKnownRequestHeader(int index)
		{
			// The length comes from the buffered body, so a 120-byte POST reports "120".
			if(index == HeaderContentLength) return body.Length.ToString();
			if(index == HeaderContentType) return request.ContentType;
			return base.GetKnownRequestHeader(index);
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			// Only the content type is kept; other response headers are dropped.
			if(index == HeaderContentType) ContentType = value;
		}

		/// <summary>
		/// Answers the listener's requests through the handler until the listener closes.
		/// </summary>
		public static void Serve(HttpListener listener, IHttpHandler handler)
		{
			while(listener.IsListening)
			{
				HttpListenerContext c;
				// GetContext throws once the listener is closed, which ends the loop.
				try { c = listener.GetContext(); } catch { return; }
				MemoryStream body = new MemoryStream();
				c.Request.InputStream.CopyTo(body);
				StringWriter output = new StringWriter();
				WorkerRequest wr = new WorkerRequest(c.Request, body.ToArray(), output);
				HttpContext context = new HttpContext(wr);
				handler.ProcessRequest(context);
				// Flushing writes the buffered response into the StringWriter before it is read.
				context.Response.Flush();
				byte[] bytes = Encoding.UTF8.GetBytes(output.ToString());
				c.Response.ContentType = wr.ContentType;
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}
	}
}
