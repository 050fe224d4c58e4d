// Stand-in for the Internet Explorer HTML engine's document (mshtml.HTMLDocument), its body
// element, window, selection, text ranges and undo manager. The body's HTML is kept as a string;
// editing commands change that string around the selected range; scripts run on Jint.
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Jint;
using Jint.Native;

namespace mshtml
{
	/// <summary>The document. It is made from the page an "about:" URL carries.</summary>
	public class HTMLDocumentClass : HTMLDocument, IHTMLDocument4
	{
		/// <summary>IID of IOleUndoManager, which is also the service id of the undo manager.</summary>
		internal static readonly Guid IID_IOleUndoManager = new Guid("D001F200-EF97-11CE-9BC9-00AA00608E01");
		internal static readonly Guid IID_IServiceProvider = new Guid("6d5140c1-7436-11ce-8034-00aa006009fa");

		internal string html = "";
		internal HTMLBodyClass bodyElement;
		internal HTMLSelectionClass selectionObject;
		internal object undoManager;
		/// <summary>Formats set at a collapsed selection, applied to the next HTML pasted there.</summary>
		internal Hashtable pending = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private object bodyObject;
		private HTMLWindowClass window;
		private Hashtable handlers = new Hashtable();
		private ArrayList undo = new ArrayList();
		private ArrayList redo = new ArrayList();
		private bool undoEnabled = true;

		public HTMLDocumentClass(string page)
		{
			bodyElement = new HTMLBodyClass(this);
			bodyObject = ComObject.Wrap(bodyElement, IID_IServiceProvider);
			undoManager = ComObject.Wrap(new OleUndoManager(this), IID_IOleUndoManager);
			selectionObject = new HTMLSelectionClass(this);
			window = new HTMLWindowClass(this);
			Match m = Regex.Match(page, @"<body\b([^>]*)>", RegexOptions.IgnoreCase);
			if(m.Success)
			{
				foreach(Match a in Regex.Matches(m.Groups[1].Value, "([\\w-]+)\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))"))
				{
					string value = a.Groups[2].Success ? a.Groups[2].Value : (a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value);
					bodyElement.setAttribute(a.Groups[1].Value, value, 0);
				}
				int end = page.IndexOf("</body>", m.Index + m.Length, StringComparison.OrdinalIgnoreCase);
				html = end < 0 ? page.Substring(m.Index + m.Length) : page.Substring(m.Index + m.Length, end - m.Index - m.Length);
			}
			else
			{
				html = Regex.Replace(page, @"</?(html|head|body)\b[^>]*>", "", RegexOptions.IgnoreCase);
			}
			selectionObject.Set(Home, Home);
		}

		public IHTMLElement body
		{
			get { return (IHTMLElement)bodyObject; }
		}

		public IHTMLSelectionObject selection
		{
			get { return selectionObject; }
		}

		public IHTMLWindow2 parentWindow
		{
			get { return window; }
		}

		/// <summary>Runs a command on the current selection.</summary>
		public bool execCommand(string cmdID, bool showUI, object value)
		{
			return ((IHTMLTxtRange)selectionObject.createRange()).execCommand(cmdID, showUI, value);
		}

		/// <summary>Undo and Redo are enabled while their stacks hold a step; other commands whenever known.</summary>
		public bool queryCommandEnabled(string cmdID)
		{
			switch(cmdID.ToLower())
			{
				case "undo": return undo.Count > 0;
				case "redo": return redo.Count > 0;
			}
			return HTMLTxtRangeClass.IsCommand(cmdID);
		}

		public object queryCommandValue(string cmdID)
		{
			return ((IHTMLTxtRange)selectionObject.createRange()).queryCommandValue(cmdID);
		}

		/// <summary>Raises an event ("onclick", "onkeypress", ...) as the engine does for user input: the script handler set on the document runs with it as window.event.</summary>
		public bool fireEvent(string bstrEventName, ref object pvarEventObject)
		{
			string type = bstrEventName.ToLower().Substring(2);
			if(handlers[type] is Delegate) window.Dispatch(new HTMLEventObjClass(type), "document.on" + type + "();");
			return true;
		}

		#region Event handler slots set by script
		public object ondataavailable { get { return handlers["dataavailable"]; } set { handlers["dataavailable"] = value; } }
		public object onkeydown { get { return handlers["keydown"]; } set { handlers["keydown"] = value; } }
		public object onkeyup { get { return handlers["keyup"]; } set { handlers["keyup"] = value; } }
		public object onkeypress { get { return handlers["keypress"]; } set { handlers["keypress"] = value; } }
		public object onmouseout { get { return handlers["mouseout"]; } set { handlers["mouseout"] = value; } }
		public object onmouseover { get { return handlers["mouseover"]; } set { handlers["mouseover"] = value; } }
		public object onmousedown { get { return handlers["mousedown"]; } set { handlers["mousedown"] = value; } }
		public object onmousemove { get { return handlers["mousemove"]; } set { handlers["mousemove"] = value; } }
		public object onmouseup { get { return handlers["mouseup"]; } set { handlers["mouseup"] = value; } }
		public object onclick { get { return handlers["click"]; } set { handlers["click"] = value; } }
		public object ondblclick { get { return handlers["dblclick"]; } set { handlers["dblclick"] = value; } }
		public object onactivate { get { return handlers["activate"]; } set { handlers["activate"] = value; } }
		public object ondeactivate { get { return handlers["deactivate"]; } set { handlers["deactivate"] = value; } }
		public object onfocusin { get { return handlers["focusin"]; } set { handlers["focusin"] = value; } }
		public object onfocusout { get { return handlers["focusout"]; } set { handlers["focusout"] = value; } }
		public object onmousewheel { get { return handlers["mousewheel"]; } set { handlers["mousewheel"] = value; } }
		public object onselectionchange { get { return handlers["selectionchange"]; } set { handlers["selectionchange"] = value; } }
		public object onselectstart { get { return handlers["selectstart"]; } set { handlers["selectstart"] = value; } }
		public object ondragstart { get { return handlers["dragstart"]; } set { handlers["dragstart"] = value; } }
		#endregion

		#region Content and undo
		/// <summary>Replaces the body's HTML as an undoable step; the selection collapses to the start.</summary>
		internal void SetHtml(string value)
		{
			string before = html;
			html = value;
			pending.Clear();
			selectionObject.Set(Home, Home);
			Recorded(before);
		}

		/// <summary>Puts the HTML a step started from on the undo stack, if the step changed it.</summary>
		internal void Recorded(string before)
		{
			if(before == html || !undoEnabled) return;
			undo.Add(before);
			redo.Clear();
		}

		internal void Undo()
		{
			Step(undo, redo);
		}

		internal void Redo()
		{
			Step(redo, undo);
		}

		private void Step(ArrayList from, ArrayList to)
		{
			if(from.Count == 0) return;
			to.Add(html);
			html = (string)from[from.Count - 1];
			from.RemoveAt(from.Count - 1);
			pending.Clear();
			selectionObject.Set(Home, Home);
		}

		/// <summary>Disabling the undo manager discards both stacks and stops recording.</summary>
		internal void EnableUndo(bool enable)
		{
			undoEnabled = enable;
			if(!enable)
			{
				undo.Clear();
				redo.Clear();
			}
		}

		/// <summary>Where the caret goes when the content is replaced: before the first text, past the tags the body starts with.</summary>
		internal int Home
		{
			get
			{
				int p = 0;
				while(p < html.Length && html[p] == '<' && html.IndexOf('>', p) >= 0) p = html.IndexOf('>', p) + 1;
				return p;
			}
		}

		internal bool Editable
		{
			get { return string.Equals(bodyElement.contentEditable, "true", StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>The document as a page, as SaveAs writes it.</summary>
		internal string Page
		{
			get { return "<html><head></head>" + bodyElement.outerHTML + "</html>"; }
		}
		#endregion

		#region Elements
		private static readonly Regex tagPattern = new Regex(@"<(/?)([a-zA-Z]\w*)[^>]*>");
		private static readonly string[] voidTags = {"BR", "HR", "IMG", "INPUT", "META", "LINK", "AREA", "BASE", "COL", "PARAM", "WBR"};

		/// <summary>The elements open at a position of the body's HTML, outermost first.</summary>
		internal ArrayList OpenAt(int pos)
		{
			ArrayList stack = new ArrayList();
			foreach(Match m in tagPattern.Matches(html))
			{
				if(m.Index + m.Length > pos) break;
				string name = m.Groups[2].Value.ToUpper();
				if(Array.IndexOf(voidTags, name) >= 0 || m.Value.EndsWith("/>")) continue;
				if(m.Groups[1].Value == "")
				{
					stack.Add(new HTMLElementSpan(name, m.Index, m.Index + m.Length, m.Value));
					continue;
				}
				for(int i = stack.Count - 1; i >= 0; i--)
				{
					if(((HTMLElementSpan)stack[i]).Name == name)
					{
						stack.RemoveRange(i, stack.Count - i);
						break;
					}
				}
			}
			foreach(HTMLElementSpan e in stack) e.FindClose(html);
			return stack;
		}

		/// <summary>True if the position lies inside a tag's angle brackets.</summary>
		internal bool InTag(int pos)
		{
			return html.LastIndexOf('<', Math.Max(pos - 1, 0)) > html.LastIndexOf('>', Math.Max(pos - 1, 0)) && pos > 0;
		}

		/// <summary>The body's text: line breaks and block ends become new lines, tags are dropped and entities decoded.</summary>
		internal static string HtmlToText(string html)
		{
			string s = Regex.Replace(html, @"<br\b[^>]*>|</(p|div|li|h[1-6]|blockquote)>|<hr\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<[^>]*>", "");
			return System.Net.WebUtility.HtmlDecode(s).TrimEnd('\r', '\n');
		}

		/// <summary>Text as HTML: the markup characters are escaped and new lines become BR.</summary>
		internal static string TextToHtml(string text)
		{
			string s = text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
			return s.Replace("\r\n", "<BR>").Replace("\n", "<BR>").Replace("\r", "<BR>");
		}
		#endregion
	}

	/// <summary>Where an element's start and end tags lie in the body's HTML.</summary>
	internal class HTMLElementSpan
	{
		public string Name;
		public string OpenTag;
		public int OpenStart, OpenEnd, CloseStart, CloseEnd;

		public HTMLElementSpan(string name, int openStart, int openEnd, string openTag)
		{
			Name = name;
			OpenStart = openStart;
			OpenEnd = openEnd;
			OpenTag = openTag;
		}

		/// <summary>Finds the matching end tag; an element never closed ends with the body.</summary>
		public void FindClose(string html)
		{
			int depth = 0;
			Regex same = new Regex(@"<(/?)" + Name + @"\b[^>]*>", RegexOptions.IgnoreCase);
			for(Match m = same.Match(html, OpenEnd); m.Success; m = m.NextMatch())
			{
				if(m.Groups[1].Value == "") depth++;
				else if(depth-- == 0)
				{
					CloseStart = m.Index;
					CloseEnd = m.Index + m.Length;
					return;
				}
			}
			CloseStart = CloseEnd = html.Length;
		}

		/// <summary>An attribute of the start tag, null when missing.</summary>
		public string Attribute(string name)
		{
			Match m = Regex.Match(OpenTag, "\\s" + name + "\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
			if(!m.Success) return null;
			return m.Groups[1].Success ? m.Groups[1].Value : (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value);
		}
	}

	/// <summary>The body element; its HTML lives in the document. It is handed out through ComObject.</summary>
	public class HTMLBodyClass : MarshalByRefObject, IHTMLElement, IHTMLBodyElement
	{
		private HTMLDocumentClass document;
		private HTMLStyleClass bodyStyle = new HTMLStyleClass();
		private Hashtable attributes = new Hashtable(StringComparer.OrdinalIgnoreCase);

		internal HTMLBodyClass(HTMLDocumentClass document)
		{
			this.document = document;
		}

		public string innerHTML
		{
			get { return document.html; }
			set { document.SetHtml(value == null ? "" : value); }
		}

		public string innerText
		{
			get { return HTMLDocumentClass.HtmlToText(document.html); }
			set { innerHTML = HTMLDocumentClass.TextToHtml(value == null ? "" : value); }
		}

		public string outerHTML
		{
			get
			{
				StringBuilder sb = new StringBuilder("<BODY");
				foreach(DictionaryEntry a in attributes) sb.Append(" ").Append(a.Key).Append("=\"").Append(a.Value).Append("\"");
				if(bodyStyle.cssText != "") sb.Append(" style=\"").Append(bodyStyle.cssText).Append("\"");
				return sb.Append(">").Append(innerHTML).Append("</BODY>").ToString();
			}
			set { throw new NotSupportedException("The body's outerHTML can't be set."); }
		}

		public IHTMLStyle style
		{
			get { return bodyStyle; }
		}

		/// <summary>Whether the user may edit the body: "true", "false" or "inherit" (the contentEditable attribute).</summary>
		public string contentEditable
		{
			get
			{
				object v = attributes["contentEditable"];
				return v == null ? "inherit" : v.ToString();
			}
			set { attributes["contentEditable"] = value; }
		}

		/// <summary>The style attribute is the inline style; other attributes are kept as given.</summary>
		public object getAttribute(string strAttributeName, int lFlags)
		{
			if(strAttributeName.ToLower() == "style") return bodyStyle;
			return attributes[strAttributeName];
		}

		public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
		{
			if(strAttributeName.ToLower() == "style") bodyStyle.cssText = (string)AttributeValue;
			else attributes[strAttributeName] = AttributeValue;
		}

		public IHTMLTxtRange createTextRange()
		{
			return new HTMLTxtRangeClass(document, 0, document.html.Length, false);
		}

		/// <summary>IServiceProvider.QueryService: the body serves the document's undo manager.</summary>
		public IntPtr QueryService(ref Guid guidService, ref Guid riid)
		{
			if(guidService != HTMLDocumentClass.IID_IOleUndoManager || riid != HTMLDocumentClass.IID_IOleUndoManager)
				throw new COMException("The service is not available.", unchecked((int)0x80004002));
			return Marshal.GetIUnknownForObject(document.undoManager);
		}
	}

	/// <summary>The document's undo manager (IOleUndoManager) as far as it is used: Enable.</summary>
	internal class OleUndoManager : MarshalByRefObject
	{
		private HTMLDocumentClass document;

		public OleUndoManager(HTMLDocumentClass document)
		{
			this.document = document;
		}

		public void Enable(bool Enable)
		{
			document.EnableUndo(Enable);
		}
	}

	/// <summary>The window: runs JScript against the document and holds the event being dispatched.</summary>
	public class HTMLWindowClass : IHTMLWindow2
	{
		private HTMLDocumentClass document;
		private Engine engine = null;
		private IHTMLEventObj currentEvent = null;

		internal HTMLWindowClass(HTMLDocumentClass document)
		{
			this.document = document;
		}

		/// <summary>Runs code in the page's global scope; "JScript" and "JavaScript" only.</summary>
		public object execScript(string code, string language)
		{
			string l = language == null ? "" : language.ToLower();
			if(l != "jscript" && l != "javascript")
				throw new NotSupportedException("Only JScript runs in this engine stand-in, not " + language + ".");
			GetEngine().Execute(code);
			return null;
		}

		public IHTMLEventObj @event
		{
			get { return currentEvent; }
		}

		/// <summary>Runs a handler call with the event as window.event.</summary>
		internal void Dispatch(IHTMLEventObj e, string call)
		{
			currentEvent = e;
			try
			{
				GetEngine().SetValue("event", e);
				GetEngine().Execute(call);
			}
			finally
			{
				currentEvent = null;
				GetEngine().SetValue("event", JsValue.Null);
			}
		}

		private Engine GetEngine()
		{
			if(engine == null)
			{
				// Errors of called .NET members become script errors, so script try/catch sees them.
				engine = new Engine(o => o.CatchClrExceptions());
				engine.SetValue("document", document);
				engine.SetValue("event", JsValue.Null);
			}
			return engine;
		}
	}

	public class HTMLEventObjClass : IHTMLEventObj
	{
		private string eventType;

		public HTMLEventObjClass(string type)
		{
			eventType = type;
		}

		public string type
		{
			get { return eventType; }
		}
	}

	/// <summary>The user's selection: a span of the body's HTML, "None" when collapsed to a caret.</summary>
	public class HTMLSelectionClass : IHTMLSelectionObject
	{
		private HTMLDocumentClass document;
		internal int start = 0;
		internal int end = 0;

		internal HTMLSelectionClass(HTMLDocumentClass document)
		{
			this.document = document;
		}

		internal void Set(int start, int end)
		{
			this.start = start;
			this.end = end;
		}

		/// <summary>A text range over the selection; its edits move the selection with them.</summary>
		public object createRange()
		{
			return new HTMLTxtRangeClass(document, start, end, true);
		}

		public void empty()
		{
			end = start;
		}

		public void clear()
		{
			((IHTMLTxtRange)createRange()).execCommand("Delete", false, null);
		}

		public string type
		{
			get { return start == end ? "None" : "Text"; }
		}
	}
}
