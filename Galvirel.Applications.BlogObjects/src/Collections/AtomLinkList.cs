/*
 * Exposes the link child elements of one XML node as an IList of AtomLink wrappers, using that
 * node as the only store. Counting, reading and locating all select the link children of OwnerNode
 * again on each call, so the list always reflects the live XML and positions shift as soon as
 * links are added or removed. Nodes from a foreign document are deep-imported before they are
 * appended or inserted. The nested enumerator steps by position and re-reads the list through the
 * indexer at each step.
 */
using System;
using System.Xml;
using System.Collections;

using Galvirel.Applications.BlogObjects.Atom03.Document;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class AtomLinkList : IList,IEnumerable
	{
        /// <summary>
        /// Parent element whose direct link children are the items; it must belong to a document,
        /// since Create and the import paths use its OwnerDocument.
        /// </summary>
        protected internal XmlNode OwnerNode = null;

        public AtomLinkList(XmlNode ownerNode)
        {
            this.OwnerNode = ownerNode;
        }

        public int Count
        {
            get
            {
                return this.OwnerNode.SelectNodes("link").Count;
            }
        }

        public AtomLink this[int index]
        {
            get { return this.GetItem(index); }
            set { this.SetItem(index, value); }
        }

        /// <summary>
        /// Makes an empty link element in the owner's document and appends it, so the returned link
        /// is already the last item.
        /// </summary>
        public AtomLink Create()
        {
            XmlNode link = this.OwnerNode.OwnerDocument.CreateElement("link");
            this.OwnerNode.AppendChild(link);
            return new AtomLink(link);
        }

        public int Add(AtomLink attachment)
        {
            XmlNode appendedNode = attachment.LinkNode;
            // Links from another document are deep-copied in by ImportNode; the caller's AtomLink
            // keeps pointing at its original node, not at the appended copy.
            if (attachment.LinkNode.OwnerDocument != this.OwnerNode.OwnerDocument)
                appendedNode = this.OwnerNode.OwnerDocument.ImportNode(attachment.LinkNode, true);

            // A link node already in this document is moved here rather than duplicated. Its
            // position comes from a reference match over a fresh selection, so adding to a list of
            // three links returns 3.
            appendedNode = this.OwnerNode.AppendChild(appendedNode);
            XmlNodeList nList = this.OwnerNode.SelectNodes("link");
            for (int i = 0; i < nList.Count; i++)
            {
                if (appendedNode == nList[i])
                    return i;
            }
            // Only reached if the appended node is not selected as a link child, for example an
            // element with a different name.
            throw new Exception("An internal error occurred: Index not found.");
        }
        
		/// <summary>
		/// The index counts link children only, ignoring any other children of OwnerNode.
		/// </summary>
		public void RemoveAt(int index)
		{
			XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
			this.OwnerNode.RemoveChild(subNodes[index]);
		}

        /// <summary>
        /// Returns a new AtomLink wrapper over the index-th link each time; past the end the node
        /// list supplies null.
        /// </summary>
        private AtomLink GetItem(int index)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
            return new AtomLink(subNodes[index]);
        }

        /// <summary>
        /// Positional replacement is not offered; both the typed and the IList indexer setters
        /// throw NotSupportedException here.
        /// </summary>
        private void SetItem(int index, AtomLink item)
        {
            throw new NotSupportedException();
        }

        #region IList Members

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
                return this.GetItem(index);
            }
            set
            {
                AtomLink atomLink = (AtomLink) value;
                this.SetItem(index, atomLink);
            }
        }

        public void Insert(int index, Object value)
        {
            AtomLink atomLink = (AtomLink) value;
            XmlNode appendedNode = atomLink.LinkNode;
            if (this.OwnerNode.OwnerDocument != appendedNode.OwnerDocument)
                appendedNode = this.OwnerNode.OwnerDocument.ImportNode(appendedNode, true);

            XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
            // With index equal to Count the reference node is null and InsertBefore appends; for
            // one existing link, Insert(1, x) places x after it.
            this.OwnerNode.InsertBefore(appendedNode, (subNodes[index]));
        }

        /// <summary>
        /// Works on node identity; RemoveChild throws if the link's node is not a child of
        /// OwnerNode.
        /// </summary>
        public void Remove(object value)
        {
            AtomLink atomLink = (AtomLink) value;
            this.OwnerNode.RemoveChild(atomLink.LinkNode);
        }

        /// <summary>
        /// True only when the wrapper's node is the very same object as one of the link children,
        /// not merely equal in content.
        /// </summary>
        public bool Contains(object value)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
            AtomLink atomLink = (AtomLink) value;

            for (int i = 0; i < subNodes.Count; i++)
            {
                if (atomLink.LinkNode == subNodes[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removing from the end backwards keeps the earlier positions in the selected list valid
        /// until they are reached.
        /// </summary>
        public void Clear()
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
            for (int i = subNodes.Count - 1; i >= 0; i--)
                this.OwnerNode.RemoveChild(subNodes[i]);
        }

        /// <summary>
        /// Returns the position of the identical node; a link that is not present throws
        /// ArgumentException.
        /// </summary>
        public int IndexOf(object value)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("link");
            AtomLink atomLink = (AtomLink) value;
            for (int i = 0; i < subNodes.Count; i++)
            {
                if (atomLink.LinkNode == subNodes[i])
                    return i;
            }

            throw new ArgumentException();
        }

        public int Add(object value)
        {
            AtomLink atomLink = (AtomLink) value;
            return this.Add(atomLink);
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

        /// <summary>
        /// Item i goes to slot index + i, each fetched afresh; two links copied at index 5 fill
        /// slots 5 and 6.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < this.Count; i++)
                array.SetValue(this[i], i + index);
        }

        /// <summary>
        /// The shared owner element is handed out as the lock object, so lists over the same node
        /// share it.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this.OwnerNode;
            }
        }

        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return new AtomLinkEnumerator(this);
        }

        public AtomLink[] ToArray()
        {
            ArrayList newArray = new ArrayList();
            for (int i = 0; i < this.Count; i++)
                newArray.Add(this[i]);
            return (AtomLink[]) newArray.ToArray(typeof(AtomLink));
        }

        /// <summary>
        /// Stores only a position and fetches the current item from the list each time, so edits
        /// made while walking affect the remaining steps.
        /// </summary>
        public class AtomLinkEnumerator : IEnumerator
        {
            private int index = (-1);
            private AtomLinkList OwnerList = null;

            public AtomLinkEnumerator(AtomLinkList callingList)
            {
                OwnerList = callingList;
            }

            public Object Current
            {
                get
                {
                    // Throws before the first MoveNext (index -1) and once the walk has passed the
                    // last link.
                    if (index == (-1) || index >= OwnerList.Count)
                        throw new InvalidOperationException();

                    return OwnerList[index];
                }
            }

            public bool MoveNext()
            {
                // The end test uses the live Count, so links appended mid-walk are still visited.
                index++;
                if (index >= OwnerList.Count)
                    return false;
                else
                    return true;
            }

            public void Reset()
            {
                index = (-1);
            }
        }
        #endregion
    }
}
