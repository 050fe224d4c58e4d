/*
 * Presents the article child elements of a blog's articles node as an indexed collection of
 * Article objects. Lookups by id go through GetArticleObject, which keeps one Article per id in
 * the LoadedArticles cache. It also subscribes to each article's SettingChanged event so the cache
 * is rekeyed when the id changes. Lookups by position build a new Article each time and bypass the
 * cache. Remove and RemoveAt pass the work to the owning Blog, while RemoveCachedArticle drops a
 * cached instance by id. Count and positions are always read from the XML, so they follow changes
 * to the node.
 */
using System;
using System.Xml;
using System.Collections;
using Galvirel.Applications.BlogObjects;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for MappedArticleCollection.
	/// </summary>
	public class MappedArticleCollection
	{
		XmlNode ArticlesNode;
		Blog RefBlog;
		/// <summary>
		/// Maps an id attribute value to the single Article that GetArticleObject built for it.
		/// </summary>
		Hashtable LoadedArticles = new Hashtable();

		public MappedArticleCollection(Blog blog)
		{
			this.ArticlesNode = blog.ArticlesNode;
			this.RefBlog = blog;
		}

		~MappedArticleCollection()
		{
			this.Unload();
		}

		/// <summary>
		/// Clears the cache and drops every reference, after which the indexers, Count and lookups
		/// have no node to query.
		/// </summary>
		internal void Unload()
		{
			if (this.LoadedArticles != null)
				this.LoadedArticles.Clear();
			
			this.LoadedArticles = null;
			this.RefBlog = null;
			this.ArticlesNode = null;
		}

		#region IList Members

		public Article this[int index]
		{
			get
			{
				XmlNodeList nl = this.ArticlesNode.SelectNodes("article");

				// An articles node with no article children yields null. Otherwise a new, uncached
				// Article wraps the node at that position.
				if (nl != null && nl.Count>0) {
					return new Article(this.RefBlog, nl[index]);
				}
				return null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		
		/// <summary>
		/// Returns the Article object matching the request
		/// </summary>
		public Article this[string id]
		{
			get
			{
				System.Xml.XmlNode node = this.FindArticleNode(id);
				if (node != null)
					return this.GetArticleObject(node);
				return null;
			}
		}

		/// <summary>
		/// Gets the article that is supplied, bypassing LocalArticles creation
		/// </summary>
		public Article GetArticleObject(string id)
		{
			XmlNode node = this.FindArticleNode(id);
			if (node != null)
				return this.GetArticleObject(node);

			// Unlike the string indexer, which returns null, a missing id here throws.
			throw new Exception("Article ID not found");
		}

		private XmlNode FindArticleNode(string id)
		{
			foreach (XmlNode node in this.ArticlesNode.SelectNodes("article"))
			{
				XmlAttribute attr = node.Attributes == null ? null : node.Attributes["id"];
				if (attr != null && attr.Value == id)
					return node;
			}
			return null;
		}

		public Article GetArticleObject(XmlNode art) {
			// The id attribute is the cache key, so a second call for the same id returns the same
			// instance. The first call hooks WatchIdChanges so that later id edits keep the key
			// current.
			if (LoadedArticles[XmlUtil.GetXmlAttribute(art, "id")] != null) {
				 return (Article)LoadedArticles[XmlUtil.GetXmlAttribute(art, "id")];
			}
			else {
				Article artOut = new Article(this.RefBlog, art);
				artOut.SettingChanged += new StringModifiedEventHandler(this.WatchIdChanges);

				LoadedArticles.Add(XmlUtil.GetXmlAttribute(art, "id"), artOut);

				return artOut;
			}
		}

		public int Count
		{
			get
			{
				return  this.ArticlesNode.SelectNodes("article").Count;
			}
		}
		
		private void WatchIdChanges(object sender, StringModifiedEventArgs e)
		{
			// Moves the cached article from its old key to its new one, e.g. from a1 to a2.
			// Hashtable.Add throws if the new id is already cached.
			if (e.Name == "id" && LoadedArticles[e.OldValue] != null) {
				Article artOut = (Article)LoadedArticles[e.OldValue];
				LoadedArticles.Remove(e.OldValue);
				LoadedArticles.Add(e.NewValue, artOut);
			}
		}
		#endregion

		#region ICollection Members

		public void CopyTo(Array array, int index)
		{
			Article[] components = new Article[Count];
			for (int i = 0; i < Count; i++)
			{
				components[i] = (Article)this[i];
			}
			components.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get
			{
				return true;
			}
		}

		public object SyncRoot
		{
			get
			{
				return this.RefBlog;
			}
		}
		#endregion

		#region IList Members

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
	
		public int Add(object value)
		{

			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains(object value)
		{
			// Only values whose runtime type is exactly string or Article are matched, and any
			// other type returns false. Articles are compared with == against fresh objects from
			// the position indexer.
			if (value.GetType() == typeof(string))
			{
				string s = (string)value;

				for (int i=0; i < this.Count; i++) {
					if (this[i].Id == s)
						return true;
				}
			}
			else if (value.GetType() == typeof(Article))
			{
				Article s = (Article)value;

				for (int i=0; i < this.Count; i++) {
					if (this[i] == s)
						return true;
				}
			}
			return false;

		}

		public int IndexOf(object value)
		{
			if (value.GetType() == typeof(string))
			{
				string s = (string)value;

				for (int i=0; i < this.Count; i++) {
					if (this[i].Id == s)
						return i;
				}
			}
			else if (value.GetType() == typeof(Article))
			{
				Article s = (Article)value;

				for (int i=0; i < this.Count; i++) {
					if (this[i] == s)
						return i;
				}
			}
			return -1;
		}

		public void Insert(int index, object value)
		{
			throw new NotSupportedException();
		}

		public void Remove(object value)
		{
			
			// Dispatch is by the runtime type's simple name, so a type with any other name,
			// including a subclass of Article, is ignored.
			switch (value.GetType().Name) 
			{
				case "String":
					this.RefBlog.RemoveArticle((string)value);
					break;

				case "Article":
					this.RefBlog.RemoveArticle((Article)value);
					break;

				default:
					return;
			}

		}

		/// <summary>
		/// This method removes the specified Article object from the internal cache.
		/// This is exposed to make sure that any processing occuring on the internal
		/// XmlNode is not skipped.
		/// </summary>
		public void RemoveCachedArticle(Article art)
		{
			if (LoadedArticles[art.Id] != null) 
			{
				this.LoadedArticles.Remove(art.Id);
			}
		}

		public void RemoveAt(int index)
		{
			
			this.RefBlog.RemoveArticle(this[index]);
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new ArticleEnumerator(this);
		}
		#endregion

		public Article[] ToArray() 
		{
			ArrayList inner = new ArrayList();
			for (int i = 0; i < this.Count; i++)
			{
				inner.Add(this[i]);
			}
			return (Article[])inner.ToArray(typeof(Article));
		}

		public Article[] ToTruncatedArray(int max)
		{
			ArrayList inner = new ArrayList();
			for (int i = 0; i < this.Count; i++)
			{
				inner.Add(this[i]);
				// The limit is checked after each add, so a max of zero or less still returns the
				// first article when any exists.
				if (inner.Count >= max)
					break;
			}
			return (Article[])inner.ToArray(typeof(Article));
		}

		#region Nested Type: ArticleEnumerator

		internal class ArticleEnumerator : IEnumerator
		{
			int index=-1;
			MappedArticleCollection OwnerList;

			public ArticleEnumerator(MappedArticleCollection callingList)
			{
				this.OwnerList = callingList;
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
					// Count is read on every call, so the range check follows articles added or
					// removed during enumeration.
					if (index == -1 || index >= this.OwnerList.Count)
					{
						throw new InvalidOperationException();
					}
					return this.OwnerList[index];
				}
			}

			public bool MoveNext()
			{
				this.index ++;
				if (index >= this.OwnerList.Count)
				{
					return false;
				}
				return true;
			}

			public void Reset()
			{
				this.index = -1;
			}

			#endregion
		}
		#endregion

	}
}
