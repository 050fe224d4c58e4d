/*
 * Presents the attachment child elements of an article's node as a mutable IList of
 * RemoteAttachment wrappers. Nothing is cached: every member runs SelectNodes on the article node
 * again and builds a new wrapper for each read, so positions always match the current XML. Add and
 * Insert import nodes from another document before placing them, and Remove and Clear detach
 * nodes. Replacing an item by index is not supported.
 */
using System;
using System.Xml;
using System.Collections;

namespace Galvirel.Applications.BlogObjects.Collections
{
	/// <summary>
	/// Summary description for RemoteAttachmentList.
	/// </summary>
	public class RemoteAttachmentList : IList
	{
		Article InnerOwnerArticle;

		public RemoteAttachmentList(Article art)
		{
			this.InnerOwnerArticle = art;
		}

		protected internal Article OwnerArticle
		{
			get
			{
				return this.InnerOwnerArticle;
			}
		}

		protected internal XmlNode ArticleNode
		{
			get 
			{
				// Read through the owner on each call, so the list follows whatever node the
				// article returns.
				return this.OwnerArticle.ArticleNode;
			}
		}

		#region IList Members

		public int Count
		{
			get
			{
				return this.ArticleNode.SelectNodes("attachment").Count;
			}
		}

		public RemoteAttachment this[int index]
		{
			get
			{
				return GetItem(index);
			}
			set
			{
				this.SetItem(index, value);
			}
		}

		public RemoteAttachment Create() 
		{
			// The new element is empty and is appended as the last child, which makes it the last
			// attachment.
			XmlNode node = this.ArticleNode.OwnerDocument.CreateElement("attachment");
			this.ArticleNode.AppendChild(node);

			return new RemoteAttachment(this.OwnerArticle, node);
		}

		public int Add(RemoteAttachment attachment) 
		{
			XmlNode node = attachment.AttachmentNode;

			// A node from another document cannot be appended directly, so a deep copy is imported
			// and placed instead.
			if (attachment.AttachmentNode.OwnerDocument != this.ArticleNode.OwnerDocument)
			{
				node = this.ArticleNode.OwnerDocument.ImportNode(attachment.AttachmentNode, true);
			}

			// AppendChild makes the node the article's last child, so the search below normally
			// returns Count - 1. A node from the same document that already sits elsewhere is
			// moved here.
			node = this.ArticleNode.AppendChild(node);
			
			XmlNodeList nl = this.ArticleNode.SelectNodes("attachment");
			for (int i=0; i < nl.Count; i++) 
			{
				if (node == nl[i])
					return i;
			}

			throw new Exception("An internal error occurred: Index not found.");
		}
	
		public void RemoveAt(int index)
		{
			XmlNodeList nl = this.ArticleNode.SelectNodes("attachment");
			this.ArticleNode.RemoveChild(nl[index]);
		}
		
		private RemoteAttachment GetItem(int index)
		{
			XmlNodeList nl = this.ArticleNode.SelectNodes("attachment");
			return new RemoteAttachment(this.OwnerArticle, nl[index]);
		}

		private void SetItem(int index, RemoteAttachment item)
		{
			// Both the typed indexer and the IList indexer route here, so assigning by index
			// always throws.
			throw new NotSupportedException();
		}
		#endregion

		#region ICollection Members

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		object IList.this[int index]
		{
			get
			{
				return GetItem(index);
			}
			set
			{
				this.SetItem(index, (RemoteAttachment)value);
			}
		}

		public void Insert(int index, object value)
		{
			RemoteAttachment att = (RemoteAttachment)value;
			XmlNode node = att.AttachmentNode;

			if (this.ArticleNode.OwnerDocument != node.OwnerDocument)
			{
				node = this.ArticleNode.OwnerDocument.ImportNode(node, true);
			}

			// An index equal to Count selects no node, and InsertBefore with a null reference node
			// appends at the end.
			this.ArticleNode.InsertBefore(node, this.ArticleNode.SelectNodes("attachment")[index]);
		}

		public void Remove(object value)
		{
			this.ArticleNode.RemoveChild(((RemoteAttachment)value).AttachmentNode);
		}
		
		public bool Contains(object value)
		{
			for (int i=0;i < this.ArticleNode.SelectNodes("attachment").Count;i++) 
			{
				if (((RemoteAttachment)value).AttachmentNode == this.ArticleNode.SelectNodes("attachment")[i])
					return true;
			}
			return false;
		}
	
		public void Clear()
		{
			XmlNodeList nl = this.ArticleNode.SelectNodes("attachment");
			// Removes attachments from the last index down to the first and leaves the article's
			// other children in place.
			for (int i=nl.Count-1; i>=0; i--) 
			{
				this.ArticleNode.RemoveChild(nl[i]);
			}
		}

		public int IndexOf(object value)
		{
			XmlNodeList nl = this.ArticleNode.SelectNodes("attachment");
			for (int i=0; i < nl.Count; i++) 
			{
				if (((RemoteAttachment)value).AttachmentNode == nl[i])
					return i;
			}
			// A value whose node is not an attachment of this article throws ArgumentException, so
			// -1 is never returned.
			throw new ArgumentException();
		}

		public int Add(object value)
		{
			return this.Add((RemoteAttachment)value);
		}
		#endregion

		#region ICollection Members

		public bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return true;
			}
		}

		public void CopyTo(Array array, int index)
		{
			for (int i = 0; i < this.Count; i++) 
			{
				// Each wrapper goes to position i + index, so the target needs Count free slots
				// starting at index.
				array.SetValue(this[i], i + index);				
			}
		}

		public object SyncRoot
		{
			get
			{
				return this.ArticleNode;
			}
		}
		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return new RemoteAttachmentEnumerator(this);
		}
		#endregion

		public RemoteAttachment[] ToArray() 
		{
			ArrayList inner = new ArrayList();
			for (int i = 0; i < this.Count; i++)
				inner.Add(this[i]);

			return (RemoteAttachment[])inner.ToArray(typeof(RemoteAttachment));
		}

		#region Nested Type: RemoteAttachmentEnumerator

		public class RemoteAttachmentEnumerator : IEnumerator
		{
			int index=-1;
			RemoteAttachmentList OwnerList;

			public RemoteAttachmentEnumerator(RemoteAttachmentList callingList)
			{
				this.OwnerList = callingList;
			}

			#region IEnumerator Members

			public object Current
			{
				get
				{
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
