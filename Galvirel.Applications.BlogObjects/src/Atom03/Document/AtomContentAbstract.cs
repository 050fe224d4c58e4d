using System;
using System.Collections.Generic;
using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Abstract definition of an <b>Atom</b> content element.
	/// </summary>
	public abstract class AtomContentAbstract
	{
		// private XmlNode to tbe encapsulated
		private XmlNode _contentNode;
		/// <summary>
		/// Used by MimeType when the content node carries no type attribute and has no nested
		/// content children.
		/// </summary>
		private static string _defaultMimeType = "application/xhtml+xml";
        /// <summary>
        /// Constructs a new instance with a given content node to be encapsulated.
        /// </summary>
        /// <param name="contentNode"><see cref="System.Xml.XmlNode"/> node which the new content instance will wrap.</param>
		public AtomContentAbstract(XmlNode contentNode)
		{
			if(contentNode == null)
            {
				// A null node is rejected here, so every member below may dereference the wrapped
				// node without checking.
				throw new ArgumentException("Null reference to content node.");
            }
			_contentNode = contentNode;
		}

		// accessor to the encapuslated content XML node
		/// <summary>
		/// The XmlNode wrapped by this object.
		/// </summary>
		protected internal virtual XmlNode ContentNode{ get{ return _contentNode; } }
		/// <summary>
		/// The value of the encapsulated content XML node object.
		/// </summary>
		/// <remarks>This property is instructed by the current mode of the content and will return the value conformingly. For example, when this content is in escaped mode, this property would return the unescaped text.</remarks>
		public virtual object Value
		{ 
			get
			{ 
				// The mode attribute decides how the node's text is read: Base64 returns a byte
				// array, Escaped returns plain text, and anything else returns the raw inner
				// markup.
				switch(Mode)
				{
					case ContentMode.Base64:
						return Convert.FromBase64String(_contentNode.InnerText);
					case ContentMode.Escaped:
						return _contentNode.InnerText;
					case ContentMode.Xml:
					default:
						return _contentNode.InnerXml;
				}
			}
			set
            {
				// a value of type string was passed in
				if(value.GetType() == typeof(string))
                {
					switch(Mode)
					{
						case ContentMode.Xml:
							// Plain-text content is never written as markup; the mode is switched
							// to Escaped so that characters such as '<' are stored as text instead
							// of being parsed.
							if(this.MimeType == "text/plain")
							{
								this.Mode = ContentMode.Escaped;
								_contentNode.InnerText = (string)value;
							}
							else
							{
								_contentNode.InnerXml = (string)value;
							}
							break;
						case ContentMode.Escaped:
							_contentNode.InnerText = (string)value;
							break;
						// Base64 content cannot hold a string directly, so the mode falls back to
						// Escaped before the text is written.
						case ContentMode.Base64:
							// set this one to escaped
							this.Mode = ContentMode.Escaped;
							_contentNode.InnerText = (string)value;
							break;
					}
				}
				// a value of type XmlNode was passed in
				else if(value is XmlNode)
				{
					switch(Mode)
					{
						case ContentMode.Xml:
							// OuterXml keeps the passed node's own element, so the node becomes a
							// child of the content element rather than just having its contents
							// copied.
							_contentNode.InnerXml = ((XmlNode)value).OuterXml;
							break;
						case ContentMode.Escaped:
							_contentNode.InnerText = ((XmlNode)value).InnerText;
							break;
						case ContentMode.Base64:
							this.Mode = ContentMode.Escaped;
							_contentNode.InnerText = ((XmlNode)value).InnerText;
							break;
					}
				}
				// a value of type base64Binary was passed in
				else if(value.GetType() == typeof(Byte[]))
				{
					// if we're in collection mode, we have to remove the nodes
					// first before setting to base64
					if(Mode == ContentMode.Collection)
					{
						// Collection mode holds nested content elements; they must be cleared, or
						// the base64 text would be mixed in with them.
						_contentNode.RemoveAll();
					}
					Mode = ContentMode.Base64;
					_contentNode.InnerText = Convert.ToBase64String((Byte[])value);
				}
				// anything else in obj form
				else
				{
					// Any other type is stored through its ToString text, and the mode is switched
					// to Escaped.
					this.Mode = ContentMode.Escaped;
					_contentNode.InnerText = value.ToString();
				}
            }
		}

		/// <summary>
		/// Converts the content value into a string format.
		/// </summary>
		/// <returns>A string representing the value of this content node.</returns>
		public override string ToString()
		{
			return this.Value.ToString ();
		}

		/// <summary>
		/// The mime type (content type) of this content element instance. Basically, [mime class/mime subtype].
		/// </summary>
		public virtual string MimeType
		{ 
			get
			{
				string sReturn;
				sReturn = _contentNode.GetXmlAttribute("type");
				// An empty type attribute falls back to "multipart/alternative" when nested
				// content children exist, and to the shared default otherwise.
				if(sReturn.Trim() == "")
				{
					if(this._contentNode.SelectNodes("content").Count > 0)
					{
						sReturn = "multipart/alternative";
					}
					else
					{
						sReturn = DefaultMimeType;
					}
				}
				return sReturn; 
			}
			set
			{
				_contentNode.SetXmlAttribute ("type", value);
				if(value == "multipart/alternative")
				{
					this.Mode = ContentMode.Collection;
				}
			}
		}
		/// <summary>
		/// The mode of this content element instance.
		/// </summary>
		public virtual ContentMode Mode
		{ 
			// The parse is case-insensitive, because the setter writes the mode in lower case. A
			// missing mode attribute means xml, as Atom 0.3 defines; an unknown one makes Enum.Parse throw.
			get{ return _contentNode.GetXmlAttribute ("mode") == "" ? ContentMode.Xml : (ContentMode)Enum.Parse(typeof(ContentMode), _contentNode.GetXmlAttribute ("mode"), true); }
			set
			{
				// The previous mode is read before the attribute is overwritten, because the
				// escaped-text repair below depends on it.
				ContentMode _prevMode = this.Mode;

				_contentNode.SetXmlAttribute ("mode", value.ToString().ToLower ());

				if(value == ContentMode.Collection)
				{
					// remove any value or childnodes that aren't content type nodes
					List<XmlNode> _children = new List<XmlNode>();
					// The children are copied into a list first, because removing nodes while
					// enumerating the live ChildNodes would skip some of them.
					foreach(XmlNode n in _contentNode.ChildNodes)
					{
						_children.Add(n);
					}
					foreach(XmlNode n in _children)
					{
						if(n.Name != "content")
						{
							_contentNode.RemoveChild (n);
						}
					}
					// remove the mode attribute from the content node
					_contentNode.RemoveXmlAttribute ("mode");
					// set the mime type appropriately
					if(this.MimeType != "multipart/alternative")
					{
						// The check stops the MimeType setter from calling back into this setter
						// in an endless loop.
						this.MimeType = "multipart/alternative";
					}
				}
				// this fixes a bug with Atompub that returns XML content that is supposed to be escaped (mode="escaped"). It shows up with an actual block of text indented inside of the <content>-node. We need to make sure that we re-escape the markup there.
				else if(_prevMode == ContentMode.Escaped && value == ContentMode.Xml && _contentNode.InnerText != "")
				{
					// Only a change to xml mode reparses the escaped text as markup. If that text
					// is not well-formed XML, the assignment throws.
					_contentNode.InnerXml = _contentNode.InnerText;
				}

			}
		}

		/// <summary>
		/// The default mime type for all content elements that don't have a defined mime type specified.
		/// </summary>
		public static string DefaultMimeType
		{
			get{ return AtomContentAbstract._defaultMimeType; }
			set{ AtomContentAbstract._defaultMimeType = value; }
		}

	}
}
