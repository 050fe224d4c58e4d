using System;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects.Collections;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Represents an Atom atom:content element.
	/// </summary>
	public class AtomContent : AtomContentAbstract
	{
		// a collection of atom:content elements that have a different mime-type or mode
		// than that declared on the parent
		AtomSubContentList _subContent = null;

        /// <summary>
        /// Constructs a new instance with a given content node to be encapsulated.
        /// </summary>
        /// <param name="contentNode"><see cref="System.Xml.XmlNode"/> node which the new content instance will wrap.</param>
		public AtomContent(XmlNode contentNode) : base (contentNode)
		{
		}

		/// <summary>
		/// The value of the encapsulated content XML node object.
		/// </summary>
		/// <remarks>This property is instructed by the current mode of the content and will return the value conformingly. For example, when this content is in escaped mode, this property would return the unescaped text.</remarks>
		public override object Value
		{ 
			get
			{ 
				// this element might have subordinate content elements
				if(this.MimeType == "multipart/alternative")
				{
					// For multipart content, Value returns the sub-content collection instead of a
					// string or bytes.
					return this.SubContents;
				}
				else
				{
					return base.Value;
				}
			}
			set
            {
				// perform the default behavior
				base.Value = value;
            }
		}

		/// <summary>
		/// A collection of subordinate content elements that are of different
		/// mime-types or modes than the parent content element.
		/// </summary>
		/// <remarks>The collection will only return a non-null value when mime type is <b>multipart/alternative</b>.</remarks>
		public AtomSubContentList SubContents
		{
			get 
			{
				if(this._subContent == null)
				{
					// The list is created lazily, and the handler is attached only once, when the
					// list is first created.
					this._subContent = new AtomSubContentList(this.ContentNode);
					this._subContent.ContentAdded += new EventHandler(SubContent_ContentAdded);
				}
				return _subContent;
			}
		}

		private void SubContent_ContentAdded(object sender, EventArgs e)
		{
			// Adding any sub-content turns this element into a multipart container, which strips
			// its non-content children.
			this.MimeType = "multipart/alternative";
			this.Mode = Atom03.Document.ContentMode.Collection;
		}
	}
}
