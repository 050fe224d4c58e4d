using System;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects.Collections;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulates an <a href="http://atompub.org/">Atom</a> feed element within an <see cref="AtomDocument"/>.
	/// </summary>
	public class AtomFeed
	{
		#region Constructors
        /// <summary>
        /// Constructs a new <b>Atom</b> feed instance.
        /// </summary>
		public AtomFeed()
		{
			// A parameterless feed gets a fresh skeleton document, so construct always finds a
			// /feed root.
			this.ownerDocument = new AtomDocument();
			this.construct();
		}
        /// <summary>
        /// Constructs a new <b>Atom</b> feed instance.
        /// </summary>
        /// <param name="atomDocument">A <b>Atom</b> document that contains this implementation.</param>
		internal AtomFeed(AtomDocument atomDocument)
		{
			this.ownerDocument = atomDocument;
			this.construct();
		}
		private void construct()
		{
			// The unprefixed XPath "/feed" matches a root feed element with no namespace; the owner
			// document has already dropped the Atom namespace. Any other root throws.
			this.InnerFeedNode = this.ownerDocument.XmlDocument.SelectSingleNode("/feed");
			if(this.InnerFeedNode == null)
			{
				throw new ArgumentException ("Document is not an Atom feed document.");
			}
		}
		#endregion

		#region Object Properties and Operators
		private AtomDocument ownerDocument;
		/// <summary>
		/// Returns the encapsulated <b>Atom</b> document instance.
		/// </summary>
		public AtomDocument OwnerDocument{ get{ return this.ownerDocument; } }
		/// <summary>
		/// Primary encapsulated member. Refers to the root document object.
		/// </summary>
		protected XmlNode InnerFeedNode;
		/// <summary>
		/// Retrieves the encapsulated <b>Atom</b> document element.
		/// </summary>
		/// <remarks>This object is for internal use only.</remarks>
		protected internal XmlNode FeedNode{ get{ return this.InnerFeedNode; } }
		/// <summary>
		/// Defines the effect of an <b>equality</b> operator for <see cref="AtomFeed"/> objects.
		/// </summary>
		public static bool operator == (AtomFeed a, AtomFeed b)
		{
			if((object)a != null && (object)b != null)
			{
				// Two feeds are equal when they wrap the same root node.
				return a.FeedNode == b.FeedNode;
			}
			else
			{
				return object.Equals(a, b);
			}
		}
		/// <summary>
		/// Defines the effect of a <b>inequality</b> operator for <see cref="AtomFeed"/> objects.
		/// </summary>
		public static bool operator != (AtomFeed a, AtomFeed b)
		{
			if((object)a != null && (object)b != null)
			{
				return a.FeedNode != b.FeedNode;
			}
			else
			{
				return !object.Equals(a, b);
			}
		}
		/// <summary>
		/// Determines whether two <see cref="AtomFeed"/> instances are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			return base.Equals (obj);
		}
		/// <summary>
		/// Gets the hash code that refers to this instance.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion

		#region XML element object accessors
		/// <summary>
		/// Retrieves the value of the <b>atom:feed->atom:title</b> element within an <b>Atom</b> document.
		/// </summary>
		/// <remarks><para>This only refers to the <b>feed->title</b> element in the root document. This does not 
		/// include all <b>feed->entry->title</b> properties.</para>The rules for setting this value, acts 
		/// in conjunction with the following rubric:\r\n
		/// If the <see cref="Title"/> property is set to an empty string, the document "&lt;feed &gt;&lt;title &gt;" element
		/// is replaced with "&lt;feed &gt;&lt;title /&gt;".</remarks>
		public string Title
		{
			get 
			{ 
				return this.FeedNode.GetSubNode ("title").InnerText;
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					// Title and tagline are never removed on cleaning, only emptied, so the feed
					// keeps those elements.
					this.FeedNode.GetSubNode("title").InnerText = "";
				}
				else
				{
					// The old value is read but never used.
					string sOldTitle = this.Title;
					this.FeedNode.GetSubNode ("title").InnerText = value;
				}
			}
		}
		// internal cache for the links object
		private AtomLinkList _links = null;
		/// <summary>
		/// Retrieves a collection of <see cref="AtomLink"/> elements pertaining to this atom:feed.
		/// </summary>
		public AtomLinkList Links
		{
			get
			{
				if(this._links == null)
				{
					this._links = new AtomLinkList (this.FeedNode);
				}
				return this._links;
			}
		}
		/// <summary>
		/// Quick retrieval for the <b>href</b> element of the link with a <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.5.2.5">relationship of "alternate"</a>.
		/// </summary>
		public string PrimaryLinkUrl
		{
			get
			{
				foreach(AtomLink a in this.Links)
				{
					foreach(Galvirel.Applications.BlogObjects.Atom03.Document.FeedRelationship r in a.Relationships.Relationships)
					{
						if(r == Galvirel.Applications.BlogObjects.Atom03.Document.FeedRelationship.Alternate)
						{
							return a.Href;
						}
					}
				}
				return "";
			}
			set
			{
				// Cleaning passes the removal marker for a blank link: nothing is written.
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
					return;
				foreach(AtomLink a in this.Links)
				{
					foreach(Galvirel.Applications.BlogObjects.Atom03.Document.FeedRelationship r in a.Relationships.Relationships)
					{
						if(r == Galvirel.Applications.BlogObjects.Atom03.Document.FeedRelationship.Alternate)
						{
							a.Href = value;
							return;
						}
					}
				}
				// not found. create a new one
				AtomLink _link = this.Links.Create ();
				_link.Relationships.Add(Galvirel.Applications.BlogObjects.Atom03.Document.FeedRelationship.Alternate);
				_link.Href = value;
			}
		}

		/// <summary>
		/// Retrieves the value of the <b>atom:feed->atom:tagline</b> element within an <b>Atom</b> document.
		/// </summary>
		public string Tagline
		{
			get 
			{ 
				return this.FeedNode.GetSubNode ("tagline").InnerText;
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.FeedNode.GetSubNode("tagline").InnerText = "";
				}
				else
				{
					string sOldTitle = this.Tagline;
					this.FeedNode.GetSubNode ("tagline").InnerText = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the value of the <b>lang</b> atom:feed xml:lang attribute.
		/// </summary>
		/// <remarks>reference: http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.6 </remarks>
		public string Language
		{
			get 
			{ 
				// This reads an attribute named "lang" through the attribute helper, not the
				// namespaced xml:lang.
				return this.FeedNode.GetXmlAttribute("lang");
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
					this.FeedNode.RemoveXmlAttribute ("lang");
				else
					this.FeedNode.SetXmlAttribute ("lang", value);
			}
		}
		/// <summary>
		/// Gets or sets the value of the <b>copyright</b> element within an <b>Atom</b> document.
		/// </summary>
		public string Copyright
		{
			get 
			{ 
				return this.FeedNode.GetSubNode ("copyright").InnerText;
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.FeedNode.RemoveChild(this.FeedNode.GetSubNode("copyright"));
				}
				else
				{
					this.FeedNode.GetSubNode ("copyright").InnerText = value;
				}
			}
		}
		// private instance's author object
		private AtomPerson _author = null;
		/// <summary>
		/// Gets the <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.5.6">
		/// <b>author</b></a> element of the <b>Atom</b> document feed.
		/// </summary>
		public AtomPerson Author
		{
			get
			{
				if(this._author == null)
				{
					this._author = new AtomPerson (this.FeedNode.GetSubNode ("author"));
				}
				return this._author;
			}
		}
		private AtomContributorList _contributors = null;
		/// <summary>
		/// Gets the <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.5.7">
		/// <b>contributor</b></a> elements of the <b>Atom</b> document feed.
		/// </summary>
		public AtomContributorList Contributors
		{
			get
			{
				if(this._contributors == null)
				{
					this._contributors = new AtomContributorList (this.FeedNode);
				}
				return this._contributors;
			}
		}
		/// <summary>
		/// The <b>guid</b> of this Atom document.
		/// </summary>
		public string Id{ get{ return this.FeedNode.GetSubNode ("id").InnerText; } }
		/// <summary>
		/// Gets or sets the modification dates for this infomation feed document.
		/// </summary>
		/// <remarks>Accessing this property for the first time will create the "feed->modified" (/feed/modified) element. In order to ensure that this element is guaranteed to exist, one should always access this property first after loading a document.</remarks>
		public DateTime ModifiedDate
		{
			get
			{
				string sModDate = this.ModifiedDateString;
				// Reading this property creates the modified element if it is missing, as the
				// remarks say.
				if(sModDate == "")
				{
					//create a new modified file and set it
					sModDate = MiscUtil.DateToRFC1123String(DateTime.Now, true);
					this.ModifiedDateString = sModDate;
				}
				// ParseDateTime internally sets a non-utf time to UTC
				return MiscUtil.ParseDateTime (sModDate);
			}
			set
			{
				// convert the assigned time to UTC
				value = value.ToUniversalTime ();
				this.ModifiedDateString = MiscUtil.DateToRFC1123String (value, false);
			}
		}
		/// <summary>
		/// Gets or sets the actual string value of the modified date for this feed.
		/// </summary>
		public string ModifiedDateString
		{
			get
			{
				string sReturn = this.FeedNode.GetSubNode ("modified").InnerText;
				return sReturn;
			}
			set 
			{ 
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.FeedNode.RemoveChild(this.FeedNode.GetSubNode("modified"));
				}
				else
				{
					this.FeedNode.GetSubNode ("modified").InnerText = value;
				}
			}
		}
		private AtomGenerator _generator = null;
		/// <summary>
		/// Retrieves information about the generator of this feed document.
		/// </summary>
		public AtomGenerator Generator
		{
			get
			{
				if(this._generator == null)
				{
					this._generator = new AtomGenerator (this.FeedNode.GetSubNode ("generator"));
				}
				return this._generator;
			}
		}
		/// <summary>
		/// Gets the description of the help file of the feed's corresponding website.
		/// </summary>
		public string Info{ get{ return this.FeedNode.GetSubNode ("info").InnerText; } }
		private AtomEntryList entriesList = null;
		/// <summary>
		/// Returns a collection of <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.3">
		/// <b>entry</b></a> elements representing individual items in the feed document.
		/// </summary>
		public AtomEntryList Entries
		{
			get
			{
				if(this.entriesList == null)
				{
					// The list is created once per feed and reused on every later read.
					this.entriesList = new AtomEntryList(this);
				}
				return this.entriesList;
			}
		}
		#endregion
    }
}
