using System;
using System.Xml;
using Galvirel.Applications.BlogObjects.Collections;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	/// <summary>
	/// An article's record of one drop it is posted through: the "ap" element under the article's
	/// head, whose dropId attribute names the drop and whose other attributes are its settings
	/// (url, publishDate, remote ids...). Two references are equal when they wrap the same node.
	/// </summary>
	public class ArticleDropReference
	{
		private Article article;
		private XmlNode apNode;
		private SettingsList settings = null;

		public ArticleDropReference(Article article, XmlNode ap)
		{
			this.article = article;
			this.apNode = ap;
		}

		public string Id
		{
			get {return XmlUtil.GetXmlAttribute(apNode, "dropId");}
		}

		public Drop ReferencedDrop
		{
			get {return article.OwnerBlog.Drops[Id];}
		}

		public SettingsList Settings
		{
			get
			{
				if (settings == null)
					settings = new SettingsList(apNode.Attributes, apNode.OwnerDocument);
				return settings;
			}
		}

		public XmlNode APNode
		{
			get {return apNode;}
		}

		public override bool Equals(object obj)
		{
			ArticleDropReference other = obj as ArticleDropReference;
			return other != null && other.apNode == apNode;
		}

		public override int GetHashCode()
		{
			return apNode == null ? 0 : apNode.GetHashCode();
		}

		public static bool operator ==(ArticleDropReference a, ArticleDropReference b)
		{
			return object.ReferenceEquals(a, null) ? object.ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(ArticleDropReference a, ArticleDropReference b)
		{
			return !(a == b);
		}
	}
}
