/*
 * Wraps the enclosure element of an RSS item, exposing its url, length and type attributes, and
 * downloads the referenced file on demand. The internal constructor finds the item's first
 * enclosure or creates one as the item's first child and seeds its attributes, while the other
 * constructor wraps a given node. Downloaded bytes are kept in InnerFileBinary until ReloadFile
 * fetches them again.
 */
using System;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using XmlUtil = Galvirel.XmlUtil;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	///		Summary description for RssItemAttachment.
	/// </summary>
	public class RssItemAttachment
	{
		protected RssItem InnerItem;
		protected XmlNode InnerAttachmentNode;
		protected byte[] InnerFileBinary = null;

		internal RssItemAttachment(RssItem item)
		{
			InnerItem = item;
			XmlNode enclosure = item.ItemNode.SelectSingleNode("enclosure");
			bool NewNodeFlag = false;
			
			if (enclosure == null)
			{
				enclosure = item.ItemNode.OwnerDocument.CreateElement("enclosure");
				item.ItemNode.PrependChild(enclosure);
				NewNodeFlag = true;
			}
			InnerAttachmentNode = enclosure;

			if (NewNodeFlag)
			{
				PreConfig();
			}
		}
		protected internal RssItemAttachment (RssItem item, XmlNode attachmentNode)
		{
			InnerItem = item;
			InnerAttachmentNode = attachmentNode;
		}

		protected internal RssItem RssItem
		{
			get { return InnerItem; }
		}
		internal XmlNode AttachmentNode
		{
			get { return InnerAttachmentNode; }
		}

		public string Url
		{
			get { return XmlUtil.GetXmlAttribute(AttachmentNode, "url"); }
			set { XmlUtil.SetXmlAttribute(AttachmentNode, "url", value); }
		}
		public long Length
		{
			get 
			{ 
				string lengthStr = XmlUtil.GetXmlAttribute(AttachmentNode, "length");
				// An empty length attribute reads as 0; any other non-numeric text makes
				// long.Parse throw a FormatException.
				if (lengthStr == "")
				{
					lengthStr = "0";
				}
				return long.Parse(lengthStr); 
			}
			set { XmlUtil.SetXmlAttribute(AttachmentNode, "length", value.ToString()); }
		}
		public string Type
		{
			get { return XmlUtil.GetXmlAttribute(AttachmentNode, "type"); }
			set { XmlUtil.SetXmlAttribute(AttachmentNode, "type", value); }
		}

		public byte[] ReloadFile(string url)
		{
			// Url is set first, so both this download and later reads of Url use the new address.
			this.Url = url;
			return this.ReloadFile();
		}
		public byte[] ReloadFile()
		{
			// The bytes fetched from the current Url replace any earlier cached download.
			this.InnerFileBinary = Galvirel.Applications.BlogObjects.Util.BinFromURL(this.Url);
			return this.InnerFileBinary;
		}
		public byte[] DownloadedFile
		{
			get
			{
				// The first access downloads through ReloadFile; later accesses return the cached
				// bytes even if Url has changed since.
				if (InnerFileBinary == null)
				{
					return this.ReloadFile();
				}
				return InnerFileBinary;
			}
		}

		private void PreConfig()
		{
			Url = Url;
			// If the length attribute reads as empty, this writes it back as "0".
			Length = Length;
			Type = Type;
		}

		public static bool operator ==(RssItemAttachment a, RssItemAttachment b)
		{
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((System.Object)a == null) || ((System.Object)b == null))
            {
                return false;
            }

            // Attachments are equal when they wrap the same enclosure XmlNode instance.
            return (a.AttachmentNode == b.AttachmentNode);
        }
		public static bool operator !=(RssItemAttachment a, RssItemAttachment b)
		{
			return (!(a == b));
		}
		public override bool Equals(object obj) 
		{
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}
}
