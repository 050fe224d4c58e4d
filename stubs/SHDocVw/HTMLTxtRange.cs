// Stand-in for the Internet Explorer HTML engine's text range (mshtml.IHTMLTxtRange): a span of
// the body's HTML; the editing commands change the HTML around it as the engine does.
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace mshtml
{
	public class HTMLTxtRangeClass : IHTMLTxtRange
	{
		private static readonly string[] commands = {"bold", "italic", "underline", "strikethrough", "subscript", "superscript",
			"forecolor", "backcolor", "fontname", "fontsize", "createlink", "insertimage", "inserthorizontalrule",
			"insertorderedlist", "insertunorderedlist", "justifyleft", "justifycenter", "justifyright", "justifynone",
			"indent", "outdent", "removeformat", "delete", "undo", "redo", "saveas"};
		private static readonly string[] blockTags = {"P", "DIV", "H1", "H2", "H3", "H4", "H5", "H6"};
		private static readonly string[] inlineTags = {"B", "STRONG", "I", "EM", "U", "STRIKE", "S", "SUB", "SUP", "FONT", "SPAN"};

		private HTMLDocumentClass document;
		private int start;
		private int end;
		/// <summary>A range of the selection: the selection follows its edits.</summary>
		private bool tied;

		internal HTMLTxtRangeClass(HTMLDocumentClass document, int start, int end, bool tied)
		{
			this.document = document;
			this.start = Math.Min(start, document.html.Length);
			this.end = Math.Min(end, document.html.Length);
			this.tied = tied;
		}

		internal static bool IsCommand(string cmdID)
		{
			return Array.IndexOf(commands, cmdID.ToLower()) >= 0;
		}

		public string text
		{
			get { return HTMLDocumentClass.HtmlToText(htmlText); }
		}

		public string htmlText
		{
			get { return document.html.Substring(start, end - start); }
		}

		/// <summary>Replaces the range; at a caret the formats set there wrap the new HTML.</summary>
		public void pasteHTML(string html)
		{
			string before = document.html;
			string open, close;
			if(start == end)
			{
				foreach(DictionaryEntry p in document.pending)
				{
					if(Markup((string)p.Key, p.Value, out open, out close)) html = open + html + close;
				}
			}
			Replace(html);
			document.pending.Clear();
			Done(before);
		}

		/// <summary>
		/// Runs an editing command on the range. Nothing changes while the body is not editable.
		/// At a caret, character formats are kept for the next pasted HTML; block commands work on
		/// the enclosing paragraph, or the whole body when there is none. Dialogs (showUI without a
		/// value) do not exist here: such a call changes nothing.
		/// </summary>
		public bool execCommand(string cmdID, bool showUI, object value)
		{
			string cmd = cmdID.ToLower();
			if(!IsCommand(cmd)) throw new NotSupportedException("The command " + cmdID + " is not available in this engine stand-in.");
			if(cmd == "saveas")
			{
				if(showUI) throw new NotSupportedException("The engine stand-in has no Save As dialog.");
				File.WriteAllText((string)value, document.Page);
				return true;
			}
			if(!document.Editable) return false;
			if(cmd == "undo" || cmd == "redo")
			{
				if(cmd == "undo") document.Undo();
				else document.Redo();
				start = end = document.Home;
				return true;
			}
			string before = document.html;
			string open, close;
			int a, b;
			HTMLElementSpan el;
			switch(cmd)
			{
				case "forecolor":
				case "backcolor":
				case "fontname":
				case "fontsize":
					if(value == null) break;
					if(start == end) document.pending[cmd] = value;
					else if(Markup(cmd, value, out open, out close)) Wrap(start, end, open, close);
					break;
				case "createlink":
					if(value == null) break;
					Markup(cmd, value, out open, out close);
					if(start == end) Replace(open + HTMLDocumentClass.TextToHtml(value.ToString()) + close);
					else Wrap(start, end, open, close);
					break;
				case "insertimage":
					if(value != null) Replace("<IMG src=\"" + value + "\">");
					break;
				case "inserthorizontalrule":
					Replace("<HR>");
					break;
				case "insertorderedlist":
				case "insertunorderedlist":
					string list = cmd == "insertorderedlist" ? "OL" : "UL";
					BlockSpan(out a, out b);
					Wrap(a, b, "<" + list + (value == null ? "" : " id=\"" + value + "\"") + "><LI>", "</LI></" + list + ">");
					break;
				case "justifyleft":
				case "justifycenter":
				case "justifyright":
				case "justifynone":
					Justify(cmd == "justifynone" ? null : cmd.Substring(7));
					break;
				case "indent":
					BlockSpan(out a, out b);
					Wrap(a, b, "<BLOCKQUOTE dir=ltr style=\"MARGIN-RIGHT: 0px\">", "</BLOCKQUOTE>");
					break;
				case "outdent":
					el = Innermost("BLOCKQUOTE");
					if(el != null) Unwrap(el);
					break;
				case "removeformat":
					RemoveFormat();
					break;
				case "delete":
					Replace("");
					break;
				default:
					Format(cmd, value);
					break;
			}
			Done(before);
			return true;
		}

		/// <summary>
		/// Character formats read true inside their element; colours, face and size come from the
		/// innermost FONT that sets them, else from the body's style.
		/// </summary>
		public object queryCommandValue(string cmdID)
		{
			string cmd = cmdID.ToLower();
			if(start == end && document.pending.ContainsKey(cmd)) return document.pending[cmd];
			string[] tags = FormatTags(cmd);
			if(tags != null) return Innermost(tags) != null;
			IHTMLStyle bodyStyle = document.bodyElement.style;
			switch(cmd)
			{
				case "forecolor": return FontValue("color", null, (string)bodyStyle.color);
				case "backcolor": return FontValue("style", "background-color", (string)bodyStyle.backgroundColor);
				case "fontname": return FontValue("face", null, bodyStyle.fontFamily);
				case "fontsize":
					string size = FontValue("size", null, null);
					return size != null ? int.Parse(size) : HtmlFontSize((string)bodyStyle.fontSize);
			}
			throw new NotSupportedException("The command " + cmdID + " has no value in this engine stand-in.");
		}

		/// <summary>Moves the range onto the next occurrence of the text inside it (ignoring case); false when there is none.</summary>
		public bool findText(string String, int count = 1073741823, int Flags = 0)
		{
			string find = HTMLDocumentClass.TextToHtml(String);
			if(find == "") return false;
			string html = document.html;
			for(int i = html.IndexOf(find, start, end - start, StringComparison.OrdinalIgnoreCase); i >= 0; i = html.IndexOf(find, i + 1, end - i - 1, StringComparison.OrdinalIgnoreCase))
			{
				if(document.InTag(i)) continue;
				start = i;
				end = i + find.Length;
				return true;
			}
			return false;
		}

		/// <summary>Makes the range the user's selection.</summary>
		public void select()
		{
			tied = true;
			document.pending.Clear();
			document.selectionObject.Set(start, end);
		}

		#region Editing
		private void Done(string before)
		{
			document.Recorded(before);
			if(tied) document.selectionObject.Set(start, end);
			else if(before != document.html) document.selectionObject.Set(document.Home, document.Home);
		}

		/// <summary>The elements of the character formats, the one they add first.</summary>
		private static string[] FormatTags(string cmd)
		{
			switch(cmd)
			{
				case "bold": return new string[] {"STRONG", "B"};
				case "italic": return new string[] {"EM", "I"};
				case "underline": return new string[] {"U"};
				case "strikethrough": return new string[] {"STRIKE", "S"};
				case "subscript": return new string[] {"SUB"};
				case "superscript": return new string[] {"SUP"};
			}
			return null;
		}

		/// <summary>The tags a formatting command puts around its text; false when it adds none.</summary>
		private static bool Markup(string cmd, object value, out string open, out string close)
		{
			string[] tags = FormatTags(cmd);
			if(tags != null)
			{
				open = "<" + tags[0] + ">";
				close = "</" + tags[0] + ">";
				return value is bool && (bool)value;
			}
			close = "</FONT>";
			switch(cmd)
			{
				case "forecolor": open = "<FONT color=\"" + value + "\">"; break;
				case "backcolor": open = "<FONT style=\"BACKGROUND-COLOR: " + value + "\">"; break;
				case "fontname": open = "<FONT face=\"" + value + "\">"; break;
				case "fontsize": open = "<FONT size=\"" + value + "\">"; break;
				case "createlink": open = "<A href=\"" + value + "\">"; close = "</A>"; break;
				default: open = close = null; return false;
			}
			return true;
		}

		/// <summary>Bold, Italic, ...: the value is the wanted state (no value toggles).</summary>
		private void Format(string cmd, object value)
		{
			string[] tags = FormatTags(cmd);
			bool have = (bool)queryCommandValue(cmd);
			bool want = value is bool ? (bool)value : !have;
			string open, close;
			if(start == end) document.pending[cmd] = want;
			else if(want && !have)
			{
				Markup(cmd, true, out open, out close);
				Wrap(start, end, open, close);
			}
			else if(!want && have) Unwrap(Innermost(tags));
		}

		private void Justify(string align)
		{
			HTMLElementSpan block = Innermost(blockTags);
			if(block == null)
			{
				int a, b;
				BlockSpan(out a, out b);
				if(align != null) Wrap(a, b, "<P align=" + align + ">", "</P>");
				return;
			}
			string tag = Regex.Replace(block.OpenTag, "\\s+align\\s*=\\s*(\"[^\"]*\"|'[^']*'|[^\\s>]+)", "", RegexOptions.IgnoreCase);
			if(align != null) tag = tag.Insert(tag.Length - 1, " align=" + align);
			string html = document.html;
			document.html = html.Substring(0, block.OpenStart) + tag + html.Substring(block.OpenEnd);
			int d = tag.Length - block.OpenTag.Length;
			if(start >= block.OpenEnd) start += d;
			if(end >= block.OpenEnd) end += d;
		}

		/// <summary>Drops the character formats inside the range and those that hold just the range.</summary>
		private void RemoveFormat()
		{
			if(start == end)
			{
				document.pending.Clear();
				return;
			}
			for(HTMLElementSpan el = Innermost(inlineTags); el != null && HTMLDocumentClass.HtmlToText(document.html.Substring(el.OpenEnd, el.CloseStart - el.OpenEnd)) == text; el = Innermost(inlineTags))
				Unwrap(el);
			string inner = Regex.Replace(htmlText, @"</?(b|strong|i|em|u|strike|s|sub|sup|font|span)\b[^>]*>", "", RegexOptions.IgnoreCase);
			string html = document.html;
			document.html = html.Substring(0, start) + inner + html.Substring(end);
			end = start + inner.Length;
		}

		/// <summary>What block commands work on: the enclosing paragraph, else the range, else (at a caret) the whole body.</summary>
		private void BlockSpan(out int a, out int b)
		{
			HTMLElementSpan block = Innermost(blockTags);
			if(block != null)
			{
				a = block.OpenStart;
				b = block.CloseEnd;
			}
			else if(start == end)
			{
				a = 0;
				b = document.html.Length;
			}
			else
			{
				a = start;
				b = end;
			}
		}

		/// <summary>Puts tags around the HTML from a to b; the range keeps its text.</summary>
		private void Wrap(int a, int b, string open, string close)
		{
			string html = document.html;
			document.html = html.Substring(0, a) + open + html.Substring(a, b - a) + close + html.Substring(b);
			start = WrapShift(start, a, b, open.Length, close.Length);
			end = WrapShift(end, a, b, open.Length, close.Length);
		}

		private static int WrapShift(int p, int a, int b, int open, int close)
		{
			if(p < a) return p;
			if(p <= b) return p + open;
			return p + open + close;
		}

		/// <summary>Removes an element's start and end tags, keeping its content.</summary>
		private void Unwrap(HTMLElementSpan el)
		{
			string html = document.html;
			document.html = html.Remove(el.CloseStart, el.CloseEnd - el.CloseStart).Remove(el.OpenStart, el.OpenEnd - el.OpenStart);
			start = UnwrapShift(start, el);
			end = UnwrapShift(end, el);
		}

		private static int UnwrapShift(int p, HTMLElementSpan el)
		{
			int open = el.OpenEnd - el.OpenStart;
			if(p >= el.CloseEnd) return p - open - (el.CloseEnd - el.CloseStart);
			if(p > el.CloseStart) return el.CloseStart - open;
			if(p >= el.OpenEnd) return p - open;
			if(p > el.OpenStart) return el.OpenStart;
			return p;
		}

		private void Replace(string with)
		{
			string html = document.html;
			document.html = html.Substring(0, start) + with + html.Substring(end);
			start = end = start + with.Length;
		}
		#endregion

		#region Reading
		/// <summary>The innermost element with one of the names that holds the range's first text.</summary>
		private HTMLElementSpan Innermost(params string[] names)
		{
			ArrayList open = document.OpenAt(TextStart());
			for(int i = open.Count - 1; i >= 0; i--)
			{
				HTMLElementSpan el = (HTMLElementSpan)open[i];
				if(Array.IndexOf(names, el.Name) >= 0) return el;
			}
			return null;
		}

		/// <summary>The range's start moved past the tags it begins with.</summary>
		private int TextStart()
		{
			int p = start;
			string html = document.html;
			while(p < end && html[p] == '<')
			{
				int gt = html.IndexOf('>', p);
				if(gt < 0) break;
				p = gt + 1;
			}
			return p;
		}

		/// <summary>An attribute (or a property of a style attribute) of the innermost FONT that sets it.</summary>
		private string FontValue(string attribute, string property, string fallback)
		{
			ArrayList open = document.OpenAt(TextStart());
			for(int i = open.Count - 1; i >= 0; i--)
			{
				HTMLElementSpan el = (HTMLElementSpan)open[i];
				if(el.Name != "FONT") continue;
				string v = el.Attribute(attribute);
				if(v != null && property != null)
				{
					Match m = Regex.Match(v, property + "\\s*:\\s*([^;]+)", RegexOptions.IgnoreCase);
					v = m.Success ? m.Groups[1].Value.Trim() : null;
				}
				if(v != null && v != "") return v;
			}
			return fallback;
		}

		/// <summary>The HTML font size (1 to 7) nearest to a CSS size in pt or px; 3 when it has none.</summary>
		private static int HtmlFontSize(string css)
		{
			Match m = Regex.Match(css == null ? "" : css.Trim(), @"^([\d.]+)\s*(pt|px)?$", RegexOptions.IgnoreCase);
			if(!m.Success) return 3;
			double pt = double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
			if(m.Groups[2].Value.ToLower() != "pt") pt = pt * 0.75;
			double[] sizes = {8, 10, 12, 14, 18, 24, 36};
			int best = 0;
			for(int i = 1; i < sizes.Length; i++)
				if(Math.Abs(sizes[i] - pt) < Math.Abs(sizes[best] - pt)) best = i;
			return best + 1;
		}
		#endregion
	}
}
