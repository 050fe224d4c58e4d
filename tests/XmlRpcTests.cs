/*
 * Tests the XML-RPC client and service against two peers: a Python xmlrpc.server child process and
 * a CalcService served in-process over an HttpListener. XmlRpcPeers is the xUnit class fixture. It
 * is built once for XmlRpcTests and shared by its tests. It starts the script, reads the port the
 * script prints, and hosts the service. The Call and AsyncCall tests talk to the Python peer. The
 * Service tests reach the hosted CalcService through CallService or through raw HTTP posts and
 * GETs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Galvirel.XmlRpc;
using Galvirel.XmlRpc.Elements;
using Xunit;

namespace Galvirel.XmlRpc.Tests
{
	/// <summary>
	/// A small service for the dispatch tests.
	/// </summary>
	public class CalcService : XmlRpcService
	{
		/// <summary>
		/// The attribute supplies the dispatch name and the help text that system.methodHelp and
		/// the GET page show.
		/// </summary>
		[XmlRpcMethod("calc.add", "Adds two integers.")]
		public int Add(int a, int b) { return a + b; }

		/// <summary>
		/// Has no attribute, yet the tests reach it both as "Echo" and as "calc.Echo".
		/// </summary>
		public string Echo(string s) { return s; }

		/// <summary>
		/// The tests expect the fault message to end with ": " followed by this text.
		/// </summary>
		public string Fail(string s) { throw new Exception(s); }
	}

	/// <summary>
	/// An HTML page where an XML-RPC reply is expected, as an error page comes.
	/// </summary>
	public class HtmlPage : IHttpHandler
	{
		public bool IsReusable { get { return true; } }

		/// <summary>
		/// Not XML, so a client parsing this reply throws System.Xml.XmlException.
		/// </summary>
		public void ProcessRequest(HttpContext context) { context.Response.Write("<html><body>Error<br></body></html>"); }
	}

	/// <summary>
	/// Hosts an XmlRpcService, as the IHttpHandler it is, behind an HttpListener on 127.0.0.1.
	/// </summary>
	public class XmlRpcTestHost : IDisposable
	{
		HttpListener listener = new HttpListener();
		public string Url;

		public XmlRpcTestHost(IHttpHandler handler)
		{
			Url = "http://127.0.0.1:" + FreePort() + "/rpc";
			listener.Prefixes.Add(Url.Substring(0, Url.Length - 3));
			listener.Start();
			// A background thread does not keep the test process alive once the runner is done.
			new Thread(() => XmlRpcExample.WorkerRequest.Serve(listener, handler)) { IsBackground = true }.Start();
		}

		public static int FreePort()
		{
			// Port 0 makes the OS choose a free port. The listener is stopped before returning so
			// that HttpListener can bind that port.
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		public void Dispose()
		{
			listener.Close();
		}
	}

	/// <summary>
	/// A Python xmlrpc.server peer on 127.0.0.1 (echo returns its arguments as an array, fail
	/// answers fault 7) and the CalcService hosted in-process.
	/// </summary>
	public class XmlRpcPeers : IDisposable
	{
		/// <summary>
		/// Binds to port 0 and prints the chosen port with flush, so the constructor's ReadLine
		/// receives it at once. The script uses only single quotes, so it survives being wrapped in
		/// double quotes for -c.
		/// </summary>
		const string PeerScript =
			"import xmlrpc.server as s, xmlrpc.client as c\n" +
			"srv = s.SimpleXMLRPCServer(('127.0.0.1', 0), logRequests=False)\n" +
			"srv.register_function(lambda *a: list(a), 'echo')\n" +
			"def fail(): raise c.Fault(7, 'bad thing')\n" +
			"srv.register_function(fail, 'fail')\n" +
			"print(srv.server_address[1], flush=True)\n" +
			"srv.serve_forever()\n";

		Process peer;
		public int PeerPort;
		public Uri PeerUri;
		public XmlRpcTestHost Host = new XmlRpcTestHost(new CalcService());

		public XmlRpcPeers()
		{
			ProcessStartInfo psi = new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3", "-c \"" + PeerScript + "\"");
			psi.UseShellExecute = false;
			psi.RedirectStandardOutput = true;
			peer = Process.Start(psi);
			// Blocks until the script has bound its port and printed it.
			PeerPort = int.Parse(peer.StandardOutput.ReadLine());
			PeerUri = new Uri("http://127.0.0.1:" + PeerPort + "/RPC2");
		}

		public void Dispose()
		{
			// serve_forever never returns, so the peer has to be killed.
			peer.Kill();
			peer.WaitForExit();
			Host.Dispose();
		}
	}

	public class XmlRpcTests : IClassFixture<XmlRpcPeers>
	{
		XmlRpcPeers peers;
		/// <summary>
		/// xUnit creates a new test class instance per test, so the async handlers added in one
		/// test do not pile up on a later test's client.
		/// </summary>
		XmlRpcClient client = new XmlRpcClient();

		public XmlRpcTests(XmlRpcPeers peers)
		{
			this.peers = peers;
		}

		object CallService(string method, params object[] args)
		{
			return client.Call(new Uri(peers.Host.Url), method, args);
		}

		[Fact]
		public void Call_SendsEveryValueTypeAndConvertsTheReplyBack()
		{
			DateTime when = new DateTime(2024, 1, 5, 10, 20, 30);
			Hashtable post = new Hashtable();
			post.Add("title", "Hi");
			post.Add("count", 2);

			// The peer's echo returns all eight arguments as one array, in order.
			object[] reply = (object[])client.Call(peers.PeerUri, "echo",
				42, "a <b> & c", true, 1.5, when, new byte[] { 1, 2, 255 }, post, new object[] { 1, "two" });

			Assert.Equal(42, reply[0]);
			Assert.Equal("a <b> & c", reply[1]);
			Assert.Equal(true, reply[2]);
			Assert.Equal(1.5, reply[3]);
			Assert.Equal(when, reply[4]);
			Assert.Equal(new byte[] { 1, 2, 255 }, reply[5]);
			// A struct comes back as an XmlRpcStruct of element objects, not as CLR values, so its
			// members are read through .Value.
			XmlRpcStruct back = (XmlRpcStruct)reply[6];
			Assert.Equal("Hi", ((XmlRpcString)back["title"]).Value);
			Assert.Equal(2, ((XmlRpcInteger)back["count"]).Value);
			Assert.Equal(new object[] { 1, "two" }, (object[])reply[7]);

			// A comma-decimal culture and a key with markup characters go out as XML-RPC has them.
			System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// de-DE writes 2.5 as "2,5". The double must still go out with a dot, and the "&" in
			// the key must be escaped.
			Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try
			{
				Hashtable keys = new Hashtable();
				keys.Add("R&D", 2.5);
				XmlRpcStruct echoed = (XmlRpcStruct)((object[])client.Call(peers.PeerUri, "echo", keys))[0];
				Assert.Equal(2.5, ((XmlRpcDouble)echoed["R&D"]).Value);
			}
			finally
			{
				// Restores the thread's culture so later tests on this thread are unaffected.
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void Call_FaultReplyThrowsItsCodeAndText()
		{
			// Code 7 and the text come from the script's fail function.
			XmlRpcException ex = Assert.Throws<XmlRpcException>(() => client.Call(peers.PeerUri, "fail"));
			Assert.Equal(7, ex.FaultCode);
			Assert.Equal("bad thing", ex.Message);

			using (XmlRpcTestHost page = new XmlRpcTestHost(new HtmlPage()))
				Assert.Throws<System.Xml.XmlException>(() => client.Call(new Uri(page.Url), "echo"));
		}

		[Fact]
		public void AsyncCall_SendsEachParamAndRaisesTheReply()
		{
			object response = null;
			ManualResetEvent done = new ManualResetEvent(false);
			// Either the reply or an exception sets the event, so the wait ends on both paths.
			client.Async_Response += (s, e) => { response = e.Response; done.Set(); };
			client.Async_Exception += (s, e) => { response = e.Exception; done.Set(); };

			client.AsyncCall("127.0.0.1", peers.PeerPort, "/RPC2", "echo", 1, "a");

			// Fails after 20 seconds instead of hanging if neither event is raised.
			Assert.True(done.WaitOne(20000));
			Assert.Equal(new object[] { 1, "a" }, response);
		}

		[Fact]
		public void Service_DispatchesByAttributeNameOrMethodName()
		{
			Assert.Equal(5, CallService("calc.add", 2, 3));
			Assert.Equal("hi <&>", CallService("Echo", "hi <&>"));
			Assert.Equal("x", CallService("calc.Echo", "x"));

			// An <i4> and an untyped value (a string), as other clients post them.
			WebClient web = new WebClient();
			// Checks that <i4> and <int> are parsed alike: 4 + 6 gives 10.
			string reply = web.UploadString(peers.Host.Url, "<methodCall><methodName>calc.add</methodName><params>" +
				"<param><value><i4>4</i4></value></param><param><value><int>6</int></value></param></params></methodCall>");
			Assert.Equal(10, XmlRpcTools.ConvertElement(XmlRpcClient.ParseResponse(reply), false));
			// A value with no type tag is read as a string.
			reply = web.UploadString(peers.Host.Url, "<methodCall><methodName>Echo</methodName><params>" +
				"<param><value>plain</value></param></params></methodCall>");
			Assert.Equal("plain", XmlRpcTools.ConvertElement(XmlRpcClient.ParseResponse(reply), false));
		}

		[Fact]
		public void Service_FaultsForUnknownMethodsAndWrongParameterCounts()
		{
			XmlRpcException ex = Assert.Throws<XmlRpcException>(() => CallService("calc.nothing", 1));
			// Code 3 means an unknown method. The parameter-count faults below use code 4 and end
			// with the method's parameter list.
			Assert.Equal(3, ex.FaultCode);
			Assert.Equal("Method not found.", ex.Message);

			ex = Assert.Throws<XmlRpcException>(() => CallService("calc.add", 1, 2, 3));
			Assert.Equal(4, ex.FaultCode);
			Assert.StartsWith("Too many parameters.", ex.Message);
			Assert.EndsWith("int a, int b", ex.Message);

			ex = Assert.Throws<XmlRpcException>(() => CallService("calc.add", 1));
			Assert.StartsWith("Too few parameters.", ex.Message);

			// A method's own error, markup characters and all, and a wrongly typed argument.
			ex = Assert.Throws<XmlRpcException>(() => CallService("Fail", "a < b & c"));
			Assert.EndsWith(": a < b & c", ex.Message);
			// Checks only that a string passed for an int ends in a fault.
			Assert.Throws<XmlRpcException>(() => CallService("calc.add", "x", 2));
		}

		[Fact]
		public void Service_AnswersIntrospectionCalls()
		{
			object[] methods = (object[])CallService("system.listMethods");
			Assert.Contains("calc.add", methods);
			Assert.Contains("system.methodHelp", methods);

			object[] signatures = (object[])CallService("system.methodSignature", "calc.add");
			// The signature lists the return type first, then each parameter: int, int, int.
			Assert.Equal(new object[] { "int", "int", "int" }, (object[])signatures[0]);

			Assert.Equal("Adds two integers.", CallService("system.methodHelp", "calc.add"));
		}

		[Fact]
		public void Service_GetShowsTheMethodListAndAMethodPage()
		{
			WebClient web = new WebClient();
			// A GET without op answers an HTML list that links each method as "/rpc?op=name".
			string list = web.DownloadString(peers.Host.Url);
			Assert.Contains("<a href=\"/rpc?op=calc.add\">calc.add</a>", list);
			Assert.Contains(" - Adds two integers.", list);

			string page = web.DownloadString(peers.Host.Url + "?op=calc.add");
			Assert.Contains("<h2>calc.add</h2>", page);
			Assert.Contains("<li>int <b>a</b></li>", page);
			// The method page shows a sample request with its markup escaped.
			Assert.Contains("&lt;methodName&gt;calc.add&lt;/methodName&gt;", page);

			// An unknown op gets a plain-text error, not a page.
			Assert.Equal("ERROR: Unknown method \"nothing\"", web.DownloadString(peers.Host.Url + "?op=nothing"));
		}
	}
}
