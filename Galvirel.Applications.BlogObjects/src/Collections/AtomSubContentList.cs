/*
 * Specialises the inherited content list so its items are AtomSubContent wrappers over content
 * child elements, and adds a Default property that marks and finds one of them. Default is kept in
 * the XML as a default attribute on the chosen element, so it survives the list object itself.
 */
using System.Xml;

using Galvirel.Applications.BlogObjects.Atom03.Document;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class AtomSubContentList : AtomContentList
	{
		public AtomSubContentList(XmlNode ownerNode) : base(ownerNode)
		{}

        /// <summary>
        /// Creates an empty content element in the owner's document and appends it as the last
        /// child before wrapping it.
        /// </summary>
        public override AtomContentAbstract Create()
        {
            XmlNode content = this.OwnerNode.OwnerDocument.CreateElement("content");
            this.OwnerNode.AppendChild(content);
            return new AtomSubContent(content);
        }

        public AtomSubContent Default
        {
            get 
            {
                // Marked defaults are searched by the values true, 1 and yes, in that order; if
                // one element says yes and a later one says true, the later one wins.
                XmlNode content = this.OwnerNode.SelectSingleNode(@"content[@default=""true""]");
                if (content != null)
                    return new AtomSubContent(content);
                content = this.OwnerNode.SelectSingleNode(@"content[@default=""1""]");
                if (content != null)
                    return new AtomSubContent(content);
                content = this.OwnerNode.SelectSingleNode(@"content[@default=""yes""]");
                if (content != null)
                    return new AtomSubContent(content);

                //	if none of them are default, return the first one.
                content = Galvirel.XmlUtil.GetSubNode(this.OwnerNode, "content");
                return new AtomSubContent(content);
            }
            set 
            {
                // Clears the default attribute from every child of the owner, not only content
                // elements, so at most the new value ends up marked.
                foreach(XmlNode tmp in this.OwnerNode.ChildNodes)
                {
                    if (tmp.Attributes.GetNamedItem("default") != null)
                        tmp.Attributes.RemoveNamedItem("default");
                }
                // The attribute is created in the value's own document, because SetNamedItem needs
                // an attribute from the same document as the element.
                XmlAttribute defaultAttr = value.ContentNode.OwnerDocument.CreateAttribute("default");
                defaultAttr.Value = "true";
                value.ContentNode.Attributes.SetNamedItem(defaultAttr);
            }
        }

        /// <summary>
        /// Overridden so inherited position-based reads return AtomSubContent wrappers over the
        /// content children.
        /// </summary>
        protected override AtomContentAbstract GetItem(int index)
        {
            XmlNodeList subNodes = this.OwnerNode.SelectNodes("content");
            return new AtomSubContent(subNodes[index]);
        }
	}
}
