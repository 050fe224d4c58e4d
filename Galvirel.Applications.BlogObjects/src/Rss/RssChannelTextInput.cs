/*
 * Wraps the textInput element of an RSS channel and exposes its title, description, name and link
 * children as string properties that read and write the XML directly. One constructor finds or
 * creates the element under the channel node, while the other wraps a node the caller already
 * holds. The == operator compares the wrapped XML nodes rather than the wrapper objects.
 */
using System;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using XmlUtil = Galvirel.XmlUtil;
using Galvirel.Applications.BlogObjects.Collections;
using Galvirel.Applications.BlogObjects.Rss;

namespace Galvirel.Applications.BlogObjects.Rss
{
	/// <summary>
	///		Summary description for RssChannelTextInput.
	/// </summary>
	public class RssChannelTextInput
	{
		protected RssChannel InnerChannel;
		protected XmlNode InnerTextInputNode;

		internal RssChannelTextInput(RssChannel channel)
		{
			InnerChannel = channel;
			// Only the first textInput child is used if the channel contains several.
			XmlNode textInput = channel.ChannelNode.SelectSingleNode("textInput");
			bool NewNodeFlag = false;

			if (textInput == null)
			{
				// A missing element is created in the channel's own document and inserted as the
				// first child of the channel node.
				textInput = channel.ChannelNode.OwnerDocument.CreateElement("textInput");
				channel.ChannelNode.PrependChild(textInput);
				NewNodeFlag = true;
			}
			InnerTextInputNode = textInput;

			// Only a freshly created element goes through PreConfig; an existing one is left
			// exactly as found.
			if (NewNodeFlag)
			{
				PreConfig();
			}
		}
		internal RssChannelTextInput(RssChannel channel, XmlNode textInputNode)
		{
			InnerChannel = channel;
			InnerTextInputNode = textInputNode;
		}

		protected internal RssChannel RssChannel
		{
			get { return InnerChannel; }
		}
		protected internal XmlNode TextInputNode
		{
			get { return InnerTextInputNode; }
		}

		public string Title
		{
			get { return Galvirel.XmlUtil.GetSubNode(TextInputNode, "title").InnerText; }
			set { Galvirel.XmlUtil.GetSubNode(TextInputNode, "title").InnerText = value; }
		}
		public string Description
		{
			get { return Galvirel.XmlUtil.GetSubNode(TextInputNode, "description").InnerText; }
			set { Galvirel.XmlUtil.GetSubNode(TextInputNode, "description").InnerText = value; }
		}
		public string Name
		{
			get { return Galvirel.XmlUtil.GetSubNode(TextInputNode, "name").InnerText; }
			set { Galvirel.XmlUtil.GetSubNode(TextInputNode, "name").InnerText = value; }
		}
		public string Link
		{
			get { return Galvirel.XmlUtil.GetSubNode(TextInputNode, "link").InnerText; }
			set { Galvirel.XmlUtil.GetSubNode(TextInputNode, "link").InnerText = value; }
		}

		private void PreConfig()
		{
			// Each property is read and assigned back to itself, so every child name passes
			// through GetSubNode on both the get and the set path, in the order name, link, title,
			// description.
			Name = Name;
			Link = Link;
			Title = Title;
			Description = Description;
		}

		public static bool operator ==(RssChannelTextInput a, RssChannelTextInput b)
		{
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((System.Object)a == null) || ((System.Object)b == null))
            {
                return false;
            }

            // Two wrappers are equal when they hold the same XmlNode instance, even when the
            // wrapper objects are distinct.
            return (a.TextInputNode== b.TextInputNode);
        }
		public static bool operator !=(RssChannelTextInput a, RssChannelTextInput b)
		{
			return (!(a == b));
		}
		public override bool Equals(object obj)
		{
			// Equals and GetHashCode keep the base object's reference identity, not the node
			// comparison that == uses.
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode ();
		}
	}
}
