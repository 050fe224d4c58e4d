using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Galvirel.XmlRpc;

namespace XmlRpcExample
{
	/// <summary>
	/// A small XML-RPC service.
	/// </summary>
	[XmlRpcServiceAttribute("Greeter")]
	public class GreeterService : XmlRpcService
	{
		[XmlRpcMethod("greeter.greet", "Greets someone by name.")]
		public string Greet(string name) { return "Hello, " + name + "!"; }

		[XmlRpcMethod("greeter.add", "Adds two integers.")]
		public int Add(int a, int b) { return a + b; }
	}

	/// <summary>
	/// Hands one HttpListener request to System.Web as a worker request.
	/// </summary>
	class WorkerRequest : SimpleWorkerRequest
	{
		HttpListenerRequest request;
		byte[] body;
		public string ContentType = "text/html";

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
			if(index == HeaderContentLength) return body.Length.ToString();
			if(index == HeaderContentType) return request.ContentType;
			return base.GetKnownRequestHeader(index);
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			if(index == HeaderContentType) ContentType = value;
		}
	}

	class Program
	{
		/// <summary>
		/// Serves GreeterService on 127.0.0.1:8089/greeter, calls it with XmlRpcClient and exits.
		/// </summary>
		static void Main(string[] args)
		{
			string url = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8089") + "/greeter";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(url + "/");
			listener.Start();
			new Thread(() => Serve(listener, new GreeterService())) { IsBackground = true }.Start();

			XmlRpcClient client = new XmlRpcClient();
			Uri uri = new Uri(url);
			Console.WriteLine("greeter.greet(\"World\") = " + client.Call(uri, "greeter.greet", "World"));
			Console.WriteLine("greeter.add(2, 3) = " + client.Call(uri, "greeter.add", 2, 3));
			Console.WriteLine("system.listMethods() = " + string.Join(", ", (object[])client.Call(uri, "system.listMethods")));
			try
			{
				client.Call(uri, "greeter.nothing");
			}
			catch(XmlRpcException ex)
			{
				Console.WriteLine("greeter.nothing() faults: " + ex.FaultCode + " " + ex.Message);
			}
			Console.WriteLine("GET " + url + " gives the method list page (" + new WebClient().DownloadString(url).Length + " characters).");
			listener.Close();
		}

		static void Serve(HttpListener listener, IHttpHandler handler)
		{
			while(listener.IsListening)
			{
				HttpListenerContext c;
				try { c = listener.GetContext(); } catch { return; }
				MemoryStream body = new MemoryStream();
				c.Request.InputStream.CopyTo(body);
				StringWriter output = new StringWriter();
				WorkerRequest wr = new WorkerRequest(c.Request, body.ToArray(), output);
				HttpContext context = new HttpContext(wr);
				handler.ProcessRequest(context);
				context.Response.Flush();
				byte[] bytes = Encoding.UTF8.GetBytes(output.ToString());
				c.Response.ContentType = wr.ContentType;
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}
	}
}
