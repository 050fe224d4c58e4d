/*
 * Holds two kinds of article lists. ArticleCollection is a typed CollectionBase wrapper over
 * Article objects with a casting enumerator. ArticleDropReferenceList stores no items of its own:
 * every read, count and change works directly on the "ap" child elements of an article's XML head
 * node, each carrying a dropId attribute. Each lookup wraps the matching node in a new
 * ArticleDropReference. Removals raise ReferenceRemoved with the referenced drop and the owning
 * article.
 */
using System;
using System.Collections;
using System.Xml;
using Galvirel.Applications.BlogObjects.Publishing;
namespace Galvirel.Applications.BlogObjects.Collections {
	[Serializable()]
	public class ArticleCollection : CollectionBase {
		public ArticleCollection() {

		}
		public ArticleCollection(ArticleCollection value) {
			this.AddRange(value);
		}
		public ArticleCollection(Article[] value) {
			this.AddRange(value);
		}
		/// <summary>
		/// Adds each element of the mapped collection straight to the inner list rather than
		/// through Add, so whatever the indexer returns is stored as it is.
		/// </summary>
		public ArticleCollection(MappedArticleCollection value) {
			for (int i = 0; i < value.Count; i++) {
				this.List.Add(value[i]);
			}
		}
		public Article this[int index] {
			get { return ((Article)(List[index])); }
			set { List[index] = value; }
		}

		public int Add(Article value) {
			return (List.Add(value));
		}
		public void AddRange(Article[] value) {
			for (int i = 0; i < value.Length; i++) {
				Add(value[i]);
			}
		}
		public void AddRange(ArticleCollection value) {
			for (int i = 0; i < value.Count; i++) {
				Add(value[i]);
			}
		}


		
		public bool Contains(Article value) {
			return (List.Contains(value));
		}
		public void CopyTo(Article[] array, int index) {
			((ICollection)(List)).CopyTo(array, index);
		}
		public int IndexOf(Article value) {
			return (List.IndexOf(value));
		}
		public void Insert(int index, Article value) {
			List.Insert(index, value);
		}
	
		public ArticleEnumerator GetEnumerator() {
			return new ArticleEnumerator(this);
		}
		public void Remove(Article value) {
			List.Remove(value);
		}
		/// <summary>
		/// Copies the items into an ArrayList and converts that to a typed array; an empty
		/// collection gives a zero-length array.
		/// </summary>
		public new Article[] ToArray() {
			ArrayList a = new ArrayList();
			for (int i = 0; i < ((ICollection)(List)).Count; i++) {
				a.Add(List[i]);
			}
			return ((Article[])(a.ToArray(typeof(Article))));
		}

		public class ArticleEnumerator : IEnumerator {
			private IEnumerator baseEnumerator;
			private IEnumerable temp;
			public ArticleEnumerator(ArticleCollection mappings) {
				this.temp = (IEnumerable)(mappings);
				this.baseEnumerator = temp.GetEnumerator();
			}
			public Article Current {
				get { return ((Article)(baseEnumerator.Current)); }
			}
			object IEnumerator.Current {
				get { return baseEnumerator.Current; }
			}
			public bool MoveNext() {
				return baseEnumerator.MoveNext();
			}
			bool IEnumerator.MoveNext() {
				return baseEnumerator.MoveNext();
			}
			public void Reset() {
				baseEnumerator.Reset();
			}
			void IEnumerator.Reset() {
				baseEnumerator.Reset();
			}
		}
	}
	/// <summary>
	/// Acts as a live view over the ap elements under HeadNode. Nothing is cached, so changes made
	/// to the XML elsewhere show up here at once.
	/// </summary>
	public class ArticleDropReferenceList {
		public delegate void ArticleDropReferenceRemovedEventHandler(object sender, ArticleDropReferenceRemovedEventArgs args);
		public event ArticleDropReferenceRemovedEventHandler ReferenceRemoved;
		public class ArticleDropReferenceRemovedEventArgs : EventArgs {
			public Drop ReferencedDrop;
			public Article Article;
			public ArticleDropReferenceRemovedEventArgs(Drop drop, Article article) {
				this.ReferencedDrop = drop;
				this.Article = article;
			}
		}
		private XmlNode HeadNode;
		private Article Article;
		public ArticleDropReferenceList(Article ba, XmlNode articleHeadNode) {
			HeadNode = articleHeadNode;
			this.Article = ba;
		}
		public ArticleDropReference Create(Drop drop) {
			return Create(drop.Id);
		}
		public ArticleDropReference Create(string dropId) {
			// Rejects blank ids and ids already present, so this method never creates a second ap
			// element for the same dropId. The new element has only the dropId attribute and is
			// appended last. It is then read back through the string indexer, which returns a
			// fresh wrapper.
			if (dropId.Trim() == "") { throw new ArgumentException("Param cannot be empty.", "dropId"); }
			if (this[dropId] != null) throw new Exception("A drop by that dropId already exists.");
			XmlNode ap = HeadNode.OwnerDocument.CreateElement("ap");
			XmlAttribute aDropId = ap.OwnerDocument.CreateAttribute("dropId");
			aDropId.Value = dropId;
			ap.Attributes.Append(aDropId);
			HeadNode.AppendChild(ap);
			return this[dropId];
		}

		public ArticleDropReference Add(string dropId) {
			if (this[dropId] != null) throw new Exception("Item already exists");
			return this.Create(dropId);
		}
		public ArticleDropReference Add(Drop drop) {
			if (this[drop.Id] != null) throw new Exception("Item already exists");
			return this.Create(drop);
		}
		/// <summary>
		/// Appends the node the reference already holds instead of building a new one.
		/// XmlNode.AppendChild throws if that node belongs to another document, and moves it if it
		/// already has a parent.
		/// </summary>
		public ArticleDropReference Add(ArticleDropReference dropRef) {
			if (this[dropRef.Id] != null) throw new Exception("Item already exists");
			this.HeadNode.AppendChild(dropRef.APNode);
			return this[dropRef.Id];
		}
		/// <summary>
		/// An existing entry is removed, which raises ReferenceRemoved, and is replaced by a new
		/// bare ap element at the end of the list. A new id just gets a bare element and no event
		/// is raised.
		/// </summary>
		public void AddOrUpdate(Drop drop) {
			if (this[drop.Id] != null) { // Item already exits... Update it
				Remove(drop.Id);
				Add(drop);
			}
			else {
				Create(drop);
			}
		}

		public void Remove(Drop drop) {
			for (int i = 0; i < this.Count; i++) {
				if (this[i].ReferencedDrop == drop) {
					this.RemoveAt(i);
					return;
				}
			}
		}
		public void Remove(string dropId) {
			if (this[dropId] != null) {
				Drop refDrop = this[dropId].ReferencedDrop;
				XmlNode aP = this.HeadNode.SelectSingleNode("ap[@dropId=\"" + dropId + "\"]");
				HeadNode.RemoveChild(aP);
				if (ReferenceRemoved != null)
					ReferenceRemoved(this, new ArticleDropReferenceRemovedEventArgs(refDrop, this.Article));
			}
			else { throw new ArgumentException("Specified item does not exist."); }
		}
		public void Remove(ArticleDropReference apr) {
			for (int i = 0; i < this.Count; i++) {
				if (this[i] == apr) { this.RemoveAt(i); return; }
			}
			throw new ArgumentException("Specified item does not exist.");
		}
		public void RemoveAt(int index) {
			// Index i means the i-th ap child in document order, the same order the int indexer
			// reads.
			XmlNodeList aPs = this.HeadNode.SelectNodes("ap");
			if (aPs.Count < index) { throw new IndexOutOfRangeException(); }
			Drop refDrop = this[index].ReferencedDrop;
			XmlNode aP = aPs[index];
			HeadNode.RemoveChild(aP);
			if (ReferenceRemoved != null)
				ReferenceRemoved(this, new ArticleDropReferenceRemovedEventArgs(refDrop, this.Article));
		}

		public ArticleDropReference this[int i] {
			get {
				XmlNode aP = this.HeadNode.SelectNodes("ap")[i];
				ArticleDropReference apr = new ArticleDropReference(this.Article, aP);
				return apr;
			}
			// The replacement is moved to the end of the list. For example, setting index 0 of
			// three entries leaves the new item at index 2.
			set {
				XmlNode aP = this.HeadNode.SelectNodes("ap")[i];
				HeadNode.RemoveChild(aP);
				HeadNode.AppendChild(value.APNode);
			}
		}
		public ArticleDropReference this[Drop drop] {
			get { return this[drop.Id]; }
			set { this[drop.Id] = value; }
		}
		public ArticleDropReference this[string dropId] {
			get {
				XmlNode aP = this.HeadNode.SelectSingleNode("ap[@dropId=\"" + dropId + "\"]");
				if (aP == null) return null;
				ArticleDropReference apr = new ArticleDropReference(this.Article, aP);
				return apr;
			}
			set {
				XmlNode aP = this.HeadNode.SelectSingleNode("ap[@dropId=\"" + dropId + "\"]");
				if (aP == null) throw new ArgumentException("Item does not exist.");
				HeadNode.RemoveChild(aP);
				HeadNode.AppendChild(value.APNode);
			}
		}

		/// <summary>
		/// Counted with a fresh XPath query on each call, so loops that test Count query the XML
		/// again on every pass.
		/// </summary>
		public int Count {
			get { return HeadNode.SelectNodes("ap").Count; }
		}
		public void CopyTo(Array array, int index) {
			ArticleDropReference[] arr = new ArticleDropReference[Count];
			for (int i = 0; i < Count; i++) {
				arr[i] = this[i];
			}
			arr.CopyTo(array, index);
		}
		public bool IsSynchronized {
			get { return true; }
		}
		public bool Contains(object value) {
			// Matches on the exact runtime type, so only string, ArticleDropReference and Drop
			// instances are compared by id; any other value returns false.
			if (value.GetType() == typeof(string)) {
				string val = (String)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val) return true;
				}
			}
			else if (value.GetType() == typeof(ArticleDropReference)) {
				ArticleDropReference val = (ArticleDropReference)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val.Id) return true;
				}
			}
			else if (value.GetType() == typeof(Drop)) {
				Drop val = (Drop)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val.Id) return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Uses the same id matching as Contains and returns the position in document order, or -1
		/// when nothing matches or the type is not one of the three.
		/// </summary>
		public int IndexOf(object value) {
			if (value.GetType() == typeof(string)) {
				string val = (String)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val) return i;
				}
			}
			else if (value.GetType() == typeof(ArticleDropReference)) {
				ArticleDropReference val = (ArticleDropReference)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val.Id) return i;
				}
			}
			else if (value.GetType() == typeof(Drop)) {
				Drop val = (Drop)value;
				for (int i = 0; i < Count; i++) {
					if (this[i].Id == val.Id) return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Removes from the last index down, so each index still exists after the removals above
		/// it. Each removal raises ReferenceRemoved once.
		/// </summary>
		public void Clear() {
			for (int i = (Count - 1); i >= 0; i--) {
				RemoveAt(i);
			}
		}
	}
}
