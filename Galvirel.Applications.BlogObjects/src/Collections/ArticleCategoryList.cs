using System;
using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Collections
{
    /// <summary>
    /// A collection class that contains ArticleCategory objects for a blog article.
    /// </summary>
	public class ArticleCategoryList
    {
        /// <summary>
        /// Constructs a new instance with a specific parent node.
        /// </summary>
        /// <param name="parentNode">The parent node that will contain the child category elements under consideration.</param>
		public ArticleCategoryList(XmlNode parentNode)
		{
			this.InnerParentNode = parentNode;
		}
		// the encapsulated parent node object
		private XmlNode InnerParentNode;
        /// <summary>
        /// Retrieves the encapsulated parent node object.
        /// </summary>
        /// <remarks>This object is for internal use only.</remarks>
		protected internal XmlNode ParentNode{ get{ return this.InnerParentNode; } }
        /// <summary>
        /// Retrieves the total number of category objects in the collection.
        /// </summary>
		public int Count
		{ 
			get{ return this.ParentNode.SelectNodes ("category").Count; } 
		}
        /// <summary>
        /// Returns a ArticleCategory object at a specified index within the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the desired ArticleCategory object.</param>
        /// <returns>Returns a ArticleCategory object at a specified index for the collection.</returns>
		public ArticleCategory this[int index]
		{ 
			// The index is applied to a freshly selected node list, so indexes shift after any add
			// or remove.
			get{ return new ArticleCategory (this.ParentNode.SelectNodes ("category")[index]); } 
		}
		/// <summary>
		/// Returns a ArticleCategory object with a specified value for the Name property within the collection list.
		/// </summary>
		/// <param name="catName">The category name of the desired ArticleCategory object.</param>
		/// <returns>Returns a ArticleCategory object with a specified value for the Name property for the collection; if not found, returns null.</returns>
		public ArticleCategory this[string catName]
		{ 
			get
			{
				foreach(XmlNode n in this.ParentNode.SelectNodes ("category"))
				{
					// Names match exactly and case-sensitively, and only the first match is
					// returned.
					if(n.InnerText == catName)
					{
						return new ArticleCategory (n);
					}
				}
				return null;
			} 
		}
        /// <summary>
        /// Adds a new blog category entry to the parent node's list.
        /// </summary>
        /// <param name="catName">The category name for the new item.</param>
        /// <param name="catDomain">The domain for the new item.</param>
        /// <exception cref="System.Exception">A category by that name and domain already exists.</exception>
		public ArticleCategory Create(string catName, string catDomain)
        {
			// A duplicate is rejected only when the first category with that name has the same
			// domain. The domain passed in is written to the new element as its domain attribute.
			if(this[catName] != null && this[catName].Domain == catDomain)
            {
				throw new Exception ("A category by that name exists.");
            }
			XmlNode _newNode = this.ParentNode.OwnerDocument.CreateElement ("category");
			_newNode.InnerText = catName;
			if(catDomain != null)
			{
				((XmlElement)_newNode).SetAttribute ("domain", catDomain);
			}
			this.ParentNode.AppendChild (_newNode);
			return new ArticleCategory (_newNode);
        }
		/// <summary>
		/// Adds a new blog category entry to the parent node's list.
		/// </summary>
		/// <param name="catName">The category name for the new item.</param>
		/// <exception cref="System.Exception">A category by that name and domain already exists.</exception>
        public ArticleCategory Create(string catName)
		{
			// In this overload any existing category with the same name is rejected, whatever its
			// domain.
			if(this[catName] == null)
			{
				XmlNode _newNode = this.ParentNode.OwnerDocument.CreateElement ("category");
				_newNode.InnerText = catName;
				this.ParentNode.AppendChild(_newNode);
				return new ArticleCategory (_newNode);
			}
			else
			{
				throw new Exception ("A category by that name exists.");
			}
		}
		/// <summary>
		/// Removes a category entry from the XML document node at a given index.
		/// </summary>
		/// <param name="index">The index to remove the category from.</param>
		public void RemoveAt(int index)
        {
			XmlNodeList _nodes = this.ParentNode.SelectNodes ("category");
			// An index that is out of range gives RemoveChild a null node.
			this.ParentNode.RemoveChild (_nodes[index]);
        }
    }
}
