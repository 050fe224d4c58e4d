/*
 * Presents the enclosure children of an RSS item's node as a list of RssItemAttachment wrappers.
 * The node is read from the owning item on each access and nothing is cached, so Count, the
 * indexer and RemoveAt always act on the current XML. Create appends a new, empty enclosure
 * element as the last child.
 */
using System.Xml;
using rss = Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RssItemAttachmentList.
	/// </summary>
	public class RssItemAttachmentList
	{
		rss.RssItem InnerOwnerItem;

		public RssItemAttachmentList(rss.RssItem item)
		{
			this.InnerOwnerItem = item;
		}

		protected internal rss.RssItem OwnerItem
		{
			get
			{
				return this.InnerOwnerItem;
			}
		}

		protected internal XmlNode ItemNode
		{
			get 
			{
				return this.OwnerItem.ItemNode;
			}
		}

		public int Count
		{
			get
			{
				return this.ItemNode.SelectNodes("enclosure").Count;
			}
		}

		public rss.RssItemAttachment this[int index]
		{
			get
			{
				return new rss.RssItemAttachment (this.OwnerItem, this.ItemNode.SelectNodes("enclosure")[index]);
			}
		}

		public rss.RssItemAttachment Create() 
		{
			XmlNode node = this.ItemNode.OwnerDocument.CreateElement("enclosure");
			this.ItemNode.AppendChild(node);
			
			return new rss.RssItemAttachment(this.OwnerItem, node);
		}

		public void RemoveAt(int index)
		{
			XmlNodeList nl = this.ItemNode.SelectNodes("enclosure");
			this.ItemNode.RemoveChild(nl[index]);
		}
	}
}
