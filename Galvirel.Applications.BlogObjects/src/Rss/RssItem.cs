/*
 * Represents one item element of an RSS channel and reads and writes its fields directly in the
 * channel's XML document. Every string setter treats the value __BLOGOBJECTS_REMOVE_VALUE as a
 * request to delete that child element instead of storing text. When the plain RSS element is
 * empty, several getters fall back to namespaced elements resolved through the owner document's
 * namespace manager. Author falls back further, to the channel's managing editor or webmaster.
 * Categories, attachments and source wrappers are created lazily and cached per item object, and
 * the publish date is parsed once and cached until PublishDate is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using XmlUtil = Galvirel.XmlUtil;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	///		Summary description for RssItem.
	/// </summary>
	public class RssItem
	{
		private RssChannel InnerOwnerChannel;
		protected XmlNode InnerItemNode;

		/// <summary>
		/// This value is only returned after bPubDate has been set by a parse, so the initial value
		/// is never returned.
		/// </summary>
		private DateTime publishDate = DateTime.Now;
		private bool bPubDate = false;

		private RssCategoryList InnerCategoryList = null;
		protected RssItemAttachmentList InnerItemAttachmentList = null;
		private RssItemSource InnerSource = null;

		/// <summary>
		/// The item element is created in the channel's document but, unlike with the other two
		/// constructors, it is not appended to the channel node.
		/// </summary>
		public RssItem(RssChannel itemOwnerChannel, string guid)
		{
			InnerOwnerChannel = itemOwnerChannel;
			InnerItemNode = itemOwnerChannel.ChannelNode.OwnerDocument.CreateElement("item");
			this.Guid = guid;
		}
		public RssItem(RssChannel itemOwnerChannel, XmlNode node)
		{
			InnerOwnerChannel = itemOwnerChannel;

			// A node already under this channel is wrapped in place; any other node is moved or
			// imported and then appended to the channel.
			if (node.ParentNode == itemOwnerChannel.ChannelNode)
			{
				//node is already a child of this channel
				InnerItemNode = node;
			}
			else 
			{
				// ImportNode with deep set to true copies the node and all descendants into this
				// document and leaves the original in its own document.
				if (node.OwnerDocument != itemOwnerChannel.ChannelNode.OwnerDocument) 
				{
					//create a copy of the node in this new document
                    node = itemOwnerChannel.ChannelNode.OwnerDocument.ImportNode(node, true);
				}
				// For a node from the same document, AppendChild moves it away from its current
				// parent.
				itemOwnerChannel.ChannelNode.AppendChild(node);
				InnerItemNode = node;
			}
		}
		public RssItem(RssChannel itemOwnerChannel)
		{
			InnerOwnerChannel = itemOwnerChannel;
			InnerItemNode = itemOwnerChannel.ChannelNode.OwnerDocument.CreateElement("item");
			itemOwnerChannel.ChannelNode.AppendChild(InnerItemNode);

			string Id = Util.CreateId("RSSItem");

			string Link = itemOwnerChannel.Link;

			// The guid is built from the channel link and a fresh id, for example feed.aspx?id=5
			// becomes feed.aspx?id=5&item=<id>, and feed.aspx becomes feed.aspx?item=<id>.
			if (Link != "")
			{
				if (Link.IndexOf("?") > -1)
				{
					Guid = Link + "&item=" + Id;
				}
				else
				{
					Guid = Link + "?item=" + Id;
				}
			}
			else
			{
				// With no channel link, the guid's current text is read and written back to
				// itself.
				Guid = Guid;
			}
		}

		public RssChannel OwnerChannel
		{
			get {return this.InnerOwnerChannel; }
		}
		protected internal XmlNode ItemNode
		{
			get { return InnerItemNode; }
		}

		public static bool operator ==(RssItem a, RssItem b)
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

            // Items are equal when they wrap the same item XmlNode instance.
            return (a.ItemNode == b.ItemNode);
        }
		public static bool operator !=(RssItem a, RssItem b)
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

		public string Guid
		{
			get 
			{ 
				return XmlUtil.GetSubNode(ItemNode, "guid").InnerText; 
			}
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("guid"));
				} else 
				{
					// When the guid is flagged as a permalink, spaces are stored as %20, so "my
					// post" becomes "my%20post"; the flag must therefore be set before Guid for
					// this encoding to apply.
					if (GuidIsPermaLink) 
					{
						value = value.Replace(" ", "%20");
					}
					XmlUtil.GetSubNode(ItemNode, "guid").InnerText = value; 
				}
			}
		}
		public bool GuidIsPermaLink
		{
			get 
			{ 
				return MiscUtil.CBln(XmlUtil.GetXmlAttribute(XmlUtil.GetSubNode(ItemNode, "guid"), "isPermaLink")); 
			}
			set 
			{ 
				// The flag is stored as lower-case "true" or "false", and setting it to true also
				// re-encodes the spaces in the current Link.
				Galvirel.XmlUtil.SetXmlAttribute(XmlUtil.GetSubNode(ItemNode, "guid"), "isPermaLink", value.ToString().ToLower());

				if (value == true)
				{
					this.Link = this.Link.Replace(" ", "%20");
				}
			}
		}

		public string Title
		{
			get 
			{ 
				string ret = XmlUtil.GetSubNode(ItemNode, "title").InnerText;
				
				// An empty title falls back to dc:subject; any exception from the namespaced
				// lookup, such as an unregistered prefix, is swallowed and the empty string is
				// returned.
				if (ret == "") 
				{
					try
					{
						XmlNode dcSubjectNode = this.ItemNode.SelectSingleNode("dc:subject", this.OwnerChannel.OwnerDocument.XmlNamespace);
						if (dcSubjectNode != null)
						{
							ret = dcSubjectNode.InnerText;
						}
					} catch {}
				}
				
				return ret; 
			}
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("title"));
				} else 
				{
					XmlUtil.GetSubNode(ItemNode, "title").InnerText = value; 
				}
			}
		}
		public DateTime PublishDate
		{
			get 
			{ 
				// The parsed date is cached after the first read. Later changes to
				// PublishDateString are not seen by this getter; setting PublishDate clears the
				// cache.
				if (bPubDate) 
				{
					return publishDate;
				} else 
				{
					// Only a whitespace-only value reaches this branch, because the
					// PublishDateString getter already fills an empty element; that value is
					// overwritten with the current local time in the current culture's default
					// format.
					if (this.PublishDateString.Trim() == "") 
					{
						this.PublishDateString = DateTime.Now.ToString();
					}
					publishDate = MiscUtil.ParseDateTime(this.PublishDateString);
					bPubDate = true;
					return publishDate;
				}
			}
			set 
			{
				// The date is stored as an RFC 822 string, and clearing bPubDate makes the next
				// read parse the new text.
				PublishDateString = MiscUtil.DateToRFC822String(value, true);
				bPubDate = false;
			}
		}
		public string PublishDateString
		{
			get 
			{ 
				string ret = XmlUtil.GetSubNode(ItemNode, "pubDate").InnerText;

				if (ret == "") 
				{
					try
					{
						// A non-empty dc:date is returned as it is and is not copied into pubDate.
						XmlNode dcNode = this.ItemNode.SelectSingleNode("dc:date", this.OwnerChannel.OwnerDocument.XmlNamespace);
						if (dcNode != null)
						{
							return dcNode.InnerText;
						}
					} catch {}
				}

				// With neither element present, the current time is written into pubDate, so
				// merely reading this property changes the document.
				if (ret == "")
				{
					ret = MiscUtil.DateToRFC822String(System.DateTime.Now, true);
					this.PublishDateString = ret;
				}

				return ret; 
			}
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("pubDate"));
				} else 
				{
					XmlUtil.GetSubNode(ItemNode, "pubDate").InnerText = value; 
				}
			}
		}
		public string Description
		{
			get 
			{ 
				string ret = XmlUtil.GetSubNode(ItemNode, "description").InnerText;
				
				if (ret == "") 
				{
					try
					{
						// An empty description falls back to the text of content:encoded.
						XmlNode dcNode = this.ItemNode.SelectSingleNode("content:encoded", this.OwnerChannel.OwnerDocument.XmlNamespace);
						if (dcNode != null)
						{
							ret = dcNode.InnerText;
						}
					} catch {}
				}
				
				return ret; 
			}
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("description"));
				} else 
				{
					XmlUtil.GetSubNode(ItemNode, "description").InnerText = value; 
				}
			}
		}
		public string Link
		{
			get { return XmlUtil.GetSubNode(ItemNode, "link").InnerText; }
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("link"));
				} else 
				{
					// Spaces in links are always stored as %20, for example "a b.html" becomes
					// "a%20b.html".
					XmlUtil.GetSubNode(ItemNode, "link").InnerText = value.Replace(" ", "%20"); 
				}
			}
		}
		public string Author
		{
			get 
			{ 
				string ret = XmlUtil.GetSubNode(ItemNode, "author").InnerText;
				
				if (ret == "") 
				{
					try
					{
						// The dc:creator fallback is read from the item element.
						XmlNode dcNode = this.ItemNode.SelectSingleNode("dc:creator", OwnerChannel.OwnerDocument.XmlNamespace);
						if (dcNode != null)
						{
							return dcNode.InnerText;
						}
					} catch {}
				}

				// When both author and dc:creator are empty, the managing editor is used first and
				// then the webmaster; if both are empty, the result stays empty.
				if (ret == "")
				{
					if (this.OwnerChannel.ManagingEditor != "")
					{
						ret = this.OwnerChannel.ManagingEditor;
					}
					else if (this.OwnerChannel.WebMaster != "")
					{
						ret = this.OwnerChannel.WebMaster;
					}
				}
				return ret; 
			}
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("author"));
				} else 
				{
					XmlUtil.GetSubNode(ItemNode, "author").InnerText = value; 
				}
			}
		}

		public RssCategoryList Categories
		{
			get 
			{
				if (InnerCategoryList == null)
				{
					// The list wraps the item node and is cached, so later calls return the same
					// instance.
					InnerCategoryList = new RssCategoryList(this.ItemNode);
				}
				return InnerCategoryList;
			}
		}

		public string CommentsUrl
		{
			get { return XmlUtil.GetSubNode(ItemNode, "comments").InnerText; }
			set 
			{ 
				if (value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.ItemNode.RemoveChild(this.ItemNode.SelectSingleNode("comments"));
				} else 
				{
					XmlUtil.GetSubNode(ItemNode, "comments").InnerText = value; 
				}
			}
		}
		public RssItemAttachmentList Attachments
		{
			get 
			{ 
				if (InnerItemAttachmentList == null) 
				{
					InnerItemAttachmentList = new RssItemAttachmentList(this);
				}
				return InnerItemAttachmentList;
			}
		}
		public RssItemSource Source
		{
			get 
			{ 
				if (InnerSource == null)
				{
					// The source wrapper is created on first access, which can append a source
					// element to the item at that moment.
					InnerSource = new RssItemSource(this);
				}
				return InnerSource;
			}
		}
	}
}
