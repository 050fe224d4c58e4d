/*
 * Wraps the category child elements of an RSS node as a list of RssCategory objects, found by
 * position or by exact inner text. Every member queries the parent node again, so the list
 * reflects direct XML edits. The two Create overloads differ in how they treat a name that already
 * exists.
 */
using System;
using System.Xml;
using rss = Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RssCategoryList.
	/// </summary>
	public class RssCategoryList
	{
		private XmlNode InnerParentNode;

		public RssCategoryList(XmlNode parentNode)
		{
			this.InnerParentNode = parentNode;
		}

		protected internal XmlNode ParentNode
		{
			get
			{
				return this.InnerParentNode;
			}
		}

		public int Count
		{
			get
			{
				return this.ParentNode.SelectNodes("category").Count;
			}
		}

		public rss.RssCategory this[int index] 
		{
			get
			{
				return new rss.RssCategory(this.ParentNode.SelectNodes("category")[index]);
			}
		}

		public rss.RssCategory this[string catName] 
		{
			get
			{
				XmlNodeList nl = this.ParentNode.SelectNodes("category");

				foreach (XmlNode cat in nl) 
				{
					// Matching is exact and case-sensitive, and the first match wins.
					if (cat.InnerText == catName) 
					{
						return new rss.RssCategory(cat);
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Rejects a duplicate only when both name and domain match; the domain is checked and
		/// written to the new node.
		/// </summary>
		public rss.RssCategory Create(string catName, string catDomain)
		{
			// Only the first category with that name is compared. For example, with News in domain
			// a, Create("News", "b") is added while Create("News", "a") throws.
			if (this[catName] != null && this[catName].Domain == catDomain)
				throw new Exception("A category by that name exists.");

			XmlNode node = this.ParentNode.OwnerDocument.CreateElement("category");
			node.InnerText = catName;
			if (catDomain != null) ((XmlElement)node).SetAttribute("domain", catDomain);
            this.ParentNode.AppendChild(node);

			return new rss.RssCategory(node);
		}

		public rss.RssCategory Create(string catName)
		{
			// Rejects any existing name whatever its domain, and writes no domain attribute.
			if (this[catName] == null)
			{
				XmlNode node = this.ParentNode.OwnerDocument.CreateElement("category");
				node.InnerText = catName;
                this.ParentNode.AppendChild(node);

                return new rss.RssCategory(node);
			}
			else
			{
				throw new Exception("A category by that name exists.");
			}
		}

		public void RemoveAt(int index)
		{
            System.Xml.XmlNodeList nl = this.ParentNode.SelectNodes("category");
            this.ParentNode.RemoveChild(nl[index]);
		}
	}
}
