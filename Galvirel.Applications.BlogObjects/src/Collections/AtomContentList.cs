/*
 * Presents the content child elements of one XML node as a list of content wrappers. No items are
 * cached: Count, the indexers, IndexOf and the enumerator each run SelectNodes("content") and wrap
 * the node they find in a new AtomContent. The list therefore always reflects the current XML.
 * When added or inserted content comes from another document, a deep imported copy is placed in
 * the tree rather than the caller's node. Add raises ContentAdded after the node is appended.
 */
using System;
using System.Xml;
using Galvirel.Applications.BlogObjects.Atom03.Document;
using Galvirel;
using System.Collections;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class AtomContentList : System.Collections.IList
	{
		protected internal XmlNode OwnerNode;

		public AtomContentList(XmlNode ownerNode)
		{
			OwnerNode=ownerNode;
		}

		public event EventHandler ContentAdded;
		/// <summary>
		/// Counts only the content child elements, matching what GetItem indexes.
		/// </summary>
		public int Count{get{return OwnerNode.SelectNodes("content").Count;}}
		
		public AtomContentAbstract this[int index]
		{
			get{return GetItem(index);}
			set{SetItem(index, value);}
		}
		
		
		/// <summary>
		/// Appends a new empty content element to the owner node and returns a wrapper over it.
		/// </summary>
		public virtual AtomContentAbstract Create()
		{
			XmlNode node=OwnerNode.OwnerDocument.CreateElement("content");
			OwnerNode.AppendChild(node);
			return new AtomContent(node);
		}
		
		/// <summary>
		/// Returns the new node's position among the content elements only. For an owner holding
		/// content nodes a and b, appending c returns 2. ContentAdded handlers run before that
		/// index is looked up.
		/// </summary>
		public int Add(AtomContentAbstract content)
		{
			XmlNode tNode  = content.ContentNode;

			if(content.ContentNode.OwnerDocument != this.OwnerNode.OwnerDocument)
			{
				tNode = this.OwnerNode.OwnerDocument.ImportNode(content.ContentNode,true);
			}
			tNode = this.OwnerNode.AppendChild(tNode);

			XmlNodeList selectedNodes = this.OwnerNode.SelectNodes("content");
			
			if(ContentAdded!=null)
			{
				ContentAdded(this,new EventArgs());
			}
			
			for(int i = 0;i<selectedNodes.Count;i++)
			{
				if(tNode == selectedNodes[i])
				{
					return i;
				}
			}
			throw new Exception("An internal error occurred: Index not found.");
		}

		public AtomContent Default
		{
			get
			{
				// Looks for a default attribute of true, then 1, then yes. Failing all three, it
				// falls back to GetSubNode for the content element.
				XmlNode node=OwnerNode.SelectSingleNode("content[@default=\"true\"]");
				if(node!=null)
				{return new AtomContent(node);}

				node=OwnerNode.SelectSingleNode("content[@default=\"1\"]");
				if(node!=null)
				{return new AtomContent(node);}

				node=OwnerNode.SelectSingleNode("content[@default=\"yes\"]");
				if(node!=null)
				{return new AtomContent(node);}

				node=Galvirel.XmlUtil.GetSubNode(OwnerNode,"content");
				return new AtomContent(node);
			}
			set
			{
				// Removes the default attribute from every child element of the owner, content or
				// not, then marks the given node with default set to true.
				foreach(XmlNode node in OwnerNode.ChildNodes)
				{
					if(node.Attributes!=null && node.Attributes.GetNamedItem("default")!=null)
					{
						node.Attributes.RemoveNamedItem("default");
					}
				}
				XmlAttribute attr = value.ContentNode.OwnerDocument.CreateAttribute("default");
				attr.Value="true";
				value.ContentNode.Attributes.SetNamedItem(attr);
			}
		}
		public void RemoveAt(int index)
		{
			XmlNodeList selectedNodes = OwnerNode.SelectNodes("content");
			OwnerNode.RemoveChild(selectedNodes[index]);
		}
		protected virtual AtomContentAbstract GetItem(int index)
		{
			// Indexes only the content child elements, while Insert indexes all child nodes; the
			// two indexings line up only when every child is a content element.
			XmlNodeList selectedNodes = OwnerNode.SelectNodes("content");
			return(new AtomContent(selectedNodes[index]));
		}
		private void SetItem(int index,AtomContentAbstract item)
		{
			throw(new System.NotSupportedException());
		}
		
		public bool IsReadOnly{get{return false;}}
#region IList Members
		object IList.this[int index]
		{
			get
			{
				return GetItem(index);
			}
			set
			{
				SetItem(index,(AtomContentAbstract)value);
			}
		}
		/// <summary>
		/// When index equals the child count, ChildNodes[index] is null and InsertBefore appends at
		/// the end.
		/// </summary>
		public void Insert(int index, object value)
		{
			AtomContentAbstract content = (AtomContentAbstract)value;
			XmlNode node = content.ContentNode;
			
			if((OwnerNode.OwnerDocument == node.OwnerDocument) == false)
			{
				node = OwnerNode.OwnerDocument.ImportNode(node,true);
			}
			OwnerNode.InsertBefore(node,OwnerNode.ChildNodes[index]);
		}

		/// <summary>
		/// Compares by node, so any wrapper over the same child removes it; XmlNode.RemoveChild
		/// throws when that node is not a child.
		/// </summary>
		public void Remove(object value)
		{
			OwnerNode.RemoveChild(((AtomContentAbstract)value).ContentNode);
		}

		/// <summary>
		/// Matches by node reference against every child node, not only the content elements.
		/// </summary>
		public bool Contains(object value)
		{
			for(int i=0;i<OwnerNode.ChildNodes.Count;i++)
			{
				if(((AtomContentAbstract) value).ContentNode ==OwnerNode.ChildNodes[i]) return true;
			}
			return false;
		}

		public void Clear()
		{
			XmlNodeList nodes=OwnerNode.SelectNodes("content");
			// Removes only the content elements, from the end backwards.
			for(int i=nodes.Count-1;i>=0;i--)
			{
				OwnerNode.RemoveChild(nodes[i]);
			}
		}

		/// <summary>
		/// A node that is not a content child throws ArgumentException; no -1 is returned.
		/// </summary>
		public int IndexOf(object value)
		{
			XmlNodeList selectedNodes = OwnerNode.SelectNodes("content");
			for(int i=0;i<selectedNodes.Count;i++)
			{
				if(((AtomContentAbstract) value).ContentNode==selectedNodes[i])
					return i;
			}
			throw(new System.ArgumentException());
		}

		public int Add(object value)
		{
			return Add((AtomContentAbstract)value);
		}

		public bool IsFixedSize
		{
			get{return false;}
		}


		#endregion
#region ICollection Members

		public bool IsSynchronized
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Writes item i to array position index plus i, each as a fresh wrapper.
		/// </summary>
		public void CopyTo(System.Array array, int index)
		{
			for(int i=0;i<Count;i++)
			{
				array.SetValue(this[i],(i + index));
			}
		}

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
			return new AtomContentAbstractEnumerator(this);
		}
		
		#endregion

		public AtomContentAbstract[] ToArray()
		{
			ArrayList contents=new ArrayList();
			for(int i=0;i<this.Count;i++)
			{
				contents.Add(this[i]);
			}
			return (AtomContentAbstract[])contents.ToArray(typeof(AtomContentAbstract));
		}
		
		/// <summary>
		/// Reads the live list on every step. Removing content during enumeration changes Count,
		/// which can end the loop early or make Current throw.
		/// </summary>
		public class AtomContentAbstractEnumerator : IEnumerator
		{
			private AtomContentList OwnerList;
			private int index=-1;
			
			public AtomContentAbstractEnumerator(AtomContentList callingList)
			{
				OwnerList = callingList;		
			}
			
			
			public object Current
			{
				get
				{
					if(index==-1 || index>=OwnerList.Count)
					{
						throw new System.InvalidOperationException();
					}
			
					return OwnerList[index];
				}
			}
			
			public bool MoveNext()
			{
				index++;
				if(index >=OwnerList.Count)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			public void Reset()
			{
				index=-1;
			}
		}
	}
}
