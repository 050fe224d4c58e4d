using System;
using System.Collections;
using System.Xml;
using Galvirel.XmlRpc.Elements;

namespace Galvirel.XmlRpc
{
	/// <summary>
	/// Conversions between XML-RPC value nodes, XmlRpc elements and .NET types.
	/// </summary>
	public static class XmlRpcTools
	{
		/// <summary>
		/// Document used to create text nodes (escaping) and to check request headers.
		/// </summary>
		public static XmlDocument SharedXmlDocument = new XmlDocument();

		/// <summary>
		/// Indicates whether an object is an XmlRpc element.
		/// </summary>
		public static bool IsXmlRpcElement(object o)
		{
			return o is IXmlRpcElement;
		}

		/// <summary>
		/// Parses a value node (or a param node holding one) into its XmlRpc element. A value with
		/// no type child is a string.
		/// </summary>
		/// <param name="xmlNode">The value node.</param>
		public static IXmlRpcElement ParseValueElement(XmlNode xmlNode)
		{
			XmlNode typeNode = null;
			foreach(XmlNode child in xmlNode.ChildNodes)
			{
				if(child.NodeType == XmlNodeType.Element)
				{
					typeNode = child;
					break;
				}
			}
			if(typeNode == null)
			{
				return new XmlRpcString(xmlNode);
			}

			switch(typeNode.Name)
			{
				case "value":
					return ParseValueElement(typeNode);
				case "i4":
				case "int":
					return new XmlRpcInteger(typeNode);
				case "string":
					return new XmlRpcString(typeNode);
				case "boolean":
					return new XmlRpcBoolean(typeNode);
				case "double":
					return new XmlRpcDouble(typeNode);
				case "dateTime.iso8601":
					return new XmlRpcDateTime(typeNode);
				case "base64":
					return new XmlRpcBase64(typeNode);
				case "struct":
					return new XmlRpcStruct(typeNode);
				case "array":
					return new XmlRpcArrayList(typeNode);
				default:
					throw new XmlRpcException("Unsupported XML-RPC type \"" + typeNode.Name + "\".");
			}
		}

		/// <summary>
		/// Converts a .NET value to its XmlRpc element, or an element back to its .NET value.
		/// Arrays come back as object[], structs stay XmlRpcStruct.
		/// </summary>
		/// <param name="o">The value to convert.</param>
		/// <param name="toElement">True for .NET to element, false for element to .NET.</param>
		public static object ConvertElement(object o, bool toElement)
		{
			if(!toElement)
			{
				if(o is XmlRpcInteger) return ((XmlRpcInteger)o).Value;
				if(o is XmlRpcString) return ((XmlRpcString)o).Value;
				if(o is XmlRpcBoolean) return ((XmlRpcBoolean)o).Value;
				if(o is XmlRpcDouble) return ((XmlRpcDouble)o).Value;
				if(o is XmlRpcDateTime) return ((XmlRpcDateTime)o).Value;
				if(o is XmlRpcBase64) return ((XmlRpcBase64)o).Value;
				if(o is XmlRpcArrayList)
				{
					object[] items = new object[((XmlRpcArrayList)o).Count];
					for(int i = 0; i < items.Length; i++)
					{
						items[i] = ConvertElement(((XmlRpcArrayList)o)[i], false);
					}
					return items;
				}
				return o;
			}

			// A null (a void method's result) is sent as an empty string.
			if(o == null) return new XmlRpcString("");
			if(o is IXmlRpcElement) return o;
			if(o is int) return new XmlRpcInteger((int)o);
			if(o is string) return new XmlRpcString((string)o);
			if(o is bool) return new XmlRpcBoolean((bool)o);
			if(o is double) return new XmlRpcDouble((double)o);
			if(o is DateTime) return new XmlRpcDateTime((DateTime)o);
			if(o is byte[]) return new XmlRpcBase64((byte[])o);
			if(o is ArrayList) return new XmlRpcArrayList((ArrayList)o);
			if(o is Array) return new XmlRpcArrayList((Array)o);
			if(o is Hashtable) return new XmlRpcStruct((Hashtable)o);
			if(o is DictionaryEntry) return new XmlRpcStructMember((DictionaryEntry)o);
			throw new InvalidCastException();
		}

		/// <summary>
		/// Translates a .NET type name to its XML-RPC type name (for the documentation) or to the
		/// name of its element class in Galvirel.XmlRpc.Elements.
		/// </summary>
		/// <param name="clrName">Type name, as Type.Name gives it.</param>
		/// <param name="forDocs">True for the XML-RPC name, false for the element class name.</param>
		public static string TypeNameTranslate(string clrName, bool forDocs)
		{
			string rpcName;
			switch(clrName)
			{
				case "Int32":
				case "XmlRpcInteger":
					rpcName = "int";
					break;
				case "String":
				case "XmlRpcString":
					rpcName = "string";
					break;
				case "Boolean":
				case "XmlRpcBoolean":
					rpcName = "boolean";
					break;
				case "Double":
				case "XmlRpcDouble":
					rpcName = "double";
					break;
				case "DateTime":
				case "XmlRpcDateTime":
					rpcName = "dateTime.iso8601";
					break;
				case "Byte[]":
				case "XmlRpcBase64":
					rpcName = "base64";
					break;
				case "Hashtable":
				case "XmlRpcStruct":
					rpcName = "struct";
					break;
				case "ArrayList":
				case "XmlRpcArrayList":
					rpcName = "array";
					break;
				default:
					rpcName = clrName.EndsWith("[]") ? "array" : null;
					break;
			}

			if(forDocs)
			{
				return rpcName == null ? clrName : rpcName;
			}
			switch(rpcName)
			{
				case "int": return "XmlRpcInteger";
				case "boolean": return "XmlRpcBoolean";
				case "double": return "XmlRpcDouble";
				case "dateTime.iso8601": return "XmlRpcDateTime";
				case "base64": return "XmlRpcBase64";
				case "struct": return "XmlRpcStruct";
				case "array": return "XmlRpcArrayList";
				default: return "XmlRpcString";
			}
		}
	}
}
