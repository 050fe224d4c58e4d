/*
 * Presents the entry children of a feed's XML node as a list of AtomEntry objects, found either by
 * position or by the text of their id child. Each access selects the entry nodes again, so the
 * list always mirrors the current XML. Both setters hand the replacement node to ResetEntryNode,
 * which swaps it in at the position the old entry held.
 */
using System;
using System.Xml;

namespace Galvirel.Applications.BlogObjects.Collections
{
	using Atom03.Document;

	public class AtomEntryList
	{
        private AtomFeed InnerFeed = null;
        private XmlNode InnerFeedNode = null;
        /// <summary>
        /// Both the feed and its node are captured once here; later changes to the feed's node
        /// reference are not seen.
        /// </summary>
        internal AtomEntryList(AtomFeed feed)
		{
            this.InnerFeed = feed;
            this.InnerFeedNode = feed.FeedNode;
        }

        protected internal AtomFeed OwnerFeed
        {
            get { return this.InnerFeed; }
		}

        protected internal XmlNode FeedNode
        {
            get { return this.InnerFeedNode; }
        }

        public AtomEntry this[int index]
        {
            get 
            {
                XmlNodeList entryNodes = this.FeedNode.SelectNodes("entry");

                // An index past the end gets a null node from the node list, which is then passed
                // to AtomEntry.
                return new AtomEntry(this.OwnerFeed, entryNodes[index]);
            }
            set
            {
                XmlNode appendedNode = value.EntryNode;
                XmlNodeList entryNodes = this.FeedNode.SelectNodes("entry");
                this.ResetEntryNode(entryNodes[index], appendedNode); 
            }
        }

        public AtomEntry this[string id]
        {
            get 
            {
                XmlNodeList entryNodes = this.FeedNode.SelectNodes("entry");
                // The first entry whose id text equals id wins; no match returns null.
                foreach (XmlNode entryNode in entryNodes)
                {
                    string nodeId = Galvirel.XmlUtil.GetSubNode(entryNode, "id").InnerText;
                    if (nodeId == id)
                    {
                        return new AtomEntry(this.OwnerFeed, entryNode);
                    }
                }

                return null;
            }
            set
            {
                XmlNode appendedNode = value.EntryNode;
                XmlNodeList entryNodes = this.FeedNode.SelectNodes("entry");
                foreach (XmlNode entryNode in entryNodes)
                {
                    string nodeId = Galvirel.XmlUtil.GetSubNode(entryNode, "id").InnerText;
                    if (nodeId == id)
                    {
                        this.ResetEntryNode(entryNode, appendedNode);
                        return;
                    }
                }

                // Unlike the getter, a missing id here throws rather than returning null.
                throw new IndexOutOfRangeException();
            }
        }

        /// <summary>
        /// Records the old entry's position among its parent's entries, removes it, then inserts
        /// the new node before whatever entry now holds that position. With entries A, B, C,
        /// replacing B gives position 1; after removal C sits at 1, so the result is A, new, C.
        /// Replacing C gives position 2, nothing sits there after removal, the null reference makes
        /// InsertBefore append, and C's slot is kept at the end.
        /// </summary>
        private void ResetEntryNode(XmlNode oldNode, XmlNode newNode){
            int index = 0;

            XmlNode parNode = oldNode.ParentNode;
            XmlNodeList entryNodes = parNode.SelectNodes("entry");

            foreach (XmlNode entryNode in entryNodes)
            {
                if (entryNode == oldNode)
                    break;
                else
                    index++;
            }

            if (oldNode.OwnerDocument == newNode.OwnerDocument)
            {
                parNode.RemoveChild(oldNode);
                parNode.InsertBefore(newNode, parNode.SelectNodes("entry")[index]);
            }
            else
            {
                // A node from another document is deep-imported first, so the caller's entry keeps
                // wrapping the original node, not the one now in the feed.
                XmlNode importedNode = oldNode.OwnerDocument.ImportNode(newNode, true);
                parNode.RemoveChild(oldNode);
                parNode.InsertBefore(importedNode, parNode.SelectNodes("entry")[index]);
            }
        }

        public int Count
        {
            get 
            {
                return this.FeedNode.SelectNodes("entry").Count;
            }
        }

        /// <summary>
        /// Both Create overloads only pass the owning feed, and optionally the id, to the AtomEntry
        /// constructors.
        /// </summary>
        public AtomEntry Create(string id)
        {
            return new AtomEntry(this.OwnerFeed, id);
        }

        public AtomEntry Create()
        {
            return new AtomEntry(this.OwnerFeed);
        }
    }
}
