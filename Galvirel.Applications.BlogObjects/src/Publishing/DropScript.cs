/*
 * Backs a script with an XML element instead of private fields. Language, id, src, resetCtrl,
 * locked and remote are read and written as attributes of ScriptNode, and the script text is the
 * element's inner text, so every property edit lands directly in the owning document.
 */
using System;
using System.Xml;
using Galvirel;
using Galvirel.Applications.BlogObjects;

namespace Galvirel.Applications.BlogObjects.Publishing
{
	public class DropScript : Script
	{
		internal XmlNode ScriptNode;
		public DropScript(XmlNode scriptNode)
		{
			ScriptNode = scriptNode;
		}

		public override string Language
		{
			get
			{
				return XmlUtil.GetXmlAttribute(ScriptNode, "language");
			}
			set
			{
				XmlUtil.SetXmlAttribute(ScriptNode, "language", value);
			}
		}

		public override string Id
		{
			get
			{
				return XmlUtil.GetXmlAttribute(ScriptNode, "id");
			}
			set
			{
				XmlUtil.SetXmlAttribute(ScriptNode, "id", value);
			}
		}

		public override string Value
		{
			get
			{
				// Reads only the inner text, so unlike the base getter the src attribute is not
				// consulted here.
				return ScriptNode.InnerText;
			}
			set
			{
				ScriptNode.InnerText = value;
			}
		}

		public override string SourceFile
		{
			get
			{
				return XmlUtil.GetXmlAttribute(ScriptNode, "src");
			}
			set
			{
				string SrcPath = value;
				try{if (System.IO.File.Exists(SrcPath)){SrcPath = "file:///" + SrcPath.Replace("\\", "/");}}catch{}

				XmlUtil.SetXmlAttribute(ScriptNode, "src", SrcPath);
			}
		}

		public override bool ResetScriptControl
		{
			get{
				return MiscUtil.CBln(XmlUtil.GetXmlAttribute(ScriptNode, "resetCtrl"));
			}

			set{XmlUtil.SetXmlAttribute(ScriptNode, "resetCtrl", value.ToString());}
		}

		public override bool Locked
		{
			get{return MiscUtil.CBln(XmlUtil.GetXmlAttribute(ScriptNode, "locked"));}
			set{XmlUtil.SetXmlAttribute(ScriptNode, "locked", value.ToString());}
		}

		public override bool Remote
		{
			get{return MiscUtil.CBln(XmlUtil.GetXmlAttribute(ScriptNode, "remote"));}
			set{XmlUtil.SetXmlAttribute(ScriptNode, "remote", value.ToString());}
		}
	}
}
