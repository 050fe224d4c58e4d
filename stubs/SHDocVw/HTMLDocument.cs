// Stand-in for the Internet Explorer HTML engine's document (mshtml.HTMLDocument) and its body
// element: the body's HTML is kept as a string.
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
	/// <summary>The document. It is made from the page an "about:" URL carries.</summary>
	public class HTMLDocumentClass : HTMLDocument
	{
		internal string html = "";
		private HTMLBodyClass bodyElement;

		public HTMLDocumentClass(string page)
		{
			bodyElement = new HTMLBodyClass(this);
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
		}

		public IHTMLElement body
		{
			get { return bodyElement; }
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
	}

	/// <summary>The body element; its HTML lives in the document.</summary>
	public class HTMLBodyClass : IHTMLElement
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
			set { document.html = value == null ? "" : value; }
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
	}
}
