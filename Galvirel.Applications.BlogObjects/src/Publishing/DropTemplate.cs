/*
 * Wraps a single "template" XML element as a Template and keeps every property in that node,
 * either as an attribute or as its inner text, so edits land directly in the owning XML document.
 * String getters return "" when the attribute is missing, and boolean getters return false.
 * Setters write through XmlUtil.SetXmlAttribute.
 */
using System;
using System.IO;
using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	/// <summary>
	/// Provides a template that is backed by an XmlNode and can be saved using XmlUtil.
	/// Used by the disk packages, called "Drops."
	/// </summary>
	public class DropTemplate : Template
	{
		internal XmlNode Node;

		/// <summary>
		/// Passing null throws NullReferenceException when Name is read. Any element not named
		/// exactly "template" (the comparison is case-sensitive) throws ArgumentException.
		/// </summary>
		public DropTemplate(XmlNode templateNode)
		{
			if (templateNode.Name != "template")
			{
				throw new ArgumentException("Node name must be 'template'.", "templateNode");
			}
			this.Node = templateNode;
		}
				
		//
		// Simple properties; return attribute values backed by the node.
		//
		public override string SourceFile
		{
			get
			{
				if (this.Node.Attributes["src"] != null)
				{
					return this.Node.Attributes["src"].Value;
				}
				else
				{
					return "";
				}
			}
			set
			{
				try
				{
					if (File.Exists(value))
					{
						value = @"file:///" + value.Replace(@"\", "/");
					}
				}
				catch
				{
				}
				XmlUtil.SetXmlAttribute(this.Node, "src", value);
			}
		}

		public override string Language
		{
			get
			{
				if (this.Node.Attributes["language"] != null)
				{
					return this.Node.Attributes["language"].Value;
				}
				else
				{
					return "";
				}
			}
			set
			{
				XmlUtil.SetXmlAttribute(this.Node, "language", value);
			}
		}
		
		public override bool Locked
		{
			get
			{
				// A missing attribute reads as false; a present one is interpreted by
				// MiscUtil.CBln.
				return ((this.Node.Attributes["locked"] != null) && MiscUtil.CBln(this.Node.Attributes["locked"].Value));
			}
			set
			{
				// Stored as lowercase "true" or "false".
				XmlUtil.SetXmlAttribute(this.Node, "locked", value.ToString().ToLower());
			}
		}
		
		public override bool Remote
		{
			get
			{
				return ((this.Node.Attributes["remote"] != null) && MiscUtil.CBln(this.Node.Attributes["remote"].Value));
			}
			set
			{
				XmlUtil.SetXmlAttribute(this.Node, "remote", value.ToString().ToLower());
			}
		}
		
		public override string Id
		{
			get
			{
				// The "id" attribute wins; "name" is used only when id reads as empty. The setter
				// writes only "id", so a "name" attribute is left in place.
				string id = XmlUtil.GetXmlAttribute(this.Node, "id");
				string oldid = XmlUtil.GetXmlAttribute(this.Node, "name");
				if ((id == "") && (oldid != ""))
				{
					return oldid;
				}
				return id;
			}
			set
			{
				XmlUtil.SetXmlAttribute(this.Node, "id", value);
			}
		}

		public override string Value
		{
			get
			{
				return this.Node.InnerText;
			}
			set
			{
				// On an element, setting InnerText replaces all child content with one text node.
				this.Node.InnerText = value;
			}
		}
	}
}
