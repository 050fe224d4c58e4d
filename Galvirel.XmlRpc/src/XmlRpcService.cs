namespace Galvirel.XmlRpc
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Collections;
	using System.Reflection;
	using System.Web;
	using System.Web.SessionState;
	using Galvirel.XmlRpc.Attributes;
	using Galvirel.XmlRpc.Elements;

	public abstract class XmlRpcService:XmlRpcServiceProcessor, IHttpHandler,IRequiresSessionState
	{
		private static Type[] ServiceProcessors = new Type[0] {
		};

		/// <summary> 
		/// No argument constructor
		/// </summary>
		protected XmlRpcService() 
		{}

		#region IHttpHandler Members

		public bool IsReusable
		{
			get
			{
				return true;
			}
		}

		public void ProcessRequest(HttpContext context)
		{
			try 
			{
				Stream stream = context.Request.InputStream;
				StreamReader reader = new StreamReader(stream);
				string strRequest = reader.ReadToEnd();
				if (strRequest == "")
				{
					if (context.Request["op"] == null)
					{
						XmlRpcWebReflector.SendMethodList(context, GetType());
					}
					else
					{
						XmlRpcWebReflector.SendMethodDetail(context, GetType(), context.Request["op"]);
					}
					return;
				}
				else
				{
					XmlDocument xReq = new XmlDocument();
					xReq.XmlResolver = null;
					xReq.LoadXml(strRequest);
					XmlDocument xResp = HandleHttpRequest(xReq, this);
					context.Response.ContentType = "text/xml";
					context.Response.Write(xResp.OuterXml);
				}
			}
			catch (XmlRpcException ex)
			{
				context.Response.ContentType = "text/xml";
				context.Response.Write(ex.ToXml());
			}
			catch (Exception ex)
			{
				context.Response.ContentType = "text/html";
				context.Response.Write("<h1>Error</h1><p>" + HttpUtility.HtmlEncode(ex.Message) + "</p>");
			}
			context.Response.End();
		}

		#endregion
		public static void AddProcessorType(Type ServiceType)
		{
			for(int i=0;i<ServiceProcessors.Length;i++)
			{
				if (ServiceProcessors[i]!=null)
				{
					if (ServiceProcessors[i].FullName==ServiceType.FullName)
						return;
				}
			}
			if (ServiceType.IsAbstract)
			{
				throw new Exception(ServiceType.FullName + " cannot be abstract.");
			}
			else if (ServiceType.IsSubclassOf(Type.GetType("Galvirel.XmlRpc.XmlRpcServiceProcessor")))
			{
				Type[] tempProcessors = new Type[ServiceProcessors.Length + 1];
				for (int i = 0; i < ServiceProcessors.Length; i++)
				{
					tempProcessors[i] = ServiceProcessors[i];
				}
				tempProcessors[tempProcessors.Length - 1] = ServiceType;
				ServiceProcessors = tempProcessors;
			}
			else
			{
				throw new Exception("Can only add objects that inherit XmlRpcServiceProcessor.");
			}
		}

		private static Type getNamedType(string objName)
		{
			Type newType=Type.GetType(objName);
			if (newType==null)
				/// current assembly.
				newType=Type.GetType("Galvirel.XmlRpc.Services."+objName);
			return newType;
		}

		public static void AddProcessorType(string  ServiceType)
		{
			Type newType=Type.GetType(ServiceType);
			/// Load a new object from a string from ServiceType. ///try current assembly if not found.
			if (newType==null)
				newType=getNamedType(ServiceType);
			if (newType!=null)
			{
				for(int i=0;i<ServiceProcessors.Length;i++)
				{
					if (ServiceProcessors[i]!=null)
					{
						//Check if the service processor has already been added to the process list.
						if (ServiceProcessors[i].FullName==newType.FullName)
						{
							//return if the processor has already been added.
							return;
						}
					}
				}
				//Check if the newType inherits the required specification for a XMLRPCServiceProcessor
				if (newType.IsSubclassOf(Type.GetType("Galvirel.XmlRpc.XmlRpcServiceProcessor"))) 
				{
					//Create a new array which incorporates the new object to be added.
					Type[] tempProcessors=new Type[ServiceProcessors.Length + 1];
					for (int i = 0; i < ServiceProcessors.Length; i++)
					{
						tempProcessors[i] = ServiceProcessors[i];
					}
					tempProcessors[tempProcessors.Length - 1] = newType;
					ServiceProcessors = tempProcessors;
				}
				else
				{
					throw new Exception("Can only add objects that inherit XmlRpcServiceProcessor.");
				}
			}
			else
			{
				throw new Exception("Could not load type \"" + ServiceType + "\".");
			}
		}

		public static XmlDocument HandleHttpRequest(XmlDocument xReq,XmlRpcServiceProcessor instance)
		{
			XmlDocument resp=instance.ProcessDocRequest(xReq);
			return resp;
		}

		public static XmlDocument HandleHttpRequest(XmlDocument RequestXmlDocument)
		{
			XmlDocument xReq = RequestXmlDocument;
			if ((xReq.OuterXml!="") && (xReq.SelectNodes("/methodCall/methodName").Count==1))
			{
				string strType = xReq.SelectSingleNode("/methodCall/methodName").InnerText.Substring(0, xReq.SelectSingleNode("/methodCall/methodName").InnerText.IndexOf("."));

				//This line simply gives us another chance to append "Galvirel.XmlRpc." to look for the 
				//type we are calling for, if the first line does not find it.
				Type oClass = Type.GetType(strType) != null ? Type.GetType(strType) : Type.GetType("Galvirel.XmlRpc." + strType);

				//The following section checks and loads the appropriate ServiceProcessor into a variable

				//If the first two steps failed to identify the type you are looking for, we are going to try a 
				//little harder. For the sake of sanity, lets see what we have in our ServiceProcessor array.
				if (oClass == null)
				{

					for (int i = 0; i < ServiceProcessors.Length;i++)
					{
						//Compare each processor the table till we find a match for the type required.
						if (ServiceProcessors[i]!=null)
						{
							if (ServiceProcessors[i].Name==strType)
							{
								//When we find a match, load the appropriate processor and break out.
								oClass = ServiceProcessors[i];
								break;
							}
						}
					}
				}

				//All that work trying to get the right version of the serviceprocessor paid off, so we can continue on.
				if (oClass!=null)
				{
					if (!oClass.IsSubclassOf(Type.GetType("Galvirel.XmlRpc.XmlRpcServiceProcessor"))) 
					{
						throw new XmlRpcException(2, "Invalid class. Must inherit Galvirel.XmlRpc.XmlRpcServiceProcessor.");
					}
					XmlRpcServiceProcessor inst = (XmlRpcServiceProcessor)Activator.CreateInstance(oClass);
					XmlDocument xResp = HandleHttpRequest(xReq, inst);

					return xResp;
				}
				else
				{
					throw new XmlRpcException(2, "Could not find type \"" + strType + "\".");
				}
			}

			return null;
		}

		public static string HandleHttpRequest(string strRequest)
		{
			XmlDocument Document = new XmlDocument();
			Document.XmlResolver = null;
			try 
			{
				Document.LoadXml(strRequest);
				XmlDocument resp=HandleHttpRequest(Document);
				return resp.OuterXml;
			}
			catch (XmlRpcException ex)
			{
				return ex.ToXml();
			}
			catch (Exception ex)
			{
				return new XmlRpcException(1, ex.Message).ToXml();
			}	
		}


		/// <summary>
		/// Binds an incoming XMLRPC request to the given <c>XmlRpcServiceProcessor</c>
		/// derived type
		/// </summary>
		/// <param name="httpRequest">the request</param>
		/// <param name="httpResponse">the response</param>
		/// <param name="HandlerType">the type of the <c>XmlRpcServiceProcessor</c></param>
		public static void HandleHttpRequest(HttpRequest httpRequest, HttpResponse httpResponse,
			Type HandlerType)
		{
			AddProcessorType(HandlerType);
			HandleHttpRequest(httpRequest,httpResponse);
		}

		public static void HandleHttpRequest(HttpRequest httpRequest, HttpResponse httpResponse,
			string ServiceProcessor)
		{
			AddProcessorType(ServiceProcessor);
			HandleHttpRequest(httpRequest,httpResponse);
		}

		public static void HandleHttpRequest(HttpRequest httpRequest, HttpResponse httpResponse)
		{
			try
			{
				Stream stream = httpRequest.InputStream;
				StreamReader reader = new StreamReader(stream);
				string strRequest = reader.ReadToEnd();
				if (strRequest == "") {
					throw new XmlRpcException(1, "Invalid XML-RPC request.");
				}
				httpResponse.ContentType = "text/xml";
				//Better for purely XML-RPC standard services.
				httpResponse.Write(HandleHttpRequest(strRequest));
			}
			catch (Exception ex)
			{
				httpResponse.ContentType = "text/html";
				httpResponse.Write("<h1>Error</h1><p>" + ex.Message + "</p>");
			}

			httpResponse.End();
		}

		// system.listMethods
		[XmlRpcMethod("system.listMethods", 
			 "Return an array of all available XML-RPC methods on this Service.", 
			 "http://scripts.incutio.com/xmlrpc/introspection.html", 
			 HideDocumentation=true)]
			//HIDEDOCUMENTATION=TRUE reduces the amount of data being transmitted when a developer attempts to tap into the provided services.
			//There is not a good reason to transmit this information to any developer as if it exists, he has permission to use it.You can 
			//disable this property by adding "HideDocumentation=False"
		public XmlRpcArrayList __listMethods() {
			Type oTargetClass = this.GetType();
			XmlRpcArrayList oResults = new XmlRpcArrayList();
			
			foreach(MethodInfo oMI in oTargetClass.GetMethods())
			{
				//get the custom attributes for the given method
				foreach(Attribute oAttr in oMI.GetCustomAttributes(true))
				{
					if (oMI.IsPublic)
					{
						if (oAttr is XmlRpcMethod)
						{
							//Filter the method signature listing for nonunique names.
							bool FoundDuplicateName=false;
							for (int ji=0;ji<oResults.Count;ji++)
							{
								if (((XmlRpcString)oResults[ji]).Value==((XmlRpcMethod)oAttr).Name)
									FoundDuplicateName=true;
							}
							if (!FoundDuplicateName)
							{
							oResults.Add(new XmlRpcString(((XmlRpcMethod)oAttr).Name));
							}
						}
					}
				}
			}
			return oResults;
		}
		// system.methodSignature
		[XmlRpcMethod("system.methodSignature", 
			 "Returns an array of possible signatures for this method. A signature is an array of " +
			 "types. The first of these types is the return type of the method, the rest are parameters.", 
			 "http://scripts.incutio.com/xmlrpc/introspection.html", 
			 HideDocumentation=true)]
		public XmlRpcArrayList __methodSignature(string methodName) {
			Type oTargetClass = this.GetType();
			XmlRpcArrayList oResults = new XmlRpcArrayList();
			
			foreach(MethodInfo oMI in oTargetClass.GetMethods())
			{
				//get the custom attributes for the given method
				foreach(Attribute oAttr in oMI.GetCustomAttributes(true))
				{
					if (oMI.IsPublic)
					{
						if (oAttr is XmlRpcMethod)
						{
							if (methodName == ((XmlRpcMethod)oAttr).Name)
							{
								//Each method signature is in a separate array list item.
								//This array list item contains another array list.
								//This array list contains the Return type as a string,
								// following the Parameters, also as strings.
								XmlRpcArrayList oParams=new XmlRpcArrayList();
								string srtmp=XmlRpcTools.TypeNameTranslate(oMI.ReturnType.Name,true);
								oParams.Add(srtmp);
								ParameterInfo[] pTypes=oMI.GetParameters();
								foreach (ParameterInfo p in pTypes)
								{
									oParams.Add(XmlRpcTools.TypeNameTranslate(p.ParameterType.Name,true));
								}
								//Now we add the complete ArrayList to the main ArrayList.
								oResults.Add(oParams);
							}
						}
					}
				}
			}
			
			return oResults;
		}

		// system.methodHelp
		//Generates a HTML tagged string containing the appropriate text.
		[XmlRpcMethod("system.methodHelp", 
			 "Returns a documentation string describing the use of that method. If no such string is " +
			 "available, an empty string is returned.", 
			 "http://scripts.incutio.com/xmlrpc/introspection.html", 
			 HideDocumentation=true)]
		public string __methodHelp(string methodName) {
			Type oTargetClass = this.GetType();
			foreach(MethodInfo oMI in oTargetClass.GetMethods())
			{
				foreach(Attribute oAttr in oMI.GetCustomAttributes(true))
				{
					if (oMI.IsPublic)
					{
						if ((oAttr is XmlRpcMethod)&&(!((XmlRpcMethod)oAttr).HideDocumentation)&&(((XmlRpcMethod)oAttr).Name==methodName))
						{
							String ret=((XmlRpcMethod)oAttr).Description;
							//If the InfoUrl attribute has any length, then append the HTML to the string.
							if (((XmlRpcMethod)oAttr).InfoUrl!="")
							{
								ret=ret + " - [<a href=\"" + ((XmlRpcMethod)oAttr).InfoUrl + "\">Info</a>]";
							}
							return ret;
						}
					}
				}
			}
			return "";
		}
		
		public static ArrayList ParseRequest(XmlDocument xReq)
		{
			ArrayList oResults = new ArrayList();

			//Check to make sure there is a value. If there is none, fall back to the param nodes.
			XmlNodeList oRParas = xReq.SelectNodes("/methodCall/params/param/value");
			if (oRParas.Count==0)
			{
				XmlNodeList oNodevalue=xReq.SelectNodes("/methodCall/params/param");
				if (oNodevalue.Count>0)
					oRParas=oNodevalue;
			}
				
			for (int i=0; i<oRParas.Count; i++) 
			{
				IXmlRpcElement oObj = XmlRpcTools.ParseValueElement(oRParas[i]);
				oResults.Add(oObj);
			}
            
			return oResults;
		}

		public static XmlDocument BuildResponse(object o)
		{
			string resp;
			resp = "<?xml version=\"1.0\"?>";
			resp = resp + "<methodResponse><params>";
			if (!(o is IXmlRpcElement))
			{
				o = XmlRpcTools.ConvertElement(o, true);
			}
			if (o.GetType() == typeof(XmlRpcStructMember))
			{
				XmlRpcStruct s = new XmlRpcStruct();
				s.Add((XmlRpcStructMember)o);
				o = s; 
			}
			resp = resp + "<param><value>" + ((IXmlRpcElement)o).ToXml() + "</value></param>";
			resp = resp + "</params></methodResponse>";
			XmlDocument xRespDoc = new XmlDocument();
			xRespDoc.LoadXml(resp);

			return xRespDoc;
		}

		public static XmlDocument BuildResponse(object o,XmlRpcServiceProcessor handler)
		{
			XmlDocument xRespDoc = new XmlDocument();
			string resp;
			resp = "<?xml version=\"1.0\"?>\r\n";
			XmlComment respcomment=xRespDoc.CreateComment("");
			if(handler.ResponseComment!="")
			{
				respcomment.Value=handler.ResponseComment;
				resp=resp + respcomment.OuterXml + "\r\n";
			}
			
			resp = resp + "<methodResponse><params>";
			if (!(o is IXmlRpcElement))
			{
				o = XmlRpcTools.ConvertElement(o, true);
			}
			if (o.GetType() == typeof(XmlRpcStructMember))
			{
				XmlRpcStruct s = new XmlRpcStruct();
				s.Add((XmlRpcStructMember)o);
				o = s; 
			}
			resp = resp + "<param><value>" + ((IXmlRpcElement)o).ToXml() + "</value></param>";
			resp = resp + "</params></methodResponse>";
			xRespDoc.LoadXml(resp);

			return xRespDoc;
		}

	}
}
