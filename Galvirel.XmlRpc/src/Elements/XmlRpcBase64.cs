using System;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc Base64 object.
	/// </summary>
	public class XmlRpcBase64: IXmlRpcElement
	{
		private byte[] bin=null;

		/// <summary>
		/// XmlRpc Base64 constructor.
		/// </summary>
		public XmlRpcBase64()
		{
			
		}

		/// <summary>
		/// XmlRpc Base64 constructor.
		/// </summary>
		/// <param name="data">Binary data.</param>
		public XmlRpcBase64(byte[] data)
		{
			setData(data);
		}

		/// <summary>
		/// XmlRpc Base64 constructor.
		/// </summary>
		/// <param name="data">Data encoded in Base64.</param>
		public XmlRpcBase64(string data)
		{
			setData(data);
		}

		public XmlRpcBase64(char[] data, int offset, int length)
		{
			setData(data, offset, length);
		}

		/// <summary>
		/// XmlRpc Base64 constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize element from.</param>
		public XmlRpcBase64(XmlNode xmlNode)
		{
			setData(xmlNode.InnerText);
		}

		public void setData(byte[] data)
		{
			bin = data;
		}

		/// <summary>
		/// Decodes data from Base64.
		/// </summary>
		/// <param name="data">Data to be decoded.</param>
		public void setData(string data)
		{
			// Throws FormatException when the text is not valid Base64.
			bin = System.Convert.FromBase64String(data);
		}

		public void setData(char[] data, int offset, int length)
		{
			// Decodes only the length characters that start at offset in the array.
			bin = System.Convert.FromBase64CharArray(data, offset, length);
		}

		/// <summary>
		/// Get or set the byte array.
		/// </summary>
		public byte[] Value
		{
			get { return bin; }
			set { bin=value; }
		}

		/// <summary>
		/// Returns the byte array as a Base64 string.
		/// </summary>
		public override string  ToString()
		{
			// Throws when no data has been set, because the byte array starts as null.
			return System.Convert.ToBase64String(bin);
		}

		/// <summary>
		/// Converts data from Base64 to its original value as a byte[].
		/// </summary>
		/// <param name="data">Base64 encoded string</param>
		/// <returns>Decoded byte array.</returns>
		public static byte[] FromBase64(string data)
		{
			return System.Convert.FromBase64String(data);
		}

        /// <summary>
		/// Converts data to Base64.
		/// </summary>
		/// <param name="data">Data to encode in Base64.</param>
		/// <returns>Base64 encoded string.</returns>
		public static string ToBase64(byte[] data)
		{
			return System.Convert.ToBase64String(data);
		}
        
		/// <summary>
		/// Returns the contents of this element in Base64.
		/// </summary>
		/// <returns>Base64 encoded string.</returns>
		public string ToBase64()
		{
			return System.Convert.ToBase64String(bin);
		}

		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			return "<base64>" + ToBase64() + "</base64>";
		}
    }
}
