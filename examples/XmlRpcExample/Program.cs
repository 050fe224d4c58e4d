/*
 * Declares a two-method XML-RPC service, hosts it on a local HttpListener whose requests a
 * background thread serves, and calls it with XmlRpcClient. The calls run in order: greet, add,
 * system.listMethods, an unknown method whose XmlRpcException is caught, then a plain GET. Closing
 * the listener ends the serving loop.
 */
using System;
using System.Net;
using System.Threading;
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

	class Program
	{
		/// <summary>
		/// Serves GreeterService on 127.0.0.1:8089/greeter, calls it with XmlRpcClient and exits.
		/// </summary>
		static void Main(string[] args)
		{
			string url = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8089") + "/greeter";
			HttpListener listener = new HttpListener();
			// HttpListener prefixes must end in "/"; the client calls the URL without it.
			listener.Prefixes.Add(url + "/");
			listener.Start();
			// A background thread does not keep the process alive once Main returns.
			new Thread(() => WorkerRequest.Serve(listener, new GreeterService())) { IsBackground = true }.Start();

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
	}
}
