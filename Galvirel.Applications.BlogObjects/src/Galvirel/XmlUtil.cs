using System;
using System.Xml;

namespace Galvirel
{
	/// <summary>
	/// Helpers over XmlNode, callable as extension methods.
	/// </summary>
	public static class XmlUtil
	{
		/// <summary>
		/// Gets the child element of that name (an XPath for simple names), creating it in the
		/// parent's namespace when it is missing.
		/// </summary>
		public static XmlNode GetSubNode(this XmlNode node, string name)
		{
			XmlNode sub = null;
			foreach (XmlNode child in node.ChildNodes)
			{
				if (child.NodeType == XmlNodeType.Element && (child.Name == name || child.LocalName == name))
				{
					sub = child;
					break;
				}
			}
			if (sub == null)
			{
				XmlDocument doc = node as XmlDocument ?? node.OwnerDocument;
				sub = node.AppendChild(doc.CreateElement(name, node.NamespaceURI));
			}
			return sub;
		}

		/// <summary>
		/// The attribute's value, or "" when the node or the attribute is missing.
		/// </summary>
		public static string GetXmlAttribute(this XmlNode node, string name)
		{
			if (node == null || node.Attributes == null || node.Attributes[name] == null)
				return "";
			return node.Attributes[name].Value;
		}

		public static void SetXmlAttribute(this XmlNode node, string name, string value)
		{
			XmlAttribute a = node.Attributes[name];
			if (a == null)
			{
				a = node.OwnerDocument.CreateAttribute(name);
				node.Attributes.Append(a);
			}
			a.Value = value;
		}

		public static void RemoveXmlAttribute(this XmlNode node, string name)
		{
			if (node.Attributes[name] != null)
				node.Attributes.Remove(node.Attributes[name]);
		}

		/// <summary>
		/// Whether the XPath finds a node under this one; false for a null node.
		/// </summary>
		public static bool NodesExist(this XmlNode node, string xpath)
		{
			return node != null && node.SelectSingleNode(xpath) != null;
		}

		/// <summary>
		/// A namespace manager holding every prefix the document declares.
		/// </summary>
		public static XmlNamespaceManager GetNamespaces(XmlDocument doc)
		{
			XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
			foreach (XmlNode a in doc.SelectNodes("//namespace::*"))
			{
				if (a.LocalName != "xmlns" && a.LocalName != "xml" && nsm.LookupNamespace(a.LocalName) == null)
					nsm.AddNamespace(a.LocalName, a.Value);
			}
			return nsm;
		}
	}
}
