/*
 * Wraps an RSS item's source element, whose text serves as the description and whose url attribute
 * holds the address. When the item has no source element, one is appended and filled from the
 * owning channel's link and description; an existing element is used as found.
 */
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using XmlUtil = Galvirel.XmlUtil;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	///		Summary description for RssItemSource.
	/// </summary>
	public class RssItemSource 
	{
		private XmlNode InnerSourceNode;
		
		internal RssItemSource(RssItem rssItem)
		{
			InnerSourceNode = rssItem.ItemNode.SelectSingleNode("source");
			if (InnerSourceNode == null)
			{
				InnerSourceNode = rssItem.ItemNode.OwnerDocument.CreateElement("source");
				rssItem.ItemNode.AppendChild(InnerSourceNode);
				// Only a newly created source element is seeded from the channel; these values are
				// copied once and do not track later changes to the channel.
				this.Url = rssItem.OwnerChannel.Link;
				this.Description = rssItem.OwnerChannel.Description;
			}
		}
		internal RssItemSource(XmlNode sourceNode)
		{
			InnerSourceNode = sourceNode;
		}
		protected internal XmlNode SourceNode
		{
			get { return InnerSourceNode; }
		}

		public string Description
		{
			get { return this.SourceNode.InnerText; }
			// Setting InnerText replaces all content of the source element, including any child
			// nodes, with the given text.
			set { this.SourceNode.InnerText = value; }
		}
		public string Url
		{
			get { return XmlUtil.GetXmlAttribute(this.SourceNode, "url"); }
			set { XmlUtil.SetXmlAttribute(this.SourceNode, "url", value);}
		}
	}
}
