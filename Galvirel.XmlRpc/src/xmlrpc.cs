/*
 * Sends XML-RPC calls over HTTP POST and dispatches incoming calls to service methods. On the
 * client side, Call builds the request text with BuildRequest, posts it, and parses the reply
 * through ParseResponse and XmlRpcTools. It may post again to a Location taken from the response.
 * AsyncCall runs Call on a new thread and reports the outcome through events. On the server side,
 * ProcessDocRequest picks a method of the derived processor, checks and converts the arguments,
 * invokes the method, and returns either a response document or a fault document from
 * XmlRpcException.ToXml.
 */
namespace Galvirel.XmlRpc
{
	using	Galvirel.XmlRpc.Elements;
	using	System;
	using	System.IO;
	using	System.Net;
	using	System.Xml;
	using	System.Text;
	using	System.Threading;
	using	System.Reflection;
	using	System.Collections;
	using  System.Security.Cryptography.X509Certificates;

	#region XmlRpcClient class

	/// <summary>
	/// Holds the per-client settings that Call applies to each request it makes, and the fields
	/// used to hand async calls to worker threads.
	/// </summary>
	public class XmlRpcClient {
		#region --- SEND SYNCHRONOUS
			/***************************************************
				Call()
			****************************************************/
				public object Call(IPEndPoint EP, string Scheme, string Path, string Method, params object[] Params)
				{
					// The host is the text form of the endpoint's IP address; this overload takes
					// the scheme from the caller, while the others use http.
					UriBuilder builder = new UriBuilder(Scheme, EP.Address.ToString(), EP.Port, Path);
					return(Call(builder.Uri, Method, Params));
				}
				public object Call(string Host, int Port, string Path, string Method, params object[] Params)
				{
					UriBuilder builder = new UriBuilder("http", Host, Port, Path);
					return(Call(builder.Uri, Method, Params));
				}
				public object Call(string Host, string Path, string Method, params object[] Params)
				{
					// The port is fixed at 80 here.
					UriBuilder builder = new UriBuilder("http", Host, 80, Path);
					return(Call(builder.Uri, Method, Params));
				}
				public object Call(Uri uri, string Method, params object[] Params)
				{
					// redirUri starts equal to the target, so the first pass resolves to the same
					// URI; later passes resolve a Location value, which may be relative, against
					// the current URI.
					string redirUri = uri.AbsoluteUri;

					bool redoRequest = true;
					bool redirectedUri = false;
					
					object RetVal = null;
					// redoRequest makes the first pass run and is cleared at the end of each pass.
					// Another pass happens only when redirectedUri was set, after a redirect reply
					// failed to parse as XML while AllowAutoRedirect was true.
					while(redoRequest || redirectedUri)
					{
						redirectedUri = false;
						if(uri != null)
						{
							uri = new Uri(uri, redirUri);
						}
						HttpWebRequest Request = (HttpWebRequest)WebRequest.Create(uri);
						Request.Proxy = ProxySettings;
						Request.CookieContainer = Cookies;
						// Redirects are followed by this loop, so it can read the Location header
						// and post the XML body again to the new target.
						Request.AllowAutoRedirect = false;

						//Add client certificates
						for(int i=0; i<this.Certificates.Count; i++)
						{
							// Every certificate in the client's collection is attached to each
							// request, including the requests repeated after a redirect.
							Request.ClientCertificates.Add(Certificates[i]);
						}
				

						Request.ContentType = "text/xml";
						Request.Method = "POST";
						Request.UserAgent = this.UserAgent;

						//Add extra/custom http headers
						for(int i=0; i<Headers.Count; i++)
						{
							Request.Headers.Add(Headers[i]);
						}

            string requestString = BuildRequest(Method, Params, this.Encoding);

            // The body bytes are always UTF-8; the Encoding field only changes the XML declaration
            // text written by BuildRequest.
            UTF8Encoding encoder = new System.Text.UTF8Encoding();

            // Encode the request string and store it in a byte array.
            byte[] bytes = encoder.GetBytes(requestString);

            // ContentLength is the byte count, not the character count: a request containing one
            // two-byte UTF-8 character is one byte longer than its string length.
            Request.ContentLength = bytes.Length;

            // Get a stream object for request.
            Stream ReqStream;
            try
            {
              ReqStream = Request.GetRequestStream();
            }
            catch(Exception requestStreamException)
            {
              // Any failure to open the request stream reaches the caller as
              // XmlRpcConnectException, with the original exception as its inner exception.
              throw new XmlRpcConnectException(requestStreamException.Message, requestStreamException);
            }

            try
            {
              ReqStream.Write(bytes, 0, bytes.Length);
              ReqStream.Flush();
            }
            catch(WebException wEx)
            {
              // A connection closed unexpectedly by the server is ignored here
              if(wEx.Message.IndexOf("closed unexpectedly") == -1)
              {
                // Only write failures whose message lacks that text stop the call here; otherwise
                // execution goes on to GetResponse.
                throw wEx;
              }
            }

						WebResponse Response = Request.GetResponse();

					//detect 300 redirect, (basic support)
						bool isRedir = false;
						try
						{
							// The Location header is read for every response; when it is absent
							// the indexer yields null, which the next check treats as no redirect.
							redirUri = Response.Headers["Location"];
						}
						catch
						{
						}
					// A redirect is recognised only when Location is non-empty and differs from
					// the current absolute URI, so a server pointing back at the same address is
					// not treated as one.
					if(redirUri != "" && redirUri != null && redirUri != uri.AbsoluteUri)
					{
						isRedir = true;
					}
					
            // Get the data out of the response and close stuff
            StreamReader SR = new StreamReader(Response.GetResponseStream());
            // The whole body is read into a string before the streams are closed, so parsing works
            // from that string.
            string ResponseString = SR.ReadToEnd();
            // note: don't remove try/catches - causes .NET framework exceptions with
            // incomplete SSL streams continuously in server thread
            try
            {
              SR.Close();
            }
            catch{}
            try
            {
              Response.Close();
            }
            catch{}
            try
            {
              ReqStream.Close();
            }
            catch{}

            // Parse the response and turn it into a native .NET type
            try
            {
              // ConvertElement with false turns the parsed element into a native .NET value. A
              // fault reply makes ParseResponse throw XmlRpcException, which is not caught here
              // and ends the call.
              RetVal = XmlRpcTools.ConvertElement(ParseResponse(ResponseString), false);
            }
            catch(XmlException)
            {
              // Only an XML parse failure on a response that carried a new Location counts as a
              // redirect; any other parse failure is rethrown unchanged.
              if(isRedir)
              {
                if(AllowAutoRedirect)
                {
				          redirectedUri = true;
                }
                else
                {
                  // XmlException in reaction to a redirection
                  XmlRpcClientRedirectionException xmlClientRedirEx = new XmlRpcClientRedirectionException(redirUri);
                  // With auto redirect off, the caller gets the target in NewUrl and can repeat
                  // the call there.
                  throw xmlClientRedirEx;
                }
              }
              else
              {
                throw;
              }
            }
						
						redoRequest = false;
					}
					return RetVal;

				}
				/// <summary>
				/// Defaults to true through allowRedir; it only matters when a response with a
				/// different Location fails to parse as XML.
				/// </summary>
				public bool AllowAutoRedirect
				{
					get
					{
						return allowRedir;
					}
					set
					{
						allowRedir = value;
					}
				}

		#endregion


		#region --- SEND ASYNCHRONOUS
			/***************************************************
				AsyncCall()
			****************************************************/
				public void AsyncCall(string Host, int Port, string Path, string Method, params object[] Params)
				{
					// Waits until any earlier handoff has been taken, that is, until the three
					// fields are back to null, an empty string and null.
					while(__Async_Uri != null || __Async_Method != "" || __Async_Params != null)
					{
						Thread.Sleep(0);
					}
					UriBuilder builder = new UriBuilder("http", Host, Port, Path);
					__Async_Uri = builder.Uri;
					__Async_Method = Method;
					__Async_Params = Params;
					// The worker reads the handoff fields in __Async_Call; the thread stays in
					// Threads until it finishes.
					Thread newThread = new Thread(new ThreadStart(__Async_Call));
					Threads.Add(newThread);
					newThread.Start();						
					// Spins until the worker has copied and cleared the fields, so this method
					// returns once the call is handed over, not when it completes.
					while(__Async_Uri != null || __Async_Method != "" || __Async_Params != null)
					{
						Thread.Sleep(0);
					}
				}
				public void AsyncCall(string Host, string Path, string Method, params object[] Params)
				{
					// Same handoff as the overload above, with the port fixed at 80.
					while(__Async_Uri != null || __Async_Method != "" || __Async_Params != null)
					{
						Thread.Sleep(0);
					}
					UriBuilder builder = new UriBuilder("http", Host, 80, Path);
					__Async_Uri = builder.Uri;
					__Async_Method = Method;
					__Async_Params = Params;
					Thread newThread = new Thread(new ThreadStart(__Async_Call));
					Threads.Add(newThread);
					newThread.Start();						
					while(__Async_Uri != null || __Async_Method != "" || __Async_Params != null)
					{
						Thread.Sleep(0);
					}
				}
				public delegate void XmlRpcResponseEventHandler(object sender, XmlRpcResponseEventArgs e);
				public delegate void XmlRpcErrorEventHandler(object sender, XmlRpcErrorEventArgs e);
				/// <summary>
				/// These are the backing events; the public Async_Response and Async_Exception
				/// accessors only add and remove handlers on them.
				/// </summary>
				event XmlRpcResponseEventHandler _Async_Response;
				event XmlRpcErrorEventHandler _Async_Exception;
				public event XmlRpcResponseEventHandler Async_Response
				{
					add
					{
						_Async_Response += value;
					}
					remove
					{
						_Async_Response -= value;
					}
				}
				public event XmlRpcErrorEventHandler Async_Exception
				{
					add
					{
						_Async_Exception += value;
					}
					remove
					{
						_Async_Exception -= value;
					}
				}
				private Uri __Async_Uri = null;
				private string __Async_Method = "";
				private object __Async_Params = null;
				/// <summary>
				/// Runs on the worker thread. It copies each handoff field and then resets it,
				/// which is the signal the starting AsyncCall waits for. The result or any
				/// exception is raised as an event on this thread; with no handler attached it is
				/// dropped.
				/// </summary>
				private void __Async_Call()
				{
					Uri uri = __Async_Uri;
					__Async_Uri = null;
					string Method = __Async_Method;
					__Async_Method = "";
					object Params = __Async_Params;
					__Async_Params = null;
					try
					{
						Uri tmpUri = uri;
						string tmpMethod = Method;
						// The params array arrives typed as object, so it is cast back to object[]
						// for Call.
						object[] tmpParams = (object[])Params;
						object response = Call(tmpUri, tmpMethod, tmpParams);
						if(_Async_Response != null)
						{
							_Async_Response(this, new XmlRpcResponseEventArgs(response));
						}
					}
					catch(Exception ex)
					{
						if(_Async_Exception != null)
						{
							_Async_Exception(this, new XmlRpcErrorEventArgs(ex));
						}
					}
					// The thread is removed only after the events return, so Threads still lists
					// workers whose handlers are running.
					Threads.Remove(Thread.CurrentThread);
				}

				/// <summary>
				/// Workers are added by AsyncCall and each removes itself at the end of
				/// __Async_Call.
				/// </summary>
				public ArrayList Threads = new ArrayList();

				public class XmlRpcResponseEventArgs
				{
					public object Response;
					public XmlRpcResponseEventArgs(object response)
					{
						Response = response;
					}
				}
				public class XmlRpcErrorEventArgs
				{
					public Exception Exception;
					public XmlRpcErrorEventArgs(Exception exception)
					{
						Exception = exception;
					}
				}
		#endregion

		#region SUPPORT METHODS
			/***************************************************
				ParseResponse
			****************************************************/
				public static IXmlRpcElement ParseResponse(string xmlResponse)
				{
					// Loads the reply and requires a methodResponse root. It then either throws
					// the fault as XmlRpcException or returns the first param value as an element.
					XmlDocument doc = new XmlDocument();
					try
					{
						doc.LoadXml(xmlResponse);
					}
					catch(XmlException xEx)
					{	
						throw xEx;
					}
					if(doc.OuterXml == "")
					{
						throw new XmlRpcException("Invalid XML-RPC response: " + doc.InnerText);
					}

          // The XPath is rooted, so methodResponse must be the document element.
          if (doc.SelectNodes("/methodResponse").Count == 0)
					{
						throw new XmlRpcException("Invalid XML-RPC response: " + doc.InnerText);
					}

					if(doc.SelectNodes("/methodResponse/fault").Count > 0)
					{
						// The casts expect faultCode to be an integer element and faultString a
						// string element; for example, faultCode 3 with faultString 'Method not
						// found.' becomes an XmlRpcException with FaultCode 3 and that message.
						XmlRpcStruct faultCode = new XmlRpcStruct(doc.SelectSingleNode("/methodResponse/fault/value/struct"));
						throw new XmlRpcException(((XmlRpcInteger)faultCode["faultCode"]).Value, ((XmlRpcString)faultCode["faultString"]).Value);
					}
					else
					{
						// Only the first param's value is returned; any further params are not
						// read.
						return XmlRpcTools.ParseValueElement(doc.SelectSingleNode("/methodResponse/params/param/value"));
						
					}
				}

			/***************************************************
				BuildRequestString(methodName, param, This)
			****************************************************/
				public static string BuildRequest(string methodName, object param, string Encoding)
				{	
					// Builds the methodCall text by concatenation. Each element of an array
					// argument becomes its own param, so a params array of two values from Call
					// gives two param entries.
					string retVal = "";
					if(Encoding != "")
					{
						retVal = "<?xml version=\"1.0\" encoding=\"" + Encoding + "\"?>\r\n";
						// Replaces the contents of XmlRpcTools.SharedXmlDocument with an empty
						// methodCall under the same declaration, before any element is converted.
						XmlRpcTools.SharedXmlDocument.LoadXml(retVal + "\r\n<methodCall />");
					}
					else
					{
						retVal = "<?xml version=\"1.0\"?>\r\n";
						XmlRpcTools.SharedXmlDocument.LoadXml(retVal + "\r\n<methodCall />");
					}

					retVal = retVal + "<methodCall>\r\n\t<methodName>" + methodName + "</methodName>\r\n\t<params>\r\n";
					
					// The params array passed by Call is always an array; a non-array object is
					// sent as a single param.
					if(param.GetType().IsArray)
					{
						for(int i = 0; i < ((Array)param).Length; i++)
						{
							IXmlRpcElement tmpElement = null;
							try
							{
								// ConvertElement with true turns a native value into its XML-RPC
								// element form for ToXml.
								tmpElement = (IXmlRpcElement)XmlRpcTools.ConvertElement(((Array)param).GetValue(i), true);
							}
							catch
							{
								// Any conversion failure is replaced by this generic exception
								// naming the accepted types; the original exception is not kept.
								throw new Exception("Invalid type(s) detected. The following types are allowed: Int32, String, Byte[], DateTime, Boolean, Double, ArrayList, Hashtable; or, the IXmlRpcElement equivalents.");
							}
							retVal = retVal + "\t\t<param><value>" + tmpElement.ToXml() + "</value></param>\r\n";
						}
					}
					else
					{
						IXmlRpcElement tmpElement = null;
						try
						{
							tmpElement = (IXmlRpcElement)XmlRpcTools.ConvertElement(param, true);
						}
						catch
						{
							throw new Exception("Invalid type(s) detected. The following types are allowed: Int32, String, Byte[], DateTime, Boolean, Double, ArrayList, Hashtable; or, the IXmlRpcElement equivalents.");
						}

						retVal = retVal + "\t\t<param><value>" + tmpElement.ToXml() + "</value></param>\r\n";
					}
					retVal = retVal + "\t</params></methodCall>";
					
					return retVal;
				}
		#endregion
		/// <summary>
		/// Call reads these settings on each pass, so changing them between calls affects later
		/// requests.
		/// </summary>
		public WebProxy ProxySettings = WebProxy.GetDefaultProxy();
		public CookieContainer Cookies = new CookieContainer();
    public X509CertificateCollection Certificates = new X509CertificateCollection();
		public WebHeaderCollection Headers = new WebHeaderCollection();
		public string UserAgent = "Galvirel.XmlRpc 1.4";
		/// <summary>
		/// An empty Encoding writes a declaration with no encoding attribute.
		/// </summary>
		public string Encoding = "";
		private bool allowRedir = true;
	}

	#endregion

	#region XmlRpcClientRedirectionException Class
	/// <summary>
	/// Carries the redirect target when Call meets a redirect while AllowAutoRedirect is false.
	/// NewUrl stays empty for the constructors that take no URL.
	/// </summary>
	public class XmlRpcClientRedirectionException : Exception
	{
		#region Properties
		private string newUrl = "";
		public string NewUrl
		{
			get { return newUrl; }
		}
		#endregion

		#region Constructors
		public XmlRpcClientRedirectionException (string newUrl) : base("Encountered HTTP redirect to: " + newUrl)
		{
			this.newUrl = newUrl;
		}
		public XmlRpcClientRedirectionException (string message, string newUrl, Exception innerException) : base(message, innerException)
		{
			this.newUrl = newUrl;
		}
		public XmlRpcClientRedirectionException (string message, Exception innerException) : base(message, innerException)
		{
		}
		public XmlRpcClientRedirectionException (string message, string newUrl) : base(message)
		{
			this.newUrl = newUrl;
		}
		public XmlRpcClientRedirectionException () : base()
		{
		}

		#endregion
	}
	#endregion

	#region XmlRpcConnectException Class
	/// <summary>
	/// Thrown by Call when the request stream cannot be opened.
	/// </summary>
	public class XmlRpcConnectException : Exception
	{
		public XmlRpcConnectException (): base()
		{
			// do nothing
		}

		public XmlRpcConnectException (string message) : base (message)
		{
			// do nothing
		}

		public XmlRpcConnectException (string message, Exception innerException) : base(message, innerException)
		{
			// do nothing
		}
	}
	#endregion

	#region XmlRpcException Class

	/// <summary>
	/// Represents an XML-RPC fault, both one read from a server reply and one a service returns;
	/// FaultCode and the fault string feed ToXml.
	/// </summary>
	public class XmlRpcException : Exception {
		public int FaultCode = 0;
		private string faultString = "";
		
		#region overloaded constructors
		/// <summary>
		/// Constructors that take a processor register this instance as its CurrentException. If
		/// the service method then fails, ProcessDocRequest sends this fault instead of a generic
		/// error.
		/// </summary>
		public XmlRpcException(XmlRpcServiceProcessor CallingService)
		{
			CallingService.CurrentException = this;
		}
		
		public XmlRpcException(string FaultString, XmlRpcServiceProcessor CallingService)
		{
			CallingService.CurrentException = this;
			this.faultString = FaultString;
		}
		
		public XmlRpcException(int FaultCode, string FaultString, XmlRpcServiceProcessor CallingService)
		{
			CallingService.CurrentException = this;
			this.faultString = FaultString;
			this.FaultCode = FaultCode;
		}
		
		public XmlRpcException(string FaultString)
		{
			this.faultString = FaultString;
		}

		public XmlRpcException() : base()
		{
		}

		public XmlRpcException(int FaultCode, string FaultString)
		{
			this.FaultCode = FaultCode;
			this.faultString = FaultString;
		}
		#endregion

		#region Overriden properties (Message)
		/// <summary>
		/// Returns the stored fault string instead of the base exception message.
		/// </summary>
		public override string Message
		{
			get
			{
				return this.faultString;
			}
		}
		#endregion

		/***************************************************
			Accessor properties
		****************************************************/
			public string FaultString
			{
				get
				{
					if(this.faultString == ""){ return this.Message;}
					else
					{
						return this.faultString;
					}
				}
				set
				{
					this.faultString = value;
				}
			}
		/***************************************************
			Support methos
		****************************************************/
			public string ToXml()
			{
				// Builds a complete methodResponse fault document, which ProcessDocRequest loads
				// as its reply.
				return "<?xml version=\"1.0\"?>\r\n" +
					"<methodResponse>\r\n" +
					"   <fault>\r\n" +
					"      <value>\r\n" +
					"         <struct>\r\n" +
					"            <member>\r\n" +
					"               <name>faultCode</name>\r\n" +
					"               <value><int>" + this.FaultCode + "</int></value>\r\n" +
					"               </member>\r\n" +
					"            <member>\r\n" +
					"               <name>faultString</name>\r\n" +
					"               <value>" + new XmlRpcString(this.FaultString).ToXml() + "</value>\r\n" +
					"               </member>\r\n" +
					"            </struct>\r\n" +
					"         </value>\r\n" +
					"      </fault>\r\n" +
					"   </methodResponse>";
			}
	}

	#endregion

	#region XmlRpcServiceProcessor Class
	/// <summary>
	/// Base class for services: ProcessDocRequest dispatches a methodCall to a public method of the
	/// derived type and returns a document, which is a fault document when a step fails.
	/// </summary>
	public abstract class XmlRpcServiceProcessor {
		public string ResponseComment = "";
		public XmlRpcException CurrentException = null;

		/// <summary>
		/// Excludes property and event accessors and methods declared on object or on this base
		/// class, so names such as ToString or ProcessDocRequest cannot be called by plain name.
		/// </summary>
		private static bool IsCallableByName(MethodInfo m)
		{
			return m.IsPublic
				&& !m.IsSpecialName
				&& m.DeclaringType != typeof(object)
				&& m.DeclaringType != typeof(XmlRpcServiceProcessor);
		}

		public XmlDocument ProcessDocRequest(XmlDocument xReq)
		{
			XmlDocument retVal = new XmlDocument();
			try
			{
				// If the methodName node is missing, SelectSingleNode returns null; the resulting
				// exception becomes a fault in the general catch below.
				string methodName = xReq.SelectSingleNode("/methodCall/methodName").InnerText;
				
				MethodInfo[] methods = this.GetType().GetMethods();
				MethodInfo method = null;
				// First pass: a public method with an XmlRpcMethod attribute whose Name equals the
				// requested name wins, and the attributes are read with inheritance.
				for(int i = 0; i < methods.Length; i++)
				{
					bool UseThisMethod = false;
					method = methods[i];
					object[] attrs = method.GetCustomAttributes(true);
					for(int j = 0; j < attrs.Length; j++)
					{
						System.Attribute attr = (System.Attribute)attrs[j];
						if(method.IsPublic && attr is XmlRpcMethod)
						{
							if(((XmlRpcMethod)attr).Name == methodName)
							{
								UseThisMethod = true;
								break;
							}
						}
					}
					if(UseThisMethod){break;}
					// Reset so that method is null after the loop when nothing matched.
					method = null;
				}
				// Second pass: match on the method's own name, limited by IsCallableByName.
				if(method == null)
				{
					for(int i = 0; i < methods.Length; i++)
					{
						if(methods[i].Name == methodName && IsCallableByName(methods[i]))
						{
							method = this.GetType().GetMethod(methodName);
							break;
						}
					}
				}
				
				if(method == null)
				{
					// Third pass strips everything up to and including the first dot, so 'svc.add'
					// becomes 'add' and 'a.b.c' becomes 'b.c'. With no dot, IndexOf gives -1 and
					// the whole name is kept.
					int lastDot = methodName.IndexOf(".");
					
					methodName = methodName.Substring(lastDot+1, methodName.Length - lastDot - 1);

					for(int i = 0; i < methods.Length; i++)
					{
						if(methods[i].Name == methodName && IsCallableByName(methods[i]))
						{
							method = this.GetType().GetMethod(methodName);
							break;
						}
					}
				}

				if(method == null)
				{
					// Fault code 3 means no method matched.
					throw new XmlRpcException(3, "Method not found.");
				}
				
				ParameterInfo[] parameters = method.GetParameters();
				ArrayList paramList = XmlRpcService.ParseRequest(xReq);
				ArrayList actualParams = new ArrayList();

				// A count mismatch gives fault 4 with the accepted signature appended. For
				// example, add(int a, int b) called with three params gets 'Too many parameters.'
				// followed by the translated types and names.
				if(paramList.Count != parameters.Length)
				{
					XmlRpcException xEx = new XmlRpcException();
					if(paramList.Count > parameters.Length)
					{
						xEx.FaultCode = 4;
						xEx.FaultString = "Too many parameters.";
					}
					if(paramList.Count < parameters.Length)
					{
						xEx.FaultCode = 4;
						xEx.FaultString = "Too few parameters.";
					}			
					
					if(parameters != null && parameters.Length > 0)
					{
						xEx.FaultString = xEx.FaultString + "  The param(s) accepted for method '" + method.DeclaringType.Name + "." + method.Name + "' are:\r\n";
						for(int i = 0; i < parameters.Length; i++)
						{
							xEx.FaultString = xEx.FaultString + XmlRpcTools.TypeNameTranslate(parameters[i].ParameterType.Name, true) + " " + parameters[i].Name;
							if(i < parameters.Length - 1)
							{
								xEx.FaultString = xEx.FaultString + ", ";
							}
						}
					}

					throw xEx;
				}
				try
				{
					for(int i = 0; i < parameters.Length; i++)
					{
						bool acceptsIXmlRpcElement = paramList[i] is Galvirel.XmlRpc.Elements.IXmlRpcElement;
						bool expectsIXmlRpcElement = typeof(Galvirel.XmlRpc.Elements.IXmlRpcElement).IsAssignableFrom(parameters[i].ParameterType);

						// A value passes through when it is already in the form the parameter
						// wants, element or native; otherwise ConvertElement converts it toward
						// that form.
						if((acceptsIXmlRpcElement && expectsIXmlRpcElement) || (!acceptsIXmlRpcElement && !expectsIXmlRpcElement))
						{
							actualParams.Add(paramList[i]);
						}
						else
						{
							actualParams.Add(XmlRpcTools.ConvertElement(paramList[i],expectsIXmlRpcElement));
						}
					}
				}
				catch(Exception pEx)
				{
					// Cast failures are recognised by their message text and become fault 5 with
					// the accepted signature; other conversion errors are rethrown.
					if(pEx.Message == "Specified cast is not valid.")
					{
						XmlRpcException xEx = new XmlRpcException();
						xEx.FaultCode = 5;
						xEx.FaultString = "Invalid parameter type(s).";
						
						if(parameters != null && parameters.Length > 0)
						{
							xEx.FaultString = xEx.FaultString + "  The param(s) accepted for method '" + method.DeclaringType + "." + method.Name + "' are:\r\n";
							for(int i = 0; i < parameters.Length; i++)
							{
								xEx.FaultString = xEx.FaultString + XmlRpcTools.TypeNameTranslate(parameters[i].ParameterType.Name, true) + " " + parameters[i].Name;
								if(i < parameters.Length - 1)
								{
									xEx.FaultString = xEx.FaultString + ", ";
								}
							}
						}

						throw xEx;
					}		
					else
					{
						throw pEx;
					}
				}
				
				object response = null;
				try
				{
					// Arguments are passed in declaration order, which matches the request's param
					// order.
					response = method.Invoke(this, actualParams.ToArray()); 
				}
				catch(Exception mEx)
				{
					// Allow this service to pass an error back
					if(this.CurrentException != null)
					{
						// A fault the service registered through an XmlRpcException constructor
						// takes priority over the exception actually thrown.
						throw CurrentException;
					}

					if(mEx is TargetInvocationException)
					{
						// Exceptions from inside the method arrive wrapped in
						// TargetInvocationException. The inner message is added to the text, and
						// the general catch turns the result into a fault.
						string errMessage = "An unhandled exception occurred in method \"" + method.Name + "\" in class " + this.GetType().FullName;
						if(mEx.InnerException.Message != "")
						{
							errMessage = errMessage + ": " + mEx.InnerException.Message;
						}
						throw new Exception(errMessage);
					}
					throw;
				}
				
				retVal = XmlRpcService.BuildResponse(response,this);
			}
			catch(XmlRpcException rpcEx)
			{
				retVal.CreateTextNode(rpcEx.FaultString);
				string error = rpcEx.ToXml();
				
				// The reply is the fault document with the exception's own code and string.
				retVal.LoadXml(error);
				return retVal;
			}
			catch(Exception ex)
			{
				XmlRpcException ee = new XmlRpcException(ex.Message);
				// Other errors get a fault code of the message length plus 5000; a message 'Boom'
				// gives 5004.
				ee.FaultCode = ex.Message.Length + 5000;

				string fatalError = ee.ToXml();
				retVal.LoadXml(fatalError);

				return retVal;
			}
			return retVal;
		}
	}
	#endregion
}
