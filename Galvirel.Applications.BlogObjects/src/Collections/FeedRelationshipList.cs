/*
 * Exposes the space-separated rel attribute of one XML node as a list of
 * Atom03.Document.FeedRelationship values. Every read parses the attribute afresh through
 * Relationships, which turns each token's dots into double underscores and parses it as an enum
 * name, ignoring case. Add and Remove write the attribute back, lowercasing each name and turning
 * double underscores back into dots. The node is the only state kept, so direct edits to the
 * attribute show up at once.
 */
using System;
using System.Text;
using System.Xml;
using XmlUtil = Galvirel.XmlUtil;
using Galvirel.Applications.BlogObjects;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Provides wrapping object for a FeedRelationship List
	/// </summary>
	public class FeedRelationshipList
	{
		
		System.Xml.XmlNode _feedNode;
		
		public FeedRelationshipList(System.Xml.XmlNode linkNode)
		{
			_feedNode = linkNode;
		}

		public Atom03.Document.FeedRelationship this[int index]
		{
			get
			{
				return this.Relationships[index];
			}
		}

		public bool HasRelationship(Atom03.Document.FeedRelationship rel)
		{
			foreach ( Atom03.Document.FeedRelationship fr in this.Relationships ) 
			{
				if (rel == fr)
					return true;
			}
			return false;
		}
		
		public Atom03.Document.FeedRelationship[] Relationships
		{
			get
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(this.ToString());
				// A token such as a.b becomes a__b because an enum name cannot hold a dot; a token
				// that matches no member makes Enum.Parse throw ArgumentException.
				sb.Replace(".", "__");

				// An empty or missing attribute gives no tokens, so an empty list has no items.
				string[] rels = sb.ToString().Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);

				System.Collections.ArrayList relList = new System.Collections.ArrayList();
				foreach (string s in rels) 
				{
					relList.Add(Enum.Parse(typeof(Atom03.Document.FeedRelationship), s, true));
				}

				return (Atom03.Document.FeedRelationship[])relList.ToArray(typeof(Atom03.Document.FeedRelationship));
			}
		}

		private void Remove(Atom03.Document.FeedRelationship rel)
		{
			System.Text.StringBuilder strAttr = new System.Text.StringBuilder();
			bool isFirst = false;

			foreach ( Atom03.Document.FeedRelationship fr in this.Relationships ) 
			{
				if (fr != rel)
				{
					StringBuilder strValue = new StringBuilder( fr.ToString().ToLower() ).Replace("__", ".");

					if (isFirst)
						strAttr.Append(" ");

					strAttr.Append(strValue);

					isFirst = true; //Second and Subsequent items get appended with a space
				}
			}

			//Append it to the feed
			XmlUtil.SetXmlAttribute(this._feedNode, "rel", strAttr.ToString());
		}

		public void Add(Atom03.Document.FeedRelationship rel)
		{
			foreach ( Atom03.Document.FeedRelationship rel2 in this.Relationships ) 
			{
				if (rel2 == rel)
					return;
			}
			
			string current = this.ToString();
			// When the attribute is null or empty no separator is added, so adding to an empty
			// list writes just the one name with no leading space.
			string prefix = string.IsNullOrEmpty(current) ? current : current + " ";
			XmlUtil.SetXmlAttribute(this._feedNode, "rel", prefix + new StringBuilder( rel.ToString().ToLower() ).Replace("__", ".").ToString() );
		}

		public override string ToString()
		{
			return XmlUtil.GetXmlAttribute(this._feedNode, "rel");
		}

		public int Count
		{
			get
			{
				return this.Relationships.Length;
			}
		}
	}
}
