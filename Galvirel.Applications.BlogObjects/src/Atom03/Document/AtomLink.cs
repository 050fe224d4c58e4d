using System;
using System.Xml;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulates an <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.10">
	/// <b>atom:link</b></a> element in an <b>Atom</b> document.
	/// </summary>
	public class AtomLink
    {
		// the link element to encapsulate
		private XmlNode _linkNode;
		private FeedRelationshipList _rels = null;
		/// <summary>
		/// Constructs a new instance encapsulating a given <see cref="System.Xml.XmlNode"/>.
		/// </summary>
		/// <param name="linkNode">The <b>atom:link</b> element encapsulated by this instance.</param>
		public AtomLink(XmlNode linkNode)
		{
			if(linkNode == null)
			{
				throw new ArgumentException ("Null reference to link node.");
			}
			this._linkNode = linkNode;
		}
		/// <summary>
		/// Gets the actual <b>atom:link</b> element that is encapsulated by this instance.
		/// </summary>
		/// <remarks>This object is primarily for internal use only.</remarks>
		protected internal XmlNode LinkNode{ get{ return this._linkNode; } set{ this._linkNode = value; } }
		/// <summary>
		/// Gets the collection of <see cref="FeedRelationship"/> objects that relate this link to the parent atom:feed or atom:entry element.
		/// </summary>
		public FeedRelationshipList Relationships
		{ 
			get
			{
				if(this._rels == null)
				{
					// The relationship list wraps the node held at first access; a later change to
					// LinkNode is not reflected in it.
					this._rels = new FeedRelationshipList(this.LinkNode);
				}
				return this._rels;
			}
		}

		/// <summary>
		/// Gets/sets the <b>href</b> value of the encapsulated <b>atom:link</b> element.
		/// </summary>
		public string Href
		{ 
			get{ return this._linkNode.GetXmlAttribute ("href"); }
			set{ this._linkNode.SetXmlAttribute ("href", value); }
		}
		/// <summary>
		/// Gets/sets the <b>title</b> value of the encapsulated <b>atom:link</b> element.
		/// </summary>
		public string Title
		{
			get { return this._linkNode.GetXmlAttribute ("title"); }
			set { this._linkNode.SetXmlAttribute ("title", value); }
		}
		/// <summary>
		/// Gets/sets the <b>type</b> value of the encapsulated <b>atom:link</b> element.
		/// </summary>
		public string Type
		{ 
			get
			{
				string sReturn = this._linkNode.GetXmlAttribute ("type");
				if(sReturn.Trim() == "")
				{
					// set the default return value
					sReturn = "application/x.atom+xml";
				}
				return sReturn;
			} 
			set
			{
				if(value.Trim() == "")
				{
					value = "application/x.atom+xml";
				}
				this._linkNode.SetXmlAttribute ("type", value); 
			}
		}
	}
}
