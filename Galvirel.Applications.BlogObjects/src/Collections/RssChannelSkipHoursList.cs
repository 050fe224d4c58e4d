/*
 * Edits the hour children of a channel's skipHours element, with int hours stored as decimal text.
 * The element is resolved once in the constructor, every member selects the hour children again,
 * and Add can reject or replace a duplicate.
 */
using System;
using System.Xml;
using rss = Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RssChannelSkipHoursList.
	/// </summary>
	public class RssChannelSkipHoursList
	{
		rss.RssChannel InnerOwnerChannel;
		XmlNode InnerNode;

		internal RssChannelSkipHoursList(rss.RssChannel channel)
		{
			this.InnerOwnerChannel = channel;
            this.InnerNode = XmlUtil.GetSubNode(channel.ChannelNode, "skipHours");
		}

		protected rss.RssChannel OwnerChannel
		{
			get
			{
				return this.InnerOwnerChannel;
			}
		}

        protected XmlNode SkipHoursNode
		{
			get
			{
                return this.InnerNode;
			}
		}

		public void Add(int GMThour_0_to_23) 
		{
			this.Add(GMThour_0_to_23, false);
		}
		
		public void Add(int GMThour_0_to_23, bool bReplaceDuplicate)
		{
			// Duplicates are matched by this text, so 7 matches a stored "7" but not "07". The
			// value is not range-checked against 0 to 23.
			string value = GMThour_0_to_23.ToString();
			XmlNode itemNode = this.SkipHoursNode.OwnerDocument.CreateElement("hour");
			itemNode.InnerText = value;

            XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");

			foreach (XmlNode node in nl) 
			{
				if (node.InnerText == value) 
				{
					if (bReplaceDuplicate) 
					{
						// The replacement goes before the old node, which is then removed, so the
						// hour keeps its place.
						this.SkipHoursNode.InsertBefore(itemNode, node);
						node.ParentNode.RemoveChild(node);
						return ;
					}
					else 
					{
						throw new Exception("Specified hour already exists.");							
					}
				}
			}
		
			this.SkipHoursNode.AppendChild(itemNode);				
		}

		public void Remove(int GMThour_0_to_23)
		{
			string value = GMThour_0_to_23.ToString();

            XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");
			
			// Removes only the first match and does nothing when none is found.
			foreach (XmlNode node in nl) 
			{
				if (node.InnerText == value) 
				{
					node.ParentNode.RemoveChild(node);
					return ;
				}
			}
		}

		public void RemoveAt(int index)
		{
            XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");
            
            this.SkipHoursNode.RemoveChild(nl[index]);
		}

		public int Count
		{
			get
			{
                XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");

				return nl.Count;
			}
		}

		public int this[int index]
		{
			get
			{
                XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");

				// int.Parse throws FormatException if the stored text is not a whole number.
				return int.Parse(nl[index].InnerText);
			}
			set
			{
                XmlNodeList nl = this.SkipHoursNode.SelectNodes("hour");
				
				nl[index].InnerText = value.ToString();
			}
		}
	}
}
