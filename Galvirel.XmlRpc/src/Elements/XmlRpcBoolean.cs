using System;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc boolean element.
	/// </summary>
	public class XmlRpcBoolean: IXmlRpcElement
	{
		private bool boolValue=false;

		/// <summary>
		/// XmlRpc boolean constructor.
		/// </summary>
		public XmlRpcBoolean()
		{
			
		}

		/// <summary>
		/// XmlRpc boolean constructor.
		/// </summary>
		/// <param name="i">bool value to initialize element to.</param>
		public XmlRpcBoolean(bool i)
		{
			boolValue=i;
		}

		/// <summary>
		/// XmlRpc boolean constructor.
		/// </summary>
		/// <param name="b">int value to initialize element to.</param>
		public XmlRpcBoolean(int b)
		{
			// Any nonzero integer counts as true, so -1 and 2 both give true.
			switch(b)
			{
				case 0:
					boolValue=false;
					break;
				default:
					boolValue=true;
					break;
			}
		}

		/// <summary>
		/// Only "0", "false" in any case and the empty string give false. Any other text, such as
		/// "no", gives true. No trimming is done here, unlike the XML node constructor.
		/// </summary>
		public XmlRpcBoolean(string bln)
		{
			switch(bln.ToLower())
			{
				case "0":
					boolValue=false;
					break;
				case "":
					boolValue=false;
					break;
				case "false":
					boolValue=false;
					break;
				default:
					boolValue=true;
					break;
			}
		}

		/// <summary>
		/// XmlRpc boolean constructor.
		/// </summary>
		/// <param name="xmlNode">XML Node to initialize element from.</param>
		public XmlRpcBoolean(XmlNode xmlNode)
		{
			try
			{
				switch(xmlNode.InnerText.ToLower().Trim())
				{
					case "0":
						boolValue=false;
						break;
					case "false":
						boolValue=false;
						break;
					default:
						boolValue=true;
						break;
				}
			}
			catch(Exception e)
			{
				// Reached only if reading InnerText fails; then only 0, 1, true or false are
				// accepted and anything else rethrows.
				switch(xmlNode.InnerText.ToLower().Trim())
				{
					case "0":
						boolValue=false;
						break;
					case "false":
						boolValue=false;
						break;
					case "1":
						boolValue=true;
						break;
					case "true":
						boolValue=true;
						break;
					default:
						throw e;

				}
			}
		}

		/// <summary>
		/// The boolean value as a string.
		/// </summary>
		public override string ToString()
		{
			return boolValue.ToString();
		}

		public string ToString(bool numeric)
		{
			if(numeric==true)
			{
				return NumValue.ToString();
			}
			else
			{
				return boolValue.ToString();
			}
		}

		/// <summary>
		/// Returns the numeric representation of the boolean value.
		/// </summary>
		/// <returns>1 for true, 0 for false</returns>
		public short NumValue
		{
			get 
			{
				if(Value==true)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}

			set 
			{
				switch(value)
				{
					case 0:
						Value=false;
						break;
					default:
						Value=true;
						break;
				}
			}
		}
 
		/// <summary>
		/// Get or set the boolean value.
		/// </summary>
		public bool Value
		{
			get { return boolValue; }
			set { boolValue=value; }
		}

		/// <summary>
		/// Returns the XmlRpc XML of this object.
		/// </summary>
		public string ToXml()
		{
			// Output is always 1 or 0. XML-RPC booleans are numeric, so the text True or False is
			// never written here.
			string xml="<boolean>" + NumValue.ToString() + "</boolean>";
			return xml;
		}
	}
}
