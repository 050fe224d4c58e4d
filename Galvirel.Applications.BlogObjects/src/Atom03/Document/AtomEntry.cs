using System;
using System.Xml;
using Galvirel.Applications.BlogObjects.Collections;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulated an <b>Atom</b> entry element.
	/// </summary>
	public class AtomEntry
	{
		#region Constructors
		/// <summary>
		/// Hidden constructor.
		/// </summary>
		private AtomEntry()
		{
		}
		/// <summary>
		/// Constructs a new atom:entry instance.
		/// </summary>
		/// <param name="entryOwnerFeed">An <see cref="AtomFeed"/> object that is this object's parent.</param>
		/// <param name="id">The unique identifier of the newly created entry.</param>
		public AtomEntry(AtomFeed entryOwnerFeed, string id) : this()
		{
			this.InnerOwnerFeed = entryOwnerFeed;
			// The node is created but never appended to the feed; the caller is responsible for
			// attaching it.
			this.InnerEntryNode = entryOwnerFeed.FeedNode.OwnerDocument.CreateElement ("entry");
			this.Id = id;
		}

		/// <summary>
		/// Constructs a new &lt;atom:entry&gt; instance that encapsulates a provided <see cref="System.Xml.XmlNode"/> object.
		/// </summary>
		/// <param name="entryOwnerFeed">An <see cref="AtomFeed"/> object that is this object's parent.</param>
		/// <param name="node">An <see cref="System.Xml.XmlNode"/> to encapsulate inside this object.</param>
		public AtomEntry(AtomFeed entryOwnerFeed, XmlNode node) : this()
		{
			this.InnerOwnerFeed = entryOwnerFeed;
			// A node already under this feed is wrapped as it is. Any other node is imported if it
			// belongs to another document and then appended to the feed.
			if(node.ParentNode == entryOwnerFeed.FeedNode)
			{
				// just set it to this node
				this.InnerEntryNode = node;
			}
			else
			{
				// set the new ownerDoc of the node if it belongs to another doc
				if(node.OwnerDocument != entryOwnerFeed.FeedNode.OwnerDocument)
				{
					node = entryOwnerFeed.FeedNode.OwnerDocument.ImportNode (node, true);
				}
				// append this node (takes it out of the XmlDocumentFragment that it previously belonged to)
				entryOwnerFeed.FeedNode.AppendChild (node);
				this.InnerEntryNode = node;
			}
		}

		/// <summary>
		/// Constructs a new atom:entry instance.
		/// </summary>
		public AtomEntry(AtomFeed entryOwnerFeed) : this()
		{
			this.InnerOwnerFeed = entryOwnerFeed;
			this.InnerEntryNode = entryOwnerFeed.FeedNode.OwnerDocument.CreateElement ("entry");
			entryOwnerFeed.FeedNode.AppendChild (this.InnerEntryNode);
			string sID = Util.CreateId("AtomEntry");
			string sPrimaryLink = entryOwnerFeed.PrimaryLinkUrl;
			if(sPrimaryLink != "")
			{
				if(sPrimaryLink.IndexOf ("?") > -1)
				{
					this.Id = sPrimaryLink + "&entry=" + sID;
				}
				else
				{
					this.Id = sPrimaryLink + "?entry=" + sID;
				}
			}
			else
			{
				// Reading Id through GetSubNode creates an empty id element when none exists;
				// writing it back leaves the entry with that element.
				this.Id = this.Id;
			}
		}
		#endregion

		#region Object Properties and Operators
		private AtomFeed InnerOwnerFeed;
		/// <summary>
		/// Gets the <see cref="AtomFeed"/> object that is defined as the feed which contains this instance.
		/// </summary>
		public AtomFeed OwnerFeed{ get{ return this.InnerOwnerFeed; } }
		// the node that is being encapsulated by this instance
		protected XmlNode InnerEntryNode;
		/// <summary>
		/// Gets the primary <see cref="System.Xml.XmlNode"/> object encapsulated by this instance.
		/// </summary>
		/// <remarks>This object is for internal use only.</remarks>
		protected internal XmlNode EntryNode{ get{ return this.InnerEntryNode; } }

		/// <summary>
		/// Determines whether two <see cref="AtomEntry"/> objects are equal.
		/// </summary>
		/// <returns>True if the two entries are equal; false otherwise.</returns>
		public static bool operator == (AtomEntry a, AtomEntry b)
		{
			// Two entries are equal when they wrap the same XmlNode instance. Casting to object
			// avoids calling this operator recursively in the null checks.
			if((object)a != null && (object)b != null)
			{
				return a.EntryNode == b.EntryNode;
			}
			else
			{
				return object.Equals(a, b);
			}
		}
		/// <summary>
		/// Determines whether two <see cref="AtomEntry"/> objects are different.
		/// </summary>
		/// <returns>True if the two objects are different; false otherwise.</returns>
		public static bool operator != (AtomEntry a, AtomEntry b)
		{
			if((object)a != null && (object)b != null)
			{
				return a.EntryNode != b.EntryNode;
			}
			else
			{
				return !object.Equals(a, b);
			}
		}
		/// <summary>
		/// Determines whether this instance equals another object instance.
		/// </summary>
		/// <returns>True if the two are equals; false otherwise.</returns>
		public override bool Equals(object obj)
		{
			// Equals and GetHashCode keep reference semantics, so they can disagree with the ==
			// operator for two wrappers of the same node.
			return base.Equals (obj);
		}
		/// <summary>
		/// Gets a hash code which represents this instance.
		/// </summary>
		/// <returns>An Integer value hashcode representing this instance.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
		#endregion

		#region Element Object Properties
		/// <summary>
		/// The unique identifier of the atom:entry element.
		/// </summary>
		public string Id
		{
			get { return this.EntryNode.GetSubNode ("id").InnerText; }
			set 
			{ 
				// The removal marker deletes the element instead of storing the marker text.
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("id"));
				}
				else
				{
					this.EntryNode.GetSubNode ("id").InnerText = value;
				}
			}
		}
		/// <summary>
		/// The title of the atom:entry element.
		/// </summary>
		/// <remarks>Please note that the <b>title</b> field is mandatory, and that when the title property is accessed the return value is a bit more sophisticated.</remarks>
		public string Title
		{
			get 
			{ 
				string sTitle = this.EntryNode.GetSubNode ("title").InnerText;
				if(sTitle == "")
				{
					try
					{
                        // An empty title falls back to dc:subject. Any failure in that lookup is
                        // ignored, and the empty title is returned.
                        XmlNode _subject = this.EntryNode.SelectSingleNode("dc:subject", this.OwnerFeed.OwnerDocument.XmlNamespace);
                        if (_subject != null)
                        {
                            string s = _subject.InnerText;
                            return s;
                        }
					}
					// ignore lookup failures and keep the empty title
					catch {}
				}
				return sTitle;
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("title"));
				}
				else
				{
					this.EntryNode.GetSubNode("title").InnerText = value;
				}
			}
		}
		// cached issued value to avoid re-evaluation re-parsing
		private DateTime _issued = DateTime.Now;
		// internal indicator to indicate whether the cached issued date is
		// accurate (eg. re-parse it or not)
		private bool bIssuedDate = false;
		/// <summary>
		/// Gets or sets the issued <see cref="System.DateTime"/> of the entry. Always returns the <see cref="System.DateTime"/> as the local machine date and time.
		/// </summary>
		public DateTime IssuedDate
		{
			get	
			{ 
				if(this.bIssuedDate == true)
				{
					// return the cached date value
					return this._issued;
				}
				else
				{
					// A missing issued date is filled with the current local time, so reading the
					// property writes to the document.
					if(this.IssuedDateString.Trim() == "")
					{
						this.IssuedDateString = DateTime.Now.ToString();
					}
					// The parsed value is cached until IssuedDateString is set, which clears the
					// flag. Direct edits to the XML are not seen.
					this._issued = MiscUtil.ParseDateTime (this.IssuedDateString);
					bIssuedDate = true;
					return this._issued;
				}
			}
			set
			{
				// The value is written in RFC 822 form through the string setter, which also
				// clears the cached value.
				this.IssuedDateString = MiscUtil.DateToRFC822String (value, true);
			}
		}
		/// <summary>
		/// Gets or sets the actual issued string value from the XML.
		/// </summary>
		public string IssuedDateString
		{
			get
			{
				string sReturn = this.EntryNode.GetSubNode ("issued").InnerText;
				return sReturn;
			}
			set 
			{ 
				this.bIssuedDate = false;
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("issued"));
				}
				else
				{
					this.EntryNode.GetSubNode ("issued").InnerText = value;
				}
			}
		}
		// private links collection object cache
		private AtomLinkList _links = null;
		/// <summary>
		/// A collection of <b>link</b> elements pertaining to this atom:entry.
		/// </summary>
		public AtomLinkList Links
		{
			get
			{
				if(this._links == null)
				{
					this._links = new AtomLinkList (this.EntryNode);
				}
				return this._links;
			}
		}
		/// <summary>
		/// Convenience accessor to retrieve the link where relationship="alternate"
		/// and atype="text/html".
		/// </summary>
		/// <remarks>if the record doesn't exist in the XML the <see cref="AtomEntry.PrimaryLinkUrl"/> object set accessor will create it.</remarks>
		public string PrimaryLinkUrl
		{
			get
			{
				// This returns the first link that has an alternate relationship; the link's type
				// is not checked.
				foreach(AtomLink a in this.Links)
				{
					foreach(FeedRelationship r in a.Relationships.Relationships)
					{
						if(r == FeedRelationship.Alternate)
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
					foreach(FeedRelationship r in a.Relationships.Relationships)
					{
						if(r == FeedRelationship.Alternate)
						{
							a.Href = value;
							return;
						}
					}
				}
				// not found. create a new one
				AtomLink _link = this.Links.Create ();
				_link.Relationships.Add (FeedRelationship.Alternate);
				_link.Href = value;
				return;
			}
		}
		/// <summary>
		/// The summary for this entry.
		/// </summary>
		public string Summary
		{
			get 
			{ 
				string sReturn = this.EntryNode.GetSubNode("summary").InnerText; 
				return sReturn;
			}
			set
			{
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("summary"));
				}
				else
				{
					this.EntryNode.GetSubNode("summary").InnerText = value;
				}
			}
		}
		private AtomPerson _author = null;
		/// <summary>
		/// Retrieves the author of this entry.
		/// </summary>
		public AtomPerson Author
		{
			get
			{
				if(this._author == null)
				{
					this._author = new AtomPerson (this.EntryNode.GetSubNode ("author"));
				}
				return this._author;
			}
		}
		private AtomContributorList _contribs = null;
		/// <summary>
		/// Retrieves a collection of contributors of this entry.
		/// </summary>
		public AtomContributorList Contributors
		{
			get
			{
				if(this._contribs == null)
				{
					this._contribs = new AtomContributorList (this.EntryNode);
				}
				return this._contribs;
			}
		}
		/// <summary>
		/// Retrieves the last time this entry has been changed.
		/// </summary>
		public DateTime ModifiedDate
		{
			get
			{
				string sModDate = this.ModifiedDateString;
				// Reading the date of an entry that has none stamps the current time into the XML.
				if(sModDate == "")
				{
					//create a new modified file and set it
					sModDate = MiscUtil.DateToRFC1123String (DateTime.Now, true);
					this.ModifiedDateString = sModDate;
				}
				// ParseDateTime internally sets a non-utf time to UTC
				return MiscUtil.ParseDateTime (sModDate);
			}
			set
			{
				// Stored values are always UTC, whatever the DateTime's Kind.
				value = value.ToUniversalTime ();
				this.ModifiedDateString = MiscUtil.DateToRFC1123String (value, false);
			}
		}
		/// <summary>
		/// Gets or sets the actual string value of the modified date for this entry.
		/// </summary>
		public string ModifiedDateString
		{
			get
			{
				string sReturn = this.EntryNode.GetSubNode ("modified").InnerText;
				return sReturn;
			}
			set 
			{ 
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("modified"));
				}
				else
				{
					this.EntryNode.GetSubNode ("modified").InnerText = value;
				}
			}
		}
		/// <summary>
		/// Retrieves the created <see cref="System.DateTime"/> of this element.
		/// </summary>
		public DateTime CreatedDate
		{
			get
			{
				string sCreatedDate = this.CreatedDateString;
				if(sCreatedDate == "")
				{
					//create a new modified file and set it
					sCreatedDate = MiscUtil.DateToRFC1123String (DateTime.Now, true);
					this.CreatedDateString = sCreatedDate;
				}
				// ParseDateTime internally sets a non-utf time to UTC
				return MiscUtil.ParseDateTime(sCreatedDate);
			}
			set
			{
				value = value.ToUniversalTime();
				this.CreatedDateString = MiscUtil.DateToRFC1123String (value, false);
			}
		}
		/// <summary>
		/// The actual string value of the <b>created</b> element.
		/// </summary>
		public string CreatedDateString
		{
			get
			{
				string sReturn = this.EntryNode.GetSubNode ("created").InnerText;
				return sReturn;
			}
			set 
			{ 
				if(value == "__BLOGOBJECTS_REMOVE_VALUE")
				{
					this.EntryNode.RemoveChild(this.EntryNode.GetSubNode("created"));
				}
				else
				{
					this.EntryNode.GetSubNode ("created").InnerText = value;
				}
			}
		}
		private AtomContentList _contents = null;
		/// <summary>
		/// Retrieves a collection of <b>content</b> elements containted within this entry instance.
		/// </summary>
		public AtomContentList Contents
		{
			get
			{
				if(this._contents == null)
				{
					this._contents = new AtomContentList (this.EntryNode);
				}
				return this._contents;
			}
		}
		/// <summary>
		/// This is a helper method that works out the correct content string for parsing.
		/// </summary>
		public string DefaultContentString
		{
			get
			{
				AtomContentList _contents = this.Contents;
				// multipart/alternative content will actually be found in subordinate content elements
				if(_contents.Default.MimeType == "multipart/alternative")
				{
					return _contents.Default.SubContents.Default.Value.ToString ();
				}
				else
				{
					return _contents.Default.Value.ToString ();
				}
			}
		}
		#endregion
	}
}
