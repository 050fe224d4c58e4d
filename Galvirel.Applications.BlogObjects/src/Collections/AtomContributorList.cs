/*
 * Exposes the contributor child elements of one XML node as an IList of AtomPerson wrappers, and
 * keeps no storage of its own beyond that node. Every count, read and position is worked out again
 * by selecting the contributor children of OwnerNode, so changes made to the XML elsewhere show up
 * at once. A wrapper handed out earlier stays tied to its element, not to an index. Adding and
 * inserting bring nodes from another document in by deep import first, and the nested enumerator
 * steps through positions against the live Count.
 */
using System;
using System.Xml;
using System.Collections;

using Galvirel.Applications.BlogObjects.Atom03.Document;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class AtomContributorList : IList
	{
        /// <summary>
        /// The element whose direct contributor children form the list; every member reads it, so
        /// it must be set and belong to a document before any call.
        /// </summary>
        protected internal XmlNode OwnerNode = null;

        public AtomContributorList(XmlNode ownerNode)
        {
            this.OwnerNode = ownerNode;
        }

        public int Count
        {
            get
            {
                return this.OwnerNode.SelectNodes("contributor").Count;
            }
        }

        public AtomPerson this[int index]
        {
            get { return this.GetItem(index); }
            set { this.SetItem(index, value); }
        }

        /// <summary>
        /// Builds an empty contributor element in the owner's document and appends it as the last
        /// child, so the returned person is already the list's last item.
        /// </summary>
        public AtomPerson Create()
        {
            XmlNode link = this.OwnerNode.OwnerDocument.CreateElement("contributor");
            this.OwnerNode.AppendChild(link);
            return new AtomPerson(link);
        }

        public int Add(AtomPerson contributor)
        {
            XmlNode appendedNode = contributor.BaseNode;
            // A node from another document can't be appended directly, so a deep copy is imported
            // and appended; the caller's AtomPerson then still wraps the original, not the list's
            // node.
            if (contributor.BaseNode.OwnerDocument != this.OwnerNode.OwnerDocument)
                appendedNode = this.OwnerNode.OwnerDocument.ImportNode(contributor.BaseNode, true);

            // An element already in this document is moved rather than copied. The index is found
            // by matching the appended node by reference against a fresh selection; with two
            // contributors present, the new one returns 2.
            appendedNode = this.OwnerNode.AppendChild(appendedNode);
            XmlNodeList nList = this.OwnerNode.SelectNodes("contributor");
            for (int i = 0; i < nList.Count; i++)
            {
                if (appendedNode == nList[i])
                    return i;
            }
            // Reached only when the appended node is not among the contributor children, such as
            // an element with another name.
            throw new Exception("An internal error occurred: Index not found.");
        }
        
		/// <summary>
		/// Positions count only contributor children; other child nodes of OwnerNode are skipped
		/// when numbering.
		/// </summary>
		public void RemoveAt(int index)
		{
			XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
			this.OwnerNode.RemoveChild(subNodes[index]);
		}

        /// <summary>
        /// Builds a fresh AtomPerson over the index-th contributor each call; an index past the end
        /// gets a null node from the node list.
        /// </summary>
        private AtomPerson GetItem(int index)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
            return new AtomPerson(subNodes[index]);
        }

        /// <summary>
        /// Replacing by position is not supported, so both indexer setters end here with
        /// NotSupportedException.
        /// </summary>
        private void SetItem(int index, AtomPerson item)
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
                AtomPerson atomPerson = (AtomPerson) value;
                this.SetItem(index, atomPerson);
            }
        }

        /// <summary>
        /// The node list gives null for an index equal to Count, and InsertBefore with a null
        /// reference appends, so with two contributors Insert(2, p) puts p last.
        /// </summary>
        public void Insert(int index, Object value)
        {
            AtomPerson atomPerson = (AtomPerson) value;
            XmlNode appendedNode = atomPerson.BaseNode;
            if (this.OwnerNode.OwnerDocument != appendedNode.OwnerDocument)
                appendedNode = this.OwnerNode.OwnerDocument.ImportNode(appendedNode, true);

            XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
            this.OwnerNode.InsertBefore(appendedNode, (subNodes[index]));
        }

        /// <summary>
        /// Removes by node identity; RemoveChild throws when the node is not a child of OwnerNode.
        /// </summary>
        public void Remove(object value)
        {
            AtomPerson atomPerson = (AtomPerson) value;
            this.OwnerNode.RemoveChild(atomPerson.BaseNode);
        }

        /// <summary>
        /// Membership is reference equality of the underlying XML node, so two wrappers over one
        /// element match, while a copy with the same content does not.
        /// </summary>
        public bool Contains(object value)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
            AtomPerson atomPerson = (AtomPerson) value;

            for (int i = 0; i < subNodes.Count; i++)
            {
                if (atomPerson.BaseNode == subNodes[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Goes from last to first, so each removal leaves the positions of the nodes still to
        /// visit unchanged.
        /// </summary>
        public void Clear()
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
            for (int i = subNodes.Count - 1; i >= 0; i--)
                this.OwnerNode.RemoveChild(subNodes[i]);
        }

        /// <summary>
        /// Matches by node reference like Contains; a value that is not found throws
        /// ArgumentException.
        /// </summary>
        public int IndexOf(object value)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("contributor");
            AtomPerson atomPerson = (AtomPerson) value;
            for (int i = 0; i < subNodes.Count; i++)
            {
                if (atomPerson.BaseNode == subNodes[i])
                    return i;
            }

            throw new ArgumentException();
        }

        public int Add(object value)
        {
            AtomPerson atomPerson = (AtomPerson) value;
            return this.Add(atomPerson);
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
        /// Writes item i to slot index + i, selecting each item again; three contributors with
        /// index 2 fill slots 2 to 4.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            for (int i = 0; i < this.Count; i++)
                array.SetValue(this[i], i + index);
        }

        /// <summary>
        /// Returns the owner element, so every list built over the same node hands out the same
        /// lock object.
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
            return new AtomContributorEnumerator(this);
        }

        public AtomPerson[] ToArray()
        {
            ArrayList newArray = new ArrayList();
            for (int i = 0; i < this.Count; i++)
                newArray.Add(this[i]);
            return (AtomPerson[]) newArray.ToArray(typeof(AtomPerson));
        }

        /// <summary>
        /// Holds only a position and reads through the list on each call, so contributors added or
        /// removed during a walk change what the remaining steps see.
        /// </summary>
        public class AtomContributorEnumerator : IEnumerator
        {
            private int index = (-1);
            private AtomContributorList OwnerList = null;

            public AtomContributorEnumerator(AtomContributorList callingList)
            {
                OwnerList = callingList;
            }

            public Object Current
            {
                get
                {
                    // Index is -1 before the first MoveNext and equals Count after the last step;
                    // both cases throw.
                    if (index == (-1) || index >= OwnerList.Count)
                        throw new InvalidOperationException();

                    return OwnerList[index];
                }
            }

            public bool MoveNext()
            {
                // Compared against the live Count, so the walk ends once index reaches however
                // many contributors exist at that moment.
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
