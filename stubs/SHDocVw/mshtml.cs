// Stand-in for the Internet Explorer HTML engine's interop types (mshtml): a small in-memory
// document whose body keeps its HTML, its inline style and its attributes.
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	public interface IHTMLStyle
	{
		string cssText { get; set; }
		object backgroundColor { get; set; }
		object color { get; set; }
		string fontFamily { get; set; }
		object fontSize { get; set; }
		string fontStyle { get; set; }
		string fontWeight { get; set; }
		string border { get; set; }
		string borderColor { get; set; }
		string cursor { get; set; }
		object marginLeft { get; set; }
		object marginRight { get; set; }
		object marginTop { get; set; }
		object marginBottom { get; set; }
	}

	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		string innerText { get; set; }
		string outerHTML { get; set; }
		IHTMLStyle style { get; }
		object getAttribute(string strAttributeName, int lFlags);
		void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
	}

	public interface IHTMLBodyElement
	{
		IHTMLTxtRange createTextRange();
	}

	public interface IHTMLEventObj
	{
		string type { get; }
	}

	public interface IHTMLWindow2
	{
		object execScript(string code, string language);
		IHTMLEventObj @event { get; }
	}

	public interface IHTMLSelectionObject
	{
		object createRange();
		void empty();
		void clear();
		string type { get; }
	}

	public interface IHTMLTxtRange
	{
		string text { get; }
		string htmlText { get; }
		void pasteHTML(string html);
		bool execCommand(string cmdID, bool showUI, object value);
		object queryCommandValue(string cmdID);
		bool findText(string String, int count = 1073741823, int Flags = 0);
		void select();
	}

	public interface IHTMLControlRange
	{
		IHTMLElement commonParentElement();
		bool execCommand(string cmdID, bool showUI, object value);
	}

	public interface IHTMLDocument2
	{
		IHTMLElement body { get; }
		IHTMLSelectionObject selection { get; }
		IHTMLWindow2 parentWindow { get; }
		bool execCommand(string cmdID, bool showUI, object value);
		bool queryCommandEnabled(string cmdID);
		object queryCommandValue(string cmdID);
	}

	public interface IHTMLDocument4
	{
		bool fireEvent(string bstrEventName, ref object pvarEventObject);
	}

	public interface DispHTMLDocument : IHTMLDocument2
	{
		object ondataavailable { get; set; }
	}

	public interface HTMLDocument : DispHTMLDocument
	{
	}

	/// <summary>The inline style of an element, kept as an ordered list of CSS properties.</summary>
	public class HTMLStyleClass : IHTMLStyle
	{
		private ArrayList names = new ArrayList();
		private Hashtable values = new Hashtable();

		/// <summary>Reads a property ("" when unset).</summary>
		public string Get(string name)
		{
			string v = (string)values[name.ToLower()];
			return v == null ? "" : v;
		}

		/// <summary>Sets a property; null or "" removes it.</summary>
		public void Set(string name, object value)
		{
			name = name.Trim().ToLower();
			// Any value is kept as its trimmed text with no check of the CSS value, unlike
			// Internet Explorer, which rejects an invalid value for a property with an error.
			string v = value == null ? "" : value.ToString().Trim();
			if(v == "")
			{
				names.Remove(name);
				values.Remove(name);
				return;
			}
			if(!values.ContainsKey(name)) names.Add(name);
			values[name] = v;
		}

		public string cssText
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach(string name in names)
				{
					if(sb.Length > 0) sb.Append("; ");
					sb.Append(name.ToUpper()).Append(": ").Append(values[name]);
				}
				return sb.ToString();
			}
			set
			{
				names.Clear();
				values.Clear();
				if(value == null) return;
				foreach(string decl in value.Split(';'))
				{
					int colon = decl.IndexOf(':');
					if(colon > 0) Set(decl.Substring(0, colon), decl.Substring(colon + 1));
				}
			}
		}

		public object backgroundColor { get { return Get("background-color"); } set { Set("background-color", value); } }
		public object color { get { return Get("color"); } set { Set("color", value); } }
		public string fontFamily { get { return Get("font-family"); } set { Set("font-family", value); } }
		public object fontSize { get { return Get("font-size"); } set { Set("font-size", value); } }
		public string fontStyle { get { return Get("font-style"); } set { Set("font-style", value); } }
		public string fontWeight { get { return Get("font-weight"); } set { Set("font-weight", value); } }
		public string border { get { return Get("border"); } set { Set("border", value); } }
		public string borderColor { get { return Get("border-color"); } set { Set("border-color", value); } }
		public string cursor { get { return Get("cursor"); } set { Set("cursor", value); } }
		public object marginLeft { get { return Get("margin-left"); } set { Set("margin-left", value); } }
		public object marginRight { get { return Get("margin-right"); } set { Set("margin-right", value); } }
		public object marginTop { get { return Get("margin-top"); } set { Set("margin-top", value); } }
		public object marginBottom { get { return Get("margin-bottom"); } set { Set("margin-bottom", value); } }
	}
}
