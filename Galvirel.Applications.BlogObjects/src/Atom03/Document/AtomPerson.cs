using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulates an <b>Atom</b> person construct (eg. <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.3">
	/// atom:author</a>,<a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.4">atom:author</a>
	/// , or <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.5">atom:contributor</a>) and its subordinate elements.
	/// </summary>
	public class AtomPerson : IPerson
    {
		// the person base node to encapsulate
		private XmlNode _baseNode;

        /// <summary>
        /// Constructs a new instance of AtomPerson that refers to a given person construct base node. 
        /// </summary>
        /// <param name="baseNode">The person construct element to encapsulate.</param>
		public AtomPerson(XmlNode baseNode)
		{
			// Every member calls GetSubNode on this node, so a null base node fails on first
			// access.
			this._baseNode = baseNode;
		}

		/// <summary>
		/// Gets the person construct element (eg. <a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.4">atom:author</a>,<a href="http://atompub.org/2004/10/14/draft-ietf-atompub-format-02.html#rfc.section.4.2.5">atom:contributor</a>) instance that is encapsulated by this AtomPerson instance.
		/// </summary>
		/// <remarks>This object is primarily for internal use only.</remarks>
		protected internal XmlNode BaseNode{ get{ return this._baseNode;} }
		/// <summary>
		/// Gets or sets the child element <b>name</b> of an Atom person construct element.
		/// </summary>
		public string Name
		{
			// Each read goes through GetSubNode, which creates any missing child element.
			get{ return this._baseNode.GetSubNode ("name").InnerText; }
			set{ this._baseNode.GetSubNode ("name").InnerText = value; }
		}
		/// <summary>
		/// Gets or sets the child element <b>nickname</b> of an Atom person construct element.
		/// </summary>
		public string Nickname{ get{ return this._baseNode.GetSubNode ("nickname").InnerText; } 
		set{ this._baseNode.GetSubNode ("nickname").InnerText = value; } }
		/// <summary>
		/// Gets or sets the child element <b>email</b> of an Atom person construct element.
		/// </summary>
		public string Email{ get{ return this._baseNode.GetSubNode ("email").InnerText; } 
		set{ this._baseNode.GetSubNode ("email").InnerText = value; } }
		/// <summary>
		/// Gets or sets the child element <b>url</b> of an Atom person construct element.
		/// </summary>
		public string Url{ get{ return this._baseNode.GetSubNode ("url").InnerText; } 
		set{ this._baseNode.GetSubNode ("url").InnerText = value; } }
	}
}
