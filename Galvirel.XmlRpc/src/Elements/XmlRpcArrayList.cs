using System;
using System.Collections;
using System.Xml;

namespace Galvirel.XmlRpc.Elements
{
	/// <summary>
	/// An XmlRpc array.
	/// </summary>
	public class XmlRpcArrayList: ArrayList, IXmlRpcElement
	{
		/// <summary>
		/// XmlRpc array constructor.
		/// </summary>
		public XmlRpcArrayList()
		{
			
		}

		/// <summary>
		/// Items that already implement the element interface are stored as they are; anything else
		/// is converted first, so every stored item serializes directly.
		/// </summary>
		public XmlRpcArrayList(ArrayList arrayList)
		{
			for(int i=0; i<arrayList.Count; i++)
			{
				if(XmlRpcTools.IsXmlRpcElement(arrayList[i]))
				{
					Add(arrayList[i]);
				}
				else
				{
					Add(XmlRpcTools.ConvertElement(arrayList[i], true));
				}
			}
		}

		/// <summary>
		/// Reads items through Array.GetValue, so an array of any element type is accepted,
		/// including arrays of value types.
		/// </summary>
		public XmlRpcArrayList(Array array)
		{
			for(int i=0; i<array.Length; i++)
			{
				if(XmlRpcTools.IsXmlRpcElement(array.GetValue(i)))
				{
					Add(array.GetValue(i));
				}
				else
				{
					Add(XmlRpcTools.ConvertElement(array.GetValue(i), true));
				}
			}
		}
		
		/// <summary>
		/// Structs are added without conversion, because a struct is already an element.
		/// </summary>
		public XmlRpcArrayList(XmlRpcStruct[] StructArray)
		{
			for(int i=0; i<StructArray.Length; i++) 
			{
				Add(StructArray.GetValue(i));
			}
		}
		
		public XmlRpcArrayList(object[] array)
		{
			for(int i=0; i<array.Length; i++)
			{
				if(XmlRpcTools.IsXmlRpcElement(array.GetValue(i)))
				{
					Add(array.GetValue(i));
				}
				else
				{
					Add(XmlRpcTools.ConvertElement(array.GetValue(i), true));
				}
			}
		}

		/// <summary>
		/// XmlRpc array constructor.
		/// </summary>
		/// <param name="xmlNode">XML node to initial array from.</param>
		public XmlRpcArrayList(XmlNode xmlNode)
		{
			// Only value nodes under a data child are read; a node without them gives an empty
			// array.
			XmlNodeList xmlDataNodes = xmlNode.SelectNodes("data/value");
			for(int i=0; i<xmlDataNodes.Count; i++)
			{
				Add(XmlRpcTools.ParseValueElement(xmlDataNodes[i]));
			}
		}

		/// <summary>
		/// Gets the XmlRpc element at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public IXmlRpcElement GetXmlRpcElement(int index)
		{
			return (IXmlRpcElement)this[index];
		}

		/// <summary>
		/// The contents of this element.
		/// </summary>
		public ArrayList Value
		{
			get { return this; }
		}

		/// <summary>
		/// Returns the xmlrpc serialized object
		/// </summary>
		public override string ToString()
		{
			return ToXml();
		}

		/// <summary>
		/// Returns the XmlRpc XML serialized object
		/// </summary>
		public string ToXml()
		{
			// Bare struct members and dictionary entries are each wrapped in a one-member struct
			// and written back into the list. Serializing therefore changes the list's contents.
			string xml = "<array><data>";
			for(int i=0; i<Count; i++)
			{
				Type itemType = null;
				itemType = this[i].GetType();

				if(itemType == typeof(XmlRpcStructMember))
				{
					XmlRpcStruct xmlRpcStruct = new XmlRpcStruct();
					xmlRpcStruct.Add((XmlRpcStructMember)this[i]);
					this[i] = xmlRpcStruct;
				}

				if(itemType == typeof(DictionaryEntry))
				{
					XmlRpcStruct xmlRpcStruct = new XmlRpcStruct();
					xmlRpcStruct.Add((DictionaryEntry)this[i]);
					this[i] = xmlRpcStruct;
				}

				// Items that are not elements are converted only for this output; the stored item
				// is left as it is.
				if(this[i] is IXmlRpcElement)
				{
					xml += "<value>" + ((IXmlRpcElement)this[i]).ToXml() + "</value>";
				}
				else
				{
					xml += "<value>" + ((IXmlRpcElement)XmlRpcTools.ConvertElement(this[i], true)).ToXml() + "</value>";
				}
			}
			xml += "</data></array>";
			return xml;
		}
	}
}
