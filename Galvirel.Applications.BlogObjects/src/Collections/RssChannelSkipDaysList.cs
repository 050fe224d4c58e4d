/*
 * Edits the day children of a channel's skipDays element as a small list. The element is resolved
 * once in the constructor, and each member selects its day children again, so positions stay
 * current. Add can reject or replace a duplicate, matching by exact text.
 */
using System;
using System.Xml;
using rss = Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RssChannelSkipDaysList.
	/// </summary>
	public class RssChannelSkipDaysList
	{
		rss.RssChannel InnerOwnerChannel;
		XmlNode InnerNode;

		internal RssChannelSkipDaysList(rss.RssChannel channel)
		{
			this.InnerOwnerChannel = channel;
            this.InnerNode = XmlUtil.GetSubNode(channel.ChannelNode, "skipDays");
		}

		protected rss.RssChannel OwnerChannel
		{
			get
			{
				return this.InnerOwnerChannel;
			}
		}

        protected XmlNode SkipDaysNode
		{
			get
			{
                return this.InnerNode;
			}
		}

		public void Add(string weekday) 
		{
			this.Add(weekday, false);
		}
		
		public void Add(string weekday, bool bReplaceDuplicate)
		{
			// The new element is built before the search so that a replacement can take the
			// duplicate's place.
			XmlNode itemNode = this.SkipDaysNode.OwnerDocument.CreateElement("day");
			itemNode.InnerText = weekday;

            XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");

			foreach (XmlNode node in nl) 
			{
				if (node.InnerText == weekday) 
				{
					if (bReplaceDuplicate) 
					{
						// Inserting before the old node and then removing it keeps the day at the
						// same position.
						this.SkipDaysNode.InsertBefore(itemNode, node);
						node.ParentNode.RemoveChild(node);
						return ;
					}
					else 
					{
						throw new Exception("Specified day already exists.");							
					}
				}
			}
		
			this.SkipDaysNode.AppendChild(itemNode);				
		}

		public void Remove(string weekday)
		{
            XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");

			// Only the first matching day is removed, and no match leaves the list unchanged.
			foreach (XmlNode node in nl) 
			{
				if (node.InnerText == weekday) 
				{
					node.ParentNode.RemoveChild(node);
					return ;
				}
			}
		}

		public void RemoveAt(int index)
		{
            XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");
            
            this.SkipDaysNode.RemoveChild(nl[index]);
		}

		public int Count
		{
			get
			{
                XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");

				return nl.Count;
			}
		}

		/// <summary>
		/// A day stored as a name such as "Monday", as RSS writes it, reads as its DayOfWeek
		/// number; a stored number reads as itself.
		/// </summary>
		public int this[int index]
		{
			get
			{
                XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");

				return (int)Enum.Parse(typeof(DayOfWeek), nl[index].InnerText, true);
			}
			set
			{
                XmlNodeList nl = this.SkipDaysNode.SelectNodes("day");
				
				// Writes the number as decimal text, e.g. 3 becomes "3", so Add's exact-text
				// duplicate check will not treat it as equal to a stored name.
				nl[index].InnerText = value.ToString();
			}
		}
	}
}
