using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulates an Atom &lt;atom:content &gt; element. This instance is a sub content element in respect to its containing parent content node.
	/// </summary>
	public class AtomSubContent : AtomContentAbstract
	{
        /// <summary>
        /// Constructs a new instance with a given content node to be encapsulated.
        /// </summary>
        /// <param name="contentNode"><see cref="System.Xml.XmlNode"/>which the new content instance will wrap.</param>
		public AtomSubContent(XmlNode contentNode) : base(contentNode){}
	}
}
