/*
 * Presents the item children of an RSS channel's node as a list of RssItem wrappers, addressable
 * by position or by guid text. The channel node is captured once at construction, and each read
 * builds a new wrapper. Both setters go through ResetItemNode, which swaps the old item element
 * for the new one at the same position.
 */
using System;
using System.Xml;
using rss = Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RssItemList.
	/// </summary>
	public class RssItemList
	{
		rss.RssChannel InnerChannel;
		XmlNode InnerChannelNode;

		internal RssItemList (rss.RssChannel channel)
		{
			this.InnerChannel = channel;
			this.InnerChannelNode = channel.ChannelNode;
		}

		protected internal rss.RssChannel OwnerChannel
		{
			get
			{
				return this.InnerChannel;
			}
		}

		protected internal XmlNode ChannelNode
		{
			get
			{
				return this.InnerChannelNode;
			}
		}

		public rss.RssItem this[int index] 
		{
			get
			{
				XmlNodeList nl = this.ChannelNode.SelectNodes("item");
				return new rss.RssItem(this.OwnerChannel, nl[index]);
			}
			set
			{
				XmlNode newNode = value.ItemNode;
				XmlNodeList nl = this.ChannelNode.SelectNodes("item");
				this.ResetItemNode(nl[index], newNode);
			}
		}

		public rss.RssItem this[string guid] 
		{
			get
			{
				XmlNodeList nl = this.ChannelNode.SelectNodes("item");

				foreach (XmlNode itemX in nl) 
				{
					// The guid getter returns null when nothing matches, while the guid setter
					// throws IndexOutOfRangeException.
					string itemguid = XmlUtil.GetSubNode(itemX, "guid").InnerText;
					if (itemguid == guid)
						return new rss.RssItem(this.OwnerChannel, itemX);
				}
				return null;
			}
			set
			{
				XmlNode newNode = value.ItemNode;
				XmlNodeList nl = this.ChannelNode.SelectNodes("item");

				foreach (XmlNode itemX in nl) 
				{
					string itemguid = XmlUtil.GetSubNode(itemX, "guid").InnerText;
					if (itemguid == guid)
					{
						this.ResetItemNode(itemX, newNode);
						return ;
					}
				}
				throw new IndexOutOfRangeException();
			}
		}

		private void ResetItemNode(XmlNode oldNode, XmlNode newNode) 
		{
			int pos = 0;
			XmlNode parent = oldNode.ParentNode;
			// pos counts the item elements before oldNode, e.g. 2 when it is the third item.
			XmlNodeList nl = parent.SelectNodes("item");
			
			foreach (XmlNode node in nl) 
			{
				if (node == oldNode)
					break;

				pos++;
			}
			
			if (oldNode.OwnerDocument == newNode.OwnerDocument)
			{
				parent.RemoveChild(oldNode);
				// After removal, the node now at pos is the one that followed oldNode. If oldNode
				// was last, the lookup gives null and InsertBefore appends at the end.
				parent.InsertBefore(newNode, parent.SelectNodes("item")[pos]);
			}
			else 
			{
				// A node from another document is deep-imported first, since it cannot be inserted
				// directly.
				XmlNode newNodeX = oldNode.OwnerDocument.ImportNode(newNode, true);
				parent.RemoveChild(oldNode);
				parent.InsertBefore(newNodeX, parent.SelectNodes("item")[pos]);
			}
		}

		public int Count
		{
			get
			{
				return this.ChannelNode.SelectNodes("item").Count;
			}
		}

		
		public rss.RssItem Create(string guid)
		{
			return new rss.RssItem(this.OwnerChannel, guid);
		}
		
		public rss.RssItem Create()
		{
			return new rss.RssItem (this.OwnerChannel);
		}
	}
}
