using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc string object.
	/// </summary>
	public class XmlRpcString: IXmlRpcElement
	{
		private string str="";
		
		/// <summary>
		/// XmlRpc string constructor.
		/// </summary>
		public XmlRpcString()
		{
		}

		/// <summary>
		/// XmlRpc string constructor.
		/// </summary>
		/// <param name="s">Value to initialize element to.</param>
		public XmlRpcString(string s)
		{
			str=s;
		}

		/// <summary>
		/// XmlRpc string constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize this element from.</param>
		public XmlRpcString(XmlNode xmlNode)
		{
			str=xmlNode.InnerText;
		}

		/// <summary>
		/// The string value.
		/// </summary>
		public override string ToString()
		{
			return str;
		}

		/// <summary>
		/// Get or set the string value.
		/// </summary>
		public string Value
		{
			get { return str; }
			set { str=value; }
		}
		
		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			XmlDocument myXmlDoc = XmlRpcTools.SharedXmlDocument;

			// A text node is used so that characters like < and & are escaped in the output.
			XmlNode txt = myXmlDoc.CreateTextNode(str);
			string xml="<string>" + txt.OuterXml + "</string>";
			return xml;
		}
	}
}
