using System;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc integer object.
	/// </summary>
	public class XmlRpcInteger: IXmlRpcElement
	{
		private int intValue=0;

		/// <summary>
		/// XmlRpc integer constructor.
		/// </summary>
		public XmlRpcInteger()
		{
			
		}

		/// <summary>
		/// XmlRpc integer constructor.
		/// </summary>
		/// <param name="i">Value to initialize element to.</param>
		public XmlRpcInteger(int i)
		{
			intValue=i;
		}

		/// <summary>
		/// XmlRpc intger constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize element from.</param>
		public XmlRpcInteger(XmlNode xmlNode)
		{
			// Throws on text outside the Int32 range or on non-numeric text.
			intValue=Int32.Parse(xmlNode.InnerText);
		}

		/// <summary>
		/// The integer value as a string.
		/// </summary>
		public override string ToString()
		{
			return intValue.ToString();
		}

		/// <summary>
		/// Get or set the int value.
		/// </summary>
		public int Value
		{
			get { return intValue; }
			set { intValue=value; }
		}
		
		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			string xml="<int>" + intValue.ToString() + "</int>";
			return xml;
		}
	}
}
