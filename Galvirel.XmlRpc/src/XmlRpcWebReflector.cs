/*
 * Builds HTML help pages for an XML-RPC service class by reading the given Type through reflection
 * and writing the result to the ASP.NET response. SendMethodList lists the public methods that
 * carry an XmlRpcMethod attribute, and links each one to the current URL with an op query
 * parameter holding its attribute name. SendMethodDetail takes such a name, finds the method and
 * shows its parameters, its return type and sample request and response XML. Both methods first
 * read XmlRpcServiceAttribute for the display name, stop without writing anything when it hides
 * documentation, and put the shared headStyle block in the page head.
 */
using System;
using System.Xml;
using System.Web;
using System.Reflection;
using Galvirel.XmlRpc.Elements;
using System.Collections;

namespace Galvirel.XmlRpc
{
	/// <summary>
	/// Holds only static members and no per-request state; all output goes through the HttpContext
	/// passed to each call.
	/// </summary>
	public class XmlRpcWebReflector
	{
		/// <summary>
		/// Genereates a HTML document of all available XML-RPC methods.
		/// </summary>
		public static void SendMethodList(HttpContext context, System.Type sp)
		{
			HttpRequest req = context.Request;
			HttpResponse res = context.Response;

			// The CLR type name is the fallback title. An XmlRpcServiceAttribute replaces it, and
			// one that hides documentation ends the call before any output, which leaves the
			// response empty.
			string name = sp.Name;
			foreach(System.Attribute attrib in sp.GetCustomAttributes(true))
			{	
				if(attrib is XmlRpcServiceAttribute)
				{
					name = ((XmlRpcServiceAttribute)attrib).Name;

					if(((XmlRpcServiceAttribute)attrib).HideDocumentation == true)
						return;
				}
			}

			// HTML header
			string sb = "<html>\r\n  <head>\r\n" +
				headStyle +
				"\r\n    <title>" + name + " XML-RPC Service</title>\r\n  </head>\r\n  <body>\r\n    <div id=\"content\">\r\n      <p class=\"heading1\"><span lang=\"en-us\"><b>" + name + "</b> XML-RPC Service</span></p><br>\r\n      <span>\r\n          <p class=\"intro\">The following operations are supported via XML-RPC:</span></p>\r\n              <ul>\r\n";
			
			// GetMethods with no binding flags returns public instance and static methods,
			// inherited ones included, so attributed public base-class methods are listed too.
			foreach(MethodInfo method in sp.GetMethods())
			{
				string methodName = method.Name;

				// One list item is written for each XmlRpcMethod attribute found, and the name
				// shown is the attribute's Name rather than the CLR method name.
				foreach(System.Attribute attrib in method.GetCustomAttributes(true))
				{
					if(method.IsPublic && attrib is XmlRpcMethod)
					{
						methodName = ((XmlRpcMethod)attrib).Name;

						string methodDescription = "";
						string methodInfoUrl = "";
						// Description and info link come from the first XmlRpcMethod attribute not
						// marked HideDocumentation. If every one is hidden, both stay empty and
						// the item is still listed with only its name.
						foreach(System.Attribute propattrib in method.GetCustomAttributes(true))
						{
							if(propattrib is XmlRpcMethod && ((XmlRpcMethod)propattrib).HideDocumentation == false)
							{
								methodDescription = ((XmlRpcMethod)propattrib).Description;
								methodInfoUrl = ((XmlRpcMethod)propattrib).InfoUrl;
								break;
							}
						}

						// The link reuses the current URL, so "/rpc.ashx" becomes
						// "/rpc.ashx?op=sum" and "/rpc.ashx?x=1" becomes "/rpc.ashx?x=1&op=sum".
						// The op value is the attribute Name that SendMethodDetail searches for
						// first.
						string methodDetailUrl = context.Request.RawUrl;
						if(methodDetailUrl.IndexOf("?") == -1)
							methodDetailUrl += "?";
						else
							methodDetailUrl += "&";

						methodDetailUrl += "op=" + methodName;

						sb += "              <li>\r\n              <p>\r\n              <a href=\"" + HttpUtility.HtmlEncode(methodDetailUrl) + "\">" + methodName + "</a>\r\n";
						// Both null and empty count as absent for the optional info link and
						// description.
						if(methodInfoUrl != "" && methodInfoUrl != null)
							sb += " [<a href=\"" + methodInfoUrl + "\">Info</a>] ";
						
						if(methodDescription != "" && methodDescription != null)
							sb += " - " + methodDescription;

						sb += "</li>\r\n";

					}
				}
			}

			sb += "              <p>\r\n              </ul>\r\n      </span>\r\n  </body>\r\n</html>";

			// The whole page is built in one string and written once, after the content type is
			// set.
			res.ContentType = "text/html";
			res.Write(sb);
			
		}

		/// <summary>
		/// Return detail about an XML-RPC method.
		/// </summary>
		public static void SendMethodDetail(HttpContext context, System.Type sp, string methodId)
		{
			HttpRequest req = context.Request;
			HttpResponse res = context.Response;

			// The service-attribute check matches the list page, so a hidden service produces no
			// output here either.
			string name = sp.Name;
			foreach (System.Attribute attrib in sp.GetCustomAttributes(true))
			{
				if(attrib is XmlRpcServiceAttribute)
				{
					name = ((XmlRpcServiceAttribute)attrib).Name;

					if(((XmlRpcServiceAttribute)attrib).HideDocumentation == true)
						return;
				}
			}

			string meth = methodId;

			// Cutting the query string gives the bare endpoint, so "/rpc.ashx?op=sum" becomes
			// "/rpc.ashx". It is used for the link back to the list and for the POST line of the
			// sample request.
			string uri = context.Request.RawUrl;
			if(uri.IndexOf("?") > -1) 
				uri = uri.Substring(0, uri.IndexOf("?"));			

			MethodInfo[] methods = sp.GetMethods();
			MethodInfo minfo = null;

			// The first search compares methodId with the XmlRpcMethod Name of public methods,
			// case-sensitively. A match whose attribute hides documentation ends the call with
			// nothing written.
			foreach(MethodInfo method in methods)
			{
				bool found = false;

				foreach(System.Attribute attrib in method.GetCustomAttributes(true))
				{
					if(method.IsPublic && attrib is XmlRpcMethod)
					{
						string methodName = ((XmlRpcMethod)attrib).Name;
						
						if(methodName == methodId)
						{
							if(((XmlRpcMethod)attrib).HideDocumentation == true)
								return;

							found = true;
							break;
						}
					}
				}
				
				if(found == true)
				{
					minfo = method;
					break;
				}
			}

			// With no attribute match, methodId is tried as a CLR method name through
			// Type.GetMethod. If that fails too, only a plain error message is written, and no
			// content type is set.
			if(minfo == null)
			{
				minfo = sp.GetMethod(methodId);

				if(minfo == null)
				{
					res.Write("ERROR: Unknown method \"" + HttpUtility.HtmlEncode(methodId) + "\"");
					return;
				}
			}
			
			// HTML header
			string sb = "<html>\r\n  <head>\r\n" +
				headStyle +
				"\r\n    <title>" + name + " XML-RPC Service</title>\r\n  </head>\r\n  <body>\r\n    <div id=\"content\">\r\n      <p class=\"heading1\"><span lang=\"en-us\"><b>" + meth + "</b> (" + name + " XML-RPC Service)</span></p><br>\r\n      <span>\r\n          <p class=\"intro\">Click <a href=\"" + HttpUtility.HtmlEncode(uri) + "\">here</a> for a complete list of operations.</p>" +
				"          <h2>" + meth + "</h2>" +
				"          <p class=\"intro\"></p>";
			

			if(minfo != null)
			{
				string methodName = minfo.Name;
				// When a method has several XmlRpcMethod attributes, the loops below do not break,
				// so they keep the last attribute's description and info URL.
				foreach(System.Attribute attrib in minfo.GetCustomAttributes(true))
				{
					if(minfo.IsPublic && attrib is XmlRpcMethod)
					{
						methodName = ((XmlRpcMethod)attrib).Name;

						string methodDescription = "";
						foreach(System.Attribute propattrib in minfo.GetCustomAttributes(true))
						{
							if(propattrib is XmlRpcMethod)
								methodDescription = ((XmlRpcMethod)propattrib).Description;
						}

						string methodInfoUrl = "";
						foreach(System.Attribute propattrib in minfo.GetCustomAttributes(true))
						{
							if(propattrib is XmlRpcMethod)
								methodInfoUrl = ((XmlRpcMethod)propattrib).InfoUrl;
						}

						string methodDetailUrl = context.Request.RawUrl;
						if(methodDetailUrl.IndexOf("?") == -1)
							methodDetailUrl += "?";
						else
							methodDetailUrl += "&";

						methodDetailUrl += "op=" + methodName;

						if(methodDescription != "")
							sb += "<p>" + methodDescription + "</p>";

						if(methodInfoUrl != "")
							sb += "<p>Info URL: <a href=\"" + methodInfoUrl + "\">" + methodInfoUrl + "</a></p>";

					}
				}

				sb += "<p>&nbsp;</p>";
				sb += "<h3>Parameters:</h3>";

				sb += "<ul>";
				// paramCount only decides whether the "[no parameters]" text is shown.
				int paramCount = 0;
				foreach(ParameterInfo param in minfo.GetParameters())
				{
					paramCount++;

					// TypeNameTranslate with true gives the name shown to readers. The false form,
					// used further down, supplies the class name that is looked up in
					// Galvirel.XmlRpc.Elements.
					sb += "<li>" + XmlRpcTools.TypeNameTranslate(param.ParameterType.Name, true) + " <b>" + param.Name + "</b></li>";
				}	
				sb += "</ul>";

				if(paramCount == 0)
					sb += "[no parameters]\r\n";

				sb += "<p>&nbsp;</p><h3>Returns:</h3><ul>";
				sb += "<li>";
				Type rettype = minfo.ReturnType;
				// A method declared to return object is shown with a note that it defaults to
				// string.
				if(rettype.Name != "Object")
					sb += XmlRpcTools.TypeNameTranslate(rettype.Name, true);
				else
					sb += XmlRpcTools.TypeNameTranslate(rettype.Name, true) + " (defaults to string)";
				sb += "</li></ul>";

				sb += "<p>&nbsp;</p><h3>Request</h3><p>The following is a sample XML-RPC request.<pre>";
				// Content-Length is shown as a highlighted placeholder because the sample body has
				// no fixed size. The Host line comes from the SERVER_NAME server variable.
				sb += "POST " + HttpUtility.HtmlEncode(uri) + " HTTP/1.1\r\nHost: " + HttpUtility.HtmlEncode(context.Request.ServerVariables["SERVER_NAME"]) + "\r\nContent-Type: text/xml\r\nContent-Length: <font class=\"value\">length</font>\r\n\r\n";
				sb += "&lt;?xml version=\"1.0\"?&gt;\r\n&lt;methodCall&gt;\r\n\t&lt;methodName&gt;" + meth + "&lt;/methodName&gt;\r\n\t&lt;params&gt;\r\n";
				foreach(ParameterInfo param in minfo.GetParameters())
				{
					sb += "\t\t&lt;param&gt;\r\n\t\t\t&lt;value&gt;";

					// Each parameter becomes a sample value in three steps: a default instance of
					// the matching element class is created, passed through ConvertElement, and
					// then given placeholder content chosen by its runtime class name.
					Type type = Type.GetType("Galvirel.XmlRpc.Elements." + XmlRpcTools.TypeNameTranslate(param.ParameterType.Name, false));
					object ototype = XmlRpcTools.ConvertElement(Activator.CreateInstance(type), true); 
			
					switch(ototype.GetType().Name)
					{
						case "XmlRpcArrayList":
							// An array list sample holds one entry. For a struct array it is a
							// Hashtable with name and value. For any other array it is a default
							// element, found by cutting the last two characters to drop "[]" (for
							// example "Int32[]" becomes "Int32"). Otherwise it is a placeholder
							// string.
							if(param.ParameterType.Name == "XmlRpcStruct[]")
							{
								Hashtable ht = new Hashtable();
								ht.Add("name", "value");

								((XmlRpcArrayList)ototype).Add(ht);
							}
							else if(param.ParameterType.IsArray)
							{
								string typeName = param.ParameterType.Name;
								typeName = typeName.Substring(0, typeName.Length - 2);

								((XmlRpcArrayList)ototype).Add(Activator.CreateInstance(Type.GetType("Galvirel.XmlRpc.Elements." + XmlRpcTools.TypeNameTranslate(typeName, false))));
							}
							else
								((XmlRpcArrayList)ototype).Add("[value of unknown type]");

							break;
						// Strings and structs get literal placeholders, which the Replace chain
						// below wraps in highlighting font tags; any other element class keeps its
						// default XML.
						case "XmlRpcString":
							((XmlRpcString)ototype).Value = "value";
							break;
						case "XmlRpcStruct":
							((XmlRpcStruct)ototype).Add("name", "[value of unknown type]");
							break;
					}

					XmlDocument xd = XmlRpcTools.SharedXmlDocument;
					// The element XML is first escaped by wrapping it in a text node and taking
					// OuterXml, so it shows as literal text. The Replace calls then match the
					// escaped forms, such as "&gt;value&lt;", and wrap the placeholders in font
					// tags. Doing the replacement before escaping would escape those tags too.
					sb += xd.CreateTextNode(((IXmlRpcElement)ototype).ToXml()).OuterXml.Replace("&gt;value&lt;", "&gt;<font class=\"value\">value</font>&lt;").Replace("[value of unknown type]", "<font class=\"value\">[value of unknown type]</font>").Replace("&gt;name&lt;", "&gt;<font class=\"key\">name</font>&lt;");
					sb += "&lt;/value&gt;\r\n\t\t&lt;/param&gt;\r\n";
				}
				sb += "\t&lt;/params&gt;\r\n&lt;/methodCall&gt;";
				sb += "</pre>";


				sb += "<p>&nbsp;</p><h3>Response</h3><p>The following is a sample XML-RPC response.<pre>";
				sb += "HTTP/1.1 200 OK\r\nContent-Type: text/xml\r\nContent-Length: <font class=\"value\">length</font>\r\n\r\n";
				
				// The response sample repeats the parameter logic for the return type, but here
				// the instance is cast straight to IXmlRpcElement and does not go through
				// ConvertElement.
				string returnType = XmlRpcTools.TypeNameTranslate(minfo.ReturnType.Name, false);
			
				Type returnElementType = Type.GetType("Galvirel.XmlRpc.Elements." + XmlRpcTools.TypeNameTranslate(returnType, false));
				IXmlRpcElement oreturn = (IXmlRpcElement)Activator.CreateInstance(returnElementType);
			
				switch(oreturn.GetType().Name)
				{
					case "XmlRpcArrayList":
						if(minfo.ReturnType.Name == "XmlRpcStruct[]")
						{
							Hashtable ht = new Hashtable();
							ht.Add("name", "value");

							((XmlRpcArrayList)oreturn).Add(ht);
						}
						else if(minfo.ReturnType.IsArray)
						{
							string typeName = minfo.ReturnType.Name;
							typeName = typeName.Substring(0, typeName.Length - 2);

							((XmlRpcArrayList)oreturn).Add(Activator.CreateInstance(Type.GetType("Galvirel.XmlRpc.Elements." + XmlRpcTools.TypeNameTranslate(typeName, false))));
						}
						else
							((XmlRpcArrayList)oreturn).Add("[value of unknown type]");

						break;
					case "XmlRpcString":
						((XmlRpcString)oreturn).Value = "value";
						break;
					case "XmlRpcStruct":
						((XmlRpcStruct)oreturn).Add("name", "[value of unknown type]");
						break;
				}
				

				sb += "&lt;?xml version=\"1.0\"?&gt;\r\n&lt;methodResponse&gt;\r\n\t&lt;params&gt;\r\n\t\t&lt;param&gt;\r\n\t\t\t&lt;value&gt;";

				XmlDocument xd2 = XmlRpcTools.SharedXmlDocument;
				// The escaped XML goes between the literal value tags written just above, and the
				// same three replacements as in the request highlight the value, unknown-type and
				// name placeholders.
				sb += xd2.CreateTextNode(oreturn.ToXml()).OuterXml.Replace("&gt;value&lt;", "&gt;<font class=\"value\">value</font>&lt;").Replace("[value of unknown type]", "<font class=\"value\">[value of unknown type]</font>").Replace("&gt;name&lt;", "&gt;<font class=\"key\">name</font>&lt;");
				
				sb += "&lt;/value&gt;\r\n\t\t&lt;/param&gt;\r\n\t&lt;/params&gt;\r\n&lt;/methodResponse&gt;";
				sb += "</pre>";
				
			}
			
			sb += "      </span>\r\n  </body>\r\n</html>";

			res.ContentType = "text/html";
			res.Write(sb);
		}

		/// <summary>
		/// Shared CSS placed in the head of both pages; font.value and font.key style the
		/// placeholders highlighted in the samples. Because it is a public static field, any change
		/// to it affects every page generated afterwards.
		/// </summary>
		public static string headStyle = "    <style type=\"text/css\">\r\n" +
			"\t\tBODY { color: #000000; background-color: white; font-family: Verdana; margin-left: 0px; margin-top: 0px; }\r\n" +
			"\t\t#content { margin-left: 30px; font-size: .70em; padding-bottom: 2em; }\r\n" +
			"\t\tA:link { color: #336699; font-weight: bold; text-decoration: underline; }\r\n" +
			"\t\tA:visited { color: #6699cc; font-weight: bold; text-decoration: underline; }\r\n" +
			"\t\tA:active { color: #336699; font-weight: bold; text-decoration: underline; }\r\n" +
			"\t\tA:hover { color: cc3300; font-weight: bold; text-decoration: underline; }\r\n" +
			"\t\tP { color: #000000; margin-top: 0px; margin-bottom: 12px; font-family: Verdana; }\r\n" +
			"\t\tpre { background-color: #e5e5cc; padding: 5px; font-family: Courier New; font-size: x-small; margin-top: -5px; border: 1px #f0f0e0 solid; }\r\n" +
			"\t\ttd { color: #000000; font-family: Verdana; font-size: .7em; }\r\n" +
			"\t\th2 { font-size: 1.5em; font-weight: bold; margin-top: 25px; margin-bottom: 10px; border-top: 1px solid #003366; margin-left: -15px; color: #003366; }\r\n" +
			"\t\th3 { font-size: 1.1em; color: #000000; margin-left: -15px; margin-top: 10px; margin-bottom: 10px; }\r\n" +
			"\t\tul, ol { margin-top: 10px; margin-left: 20px; }\r\n" +
			"\t\tli { margin-top: 10px; color: #000000; }\r\n" +
			"\t\tfont.value { color: darkblue; font: bold; }\r\n" +
			"\t\tfont.key { color: darkgreen; font: bold; }\r\n" +
			"\t\t.heading1 { color: #ffffff; font-family: Tahoma; font-size: 26px; font-weight: normal; background-color: #003366; margin-top: 0px; margin-bottom: 0px; margin-left: -30px; padding-top: 10px; padding-bottom: 3px; padding-left: 15px; width: 105%; }\r\n" +
			"\t\t.button { background-color: #dcdcdc; font-family: Verdana; font-size: 1em; border-top: #cccccc 1px solid; border-bottom: #666666 1px solid; border-left: #cccccc 1px solid; border-right: #666666 1px solid; }\r\n" +
			"\t\t.frmheader { color: #000000; background: #dcdcdc; font-family: Verdana; font-size: .7em; font-weight: normal; border-bottom: 1px solid #dcdcdc; padding-top: 2px; padding-bottom: 2px; }\r\n" +
			"\t\t.frmtext { font-family: Verdana; font-size: .7em; margin-top: 8px; margin-bottom: 0px; margin-left: 32px; }\r\n" +
			"\t\t.frmInput { font-family: Verdana; font-size: 1em; }\r\n" +
			"\t\t.intro { margin-left: -15px; }\r\n" +
			"    </style>";

	}
}
