using System;
using System.Xml;
using Galvirel;

namespace Galvirel.Applications.BlogObjects.Atom03.Document
{
	/// <summary>
	/// Encapsulates an <a href="http://atompub.org/">Atom</a> <b>atom:generator</b> element within an <b>Atom</b> document.
	/// </summary>
	public class AtomGenerator
	{
		// private cache for the generator node
		private XmlNode _generatorNode;

		/// <summary>
		/// Constructs a new <b>atom:generator</b> instance, encapsulating an existing node.
		/// </summary>
		/// <param name="generatorNode">The node to encapsulate in the constructed object.</param>
		public AtomGenerator(XmlNode generatorNode)
        {
			// A null node is not checked here; it fails on first use.
			this._generatorNode = generatorNode;
        }

		/// <summary>
		/// Gets/sets the generator name that will be stored in the atom:generator element.
		/// </summary>
		public string Name
		{ 
			get{ return this._generatorNode.InnerText; }
			set{ this._generatorNode.InnerText = value; }
		}
		/// <summary>
		/// Gets/sets the generator url that will be stored into the atom:generator element attribute.
		/// </summary>
		public string Url
		{
			get 
			{ 
				return this._generatorNode.GetXmlAttribute("url");
			}
			set
			{
				this._generatorNode.SetXmlAttribute("url", value);
			}
		}
		/// <summary>
		/// Gets/sets the generator version number that will be stored into the atom:generator element attribute.
		/// </summary>
		public Version Version
		{
			get 
			{ 
				string sVersion = this._generatorNode.GetXmlAttribute("version").Trim();
				int iEnd = 0;
				while(iEnd < sVersion.Length && ((sVersion[iEnd] >= '0' && sVersion[iEnd] <= '9') || sVersion[iEnd] == '.'))
				{
					iEnd++;
				}
				sVersion = sVersion.Substring(0, iEnd).Trim('.');
				if(sVersion == "")
				{
					// A missing version is reported as 1.0. Only the leading numeric part of
					// the attribute is used.
					sVersion = "1.0";
				}
				else if(sVersion.IndexOf('.') < 0)
				{
					sVersion += ".0";
				}
				return new Version(sVersion);
			}
			set
			{
				this._generatorNode.SetXmlAttribute("version", value.ToString ());
			}
		}
	}
}
