using System;
using System.Globalization;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc double float object.
	/// </summary>
	public class XmlRpcDouble: IXmlRpcElement
	{
		private double doubleValue=0;

		/// <summary>
		/// XmlRpc double constructor.
		/// </summary>
		public XmlRpcDouble()
		{
			
		}

		/// <summary>
		/// XmlRpc double constructor.
		/// </summary>
		/// <param name="i">Value to initialize element to.</param>
		public XmlRpcDouble(double i)
		{
			doubleValue=i;
		}

		/// <summary>
		/// XmlRpc double constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize element from.</param>
		public XmlRpcDouble(XmlNode xmlNode)
		{
			// Parsed with the invariant culture, so the decimal separator does not depend on the
			// machine's locale.
			doubleValue=Double.Parse(xmlNode.InnerText, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Get or set the double value.
		/// </summary>
		public double Value
		{
			get { return doubleValue; }
			set { doubleValue=value; }
		}

		/// <summary>
		/// The double value as a string.
		/// </summary>
		public override string ToString()
		{
			return doubleValue.ToString();
		}

		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			// Written with the invariant culture, so the decimal separator is always a dot
			// regardless of the machine's locale.
			string xml="<double>" + doubleValue.ToString(CultureInfo.InvariantCulture) + "</double>";
			return xml;
		}
	}
}
