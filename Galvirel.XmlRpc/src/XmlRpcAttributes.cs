using System;
using System.Web;
using Galvirel.XmlRpc;
using Galvirel.XmlRpc.Elements;

namespace Galvirel.XmlRpc
{
	/// <summary>
	/// Decorates a class that serves XML-RPC methods.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)] 
	public class XmlRpcServiceAttribute: System.Attribute 
	{
		/// <summary>
		/// Name of the XMl-RPC service.
		/// </summary>
		public string Name="";

		/// <summary>
		/// Indicates whether or not to hide documentation for this service.
		/// </summary>
		public bool HideDocumentation=false;

		/// <summary>
		/// XML-RPC service name.
		/// </summary>
		/// <param name="ServiceName"></param>
		public XmlRpcServiceAttribute(string ServiceName)
		{
			// Sets only the service name; HideDocumentation keeps its false default unless it is
			// set by name.
			Name=ServiceName;
		}
	}
	
	/// <summary>
	/// Decorates a method that will be exposed via XML-RPC.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)] 
	public class XmlRpcMethod: System.Attribute 
	{
		/// <summary>
		/// Description of this method.
		/// </summary>
		public string Description="";

		/// <summary>
		/// URL that will be displayed in the documentation that is more in depth about the method.
		/// </summary>
		public string InfoUrl="";

		/// <summary>
		/// Name of the method.
		/// </summary>
		public string Name="";

		/// <summary>
		/// Indicates whether or not to hide documentation for this service.
		/// </summary>
		public bool HideDocumentation=false;

		/// <summary>
		/// The XML-RPC representation of this method.
		/// </summary>
		/// <param name="MethodName"></param>
		public XmlRpcMethod(string MethodName)
		{
			// Description and InfoUrl stay empty strings unless another constructor or a named
			// argument sets them.
			Name=MethodName;
		}

		/// <summary>
		/// The XML-RPC representation of this method.
		/// </summary>
		/// <param name="MethodName"></param>
		/// <param name="Description"></param>
		public XmlRpcMethod(string MethodName, string Description)
		{
			Name=MethodName;
			this.Description=Description;
		}

		/// <summary>
		/// The XML-RPC representation of this method.
		/// </summary>
		/// <param name="MethodName"></param>
		/// <param name="Description"></param>
		/// <param name="InfoUrl"></param>
		public XmlRpcMethod(string MethodName, string Description, string InfoUrl)
		{
			Name=MethodName;
			this.Description=Description;
			this.InfoUrl=InfoUrl;
		}
	}
}

namespace Galvirel.XmlRpc.Attributes
{
	// Named by a using in XmlRpcService.cs; the attributes themselves live in Galvirel.XmlRpc.
}
