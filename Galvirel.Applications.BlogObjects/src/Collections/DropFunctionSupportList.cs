/*
 * Stores named feature flags under a supports child of a given XML node as feature elements, each
 * with a name attribute, a supported attribute and its description as inner text. Features can be
 * read or set by name or by position, and setting a flag or description for an unknown name
 * creates the element. Everything is read from and written to the XML directly.
 */
using System.Xml;

using Galvirel;

namespace Galvirel.Applications.BlogObjects.Collections
{
	public class DropFunctionSupportList
	{
		private XmlNode SupportsNode;
		public DropFunctionSupportList(XmlNode dropNode)
		{
			// Creates the supports element if it is missing, so every other member can rely on
			// SupportsNode being set.
			this.SupportsNode = dropNode.SelectSingleNode("supports");
			if( this.SupportsNode == null)
			{
				this.SupportsNode = dropNode.OwnerDocument.CreateElement("supports");
				dropNode.AppendChild(this.SupportsNode);
			}
		}

		public bool this[string feature] 
		{ 
			get 
			{
				// The name is placed unescaped between double quotes inside the XPath text. A
				// feature with no element reads as false.
				XmlNode newNode = this.SupportsNode.SelectSingleNode(@"feature[@name=""" + feature + @"""]");
				if( newNode != null )
					return MiscUtil.CBln(newNode.Attributes["supported"].Value);
				return false;
			} 
			set 
			{
				XmlNode featureNode = this.SupportsNode.SelectSingleNode(@"feature[@name=""" + feature + @"""]");
				if( featureNode != null )
				{
					// A bool's ToString gives True or False, and that text is what is stored in
					// the attribute.
					featureNode.Attributes["supported"].Value = value.ToString();
				}else{
					featureNode = this.SupportsNode.OwnerDocument.CreateElement("feature");
					XmlAttribute nameAttr = this.SupportsNode.OwnerDocument.CreateAttribute("name");
					nameAttr.Value = feature;
					featureNode.Attributes.SetNamedItem(nameAttr);

					XmlAttribute supported = this.SupportsNode.OwnerDocument.CreateAttribute("supported");
					supported.Value = value.ToString();
					featureNode.Attributes.SetNamedItem(supported);

					this.SupportsNode.AppendChild(featureNode);
				}
			} 
		} 
		/// <summary>
		/// Position counts feature elements only. An index out of range reads false, and setting it
		/// changes nothing.
		/// </summary>
		public bool this[int index] 
		{ 
			get 
			{ 
					
				XmlNodeList nList = this.SupportsNode.SelectNodes("feature");
				for(int i = 0; i < nList.Count; i++)
				{
					XmlNode pNode = nList[i];
					if( i == index )
						return MiscUtil.CBln(pNode.Attributes["supported"].Value); 
				}
				return false;
			} 

			set 
			{ 
					
				XmlNodeList nList = this.SupportsNode.SelectNodes("feature");
				for(int i = 0; i < nList.Count; i++)
				{
					XmlNode pNode = nList[i];
					if( i == index )
						pNode.Attributes["supported"].Value = value.ToString();
				}
			} 
		} 
		
		public string get_Description( string feature )
		{
			// A feature without an element has an empty description.
			XmlNode featureNode = this.SupportsNode.SelectSingleNode(@"feature[@name=""" + feature + @"""]");
			if( featureNode != null )
			{
				return featureNode.InnerText;
			}
			return "";
		}


		public void set_Description( string feature, string value )
		{
			XmlNode featureNode = this.SupportsNode.SelectSingleNode(@"feature[@name=""" + feature + @"""]");
			if( featureNode != null )
			{
				// Setting InnerText replaces all existing children of the feature element with
				// this text.
				featureNode.InnerText = value;
			}else{
				featureNode = this.SupportsNode.OwnerDocument.CreateElement("feature");
				XmlAttribute nameAttr = this.SupportsNode.OwnerDocument.CreateAttribute("name");
				nameAttr.Value = feature;
				featureNode.Attributes.SetNamedItem(nameAttr);

				XmlAttribute supported = this.SupportsNode.OwnerDocument.CreateAttribute("supported");
				// A feature first created by setting its description starts out unsupported.
				supported.Value = "False";
				featureNode.Attributes.SetNamedItem(supported);

				featureNode.InnerText = value;
				this.SupportsNode.AppendChild(featureNode);
			}
		}
	}

}
