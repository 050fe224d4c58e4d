using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Galvirel.DHTMLTextBox;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The HTML editor control on a shown form, as a program uses it, over the engine stand-in.
	/// The user's selection and input are made through the engine (findText/select, fireEvent).
	/// </summary>
	public class DHTMLTextBoxTests : IDisposable
	{
		Form form = new Form();
		DHTMLTextBox box = new DHTMLTextBox();
		/// <summary>
		/// Set only by the DocumentReady handler and never cleared, so a second Open in the same
		/// test would return at once.
		/// </summary>
		bool ready = false;

		public DHTMLTextBoxTests()
		{
			box.Dock = DockStyle.Fill;
			box.DocumentReady += delegate { ready = true; };
			form.Controls.Add(box);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		static void Pump(Func<bool> done)
		{
			// Processes window messages about once a millisecond until the condition holds or 10
			// seconds pass. The final check fails the test with "timed out" if the condition still
			// does not hold.
			DateTime until = DateTime.Now.AddSeconds(10);
			while (!done() && DateTime.Now < until)
			{
				Application.DoEvents();
				Thread.Sleep(1);
			}
			Assert.True(done(), "timed out");
		}

		void Open(string body)
		{
			box.Enabled = true;
			box.Reset(body);
			Pump(() => ready);
		}

		void Select(string text)
		{
			// The text range comes from the body cast to IHTMLBodyElement. findText must succeed
			// or the test fails, and select makes the found range the document selection that
			// box.Selection works on.
			mshtml.IHTMLTxtRange r = ((mshtml.IHTMLBodyElement)box.document.body).createTextRange();
			Assert.True(r.findText(text));
			r.select();
		}

		void Fire(string name)
		{
			object e = null;
			((mshtml.IHTMLDocument4)box.document).fireEvent(name, ref e);
		}

		[Fact]
		public void ResetLoadsTheBodyAndRaisesDocumentReady()
		{
			Open("<P>Hello world</P>");
			Assert.True(box.Initialized);
			Assert.True(box.HtmlInitialized);
			Assert.Equal("<P>Hello world</P>", box.Html);
			Assert.Equal("Hello world", box.Text);
			Assert.True(box.Enabled);
		}

		[Fact]
		public void HtmlAndTextAreSetAndReadBack()
		{
			Open("<P>x</P>");
			box.Html = "<P>One <B>two</B></P>";
			Assert.Equal("<P>One <B>two</B></P>", box.Html);
			Assert.Equal("One two", box.Text);
			box.Text = "a < b\r\nc";
			// Text is HTML-escaped and its CRLF becomes <BR>, yet reading Text gives back the
			// original string. Setting Html to null reads back as "".
			Assert.Equal("a &lt; b<BR>c", box.Html);
			Assert.Equal("a < b\r\nc", box.Text);
			box.Html = null;
			Assert.Equal("", box.Html);
		}

		[Fact]
		public void ColoursFontAndMarginsReachTheBodyStyle()
		{
			box.BackColor = Color.Red;
			Open("<P>x</P>");
			// A colour set before Reset still reaches the body once it loads. Colours are written
			// as rgb(r,g,b), the font size in pt and the margin in px.
			Assert.Equal("rgb(255,0,0)", box.document.body.style.backgroundColor);
			box.BackColor = Color.FromArgb(1, 2, 3);
			box.ForeColor = Color.FromArgb(4, 5, 6);
			box.Font = new Font(FontFamily.GenericSerif, 12);
			box.LeftMargin = 20;
			mshtml.IHTMLStyle style = box.document.body.style;
			Assert.Equal("rgb(1,2,3)", style.backgroundColor);
			Assert.Equal("rgb(4,5,6)", style.color);
			Assert.Equal(box.Font.FontFamily.Name, style.fontFamily);
			Assert.Equal("12pt", style.fontSize);
			Assert.Equal("20px", style.marginLeft);
		}

		[Fact]
		public void CharacterFormatsReachTheSelectionAndReadBack()
		{
			Open("<P>Hello world</P>");
			Select("world");
			box.Selection.Bold = true;
			box.Selection.Italic = true;
			box.Selection.Underline = true;
			box.Selection.ForeColor = Color.Red;
			box.Selection.FontName = "Courier";
			// Each format wraps the selection in one more element, with the first one applied
			// outermost: STRONG, EM, U, FONT color, FONT face. RemoveFormat below strips them all.
			Assert.Equal("<P>Hello <STRONG><EM><U><FONT color=\"Red\"><FONT face=\"Courier\">world</FONT></FONT></U></EM></STRONG></P>", box.Html);
			SelRange sel = box.Selection;
			Assert.Equal("Text", sel.Type);
			Assert.Equal("world", sel.Text);
			Assert.True(sel.Bold && sel.Italic && sel.Underline);
			Assert.Equal(Color.Red, sel.ForeColor);
			Assert.Equal("Courier", sel.FontName);
			box.Selection.Bold = false;
			Assert.False(box.Selection.Bold);
			box.Selection.RemoveFormat();
			Assert.Equal("<P>Hello world</P>", box.Html);
		}

		[Fact]
		public void FormatsAtTheCaretApplyToTheNextInsertedText()
		{
			Open("<P>Hello</P>");
			// With no selection the Type is "None", and Bold set at the caret is kept and applied
			// to the text inserted next through Selection.Html.
			Assert.Equal("None", box.Selection.Type);
			box.Selection.Bold = true;
			Assert.True(box.Selection.Bold);
			box.Selection.Html = "new ";
			Assert.Equal("<P><STRONG>new </STRONG>Hello</P>", box.Html);
		}

		[Fact]
		public void LinksImagesListsJustifyAndIndentChangeTheDocument()
		{
			Open("<P>Hello world</P>");
			Select("world");
			box.Selection.CreateLink("http://127.0.0.1/a");
			Assert.Equal("<P>Hello <A href=\"http://127.0.0.1/a\">world</A></P>", box.Html);
			box.Selection.JustifyCenter();
			// JustifyCenter adds align=center to the paragraph, and JustifyNone takes it off
			// again, as the next expected HTML shows.
			Assert.Equal("<P align=center>Hello <A href=\"http://127.0.0.1/a\">world</A></P>", box.Html);
			box.Selection.JustifyNone();
			box.Selection.Indent();
			Assert.Equal("<BLOCKQUOTE dir=ltr style=\"MARGIN-RIGHT: 0px\"><P>Hello <A href=\"http://127.0.0.1/a\">world</A></P></BLOCKQUOTE>", box.Html);
			box.Selection.Outdent();
			box.Selection.InsertUnorderedList("L1");
			Assert.Equal("<UL id=\"L1\"><LI><P>Hello <A href=\"http://127.0.0.1/a\">world</A></P></LI></UL>", box.Html);
			box.Selection.InsertImage("pic.png");
			// "world" is still selected, so the image replaces it inside the link.
			Assert.Equal("<UL id=\"L1\"><LI><P>Hello <A href=\"http://127.0.0.1/a\"><IMG src=\"pic.png\"></A></P></LI></UL>", box.Html);
		}

		[Fact]
		public void CommandsChangeNothingWhileTheControlIsDisabled()
		{
			Open("<P>Hello world</P>");
			box.Enabled = false;
			Assert.False(box.Enabled);
			Select("world");
			box.Selection.Bold = true;
			// While the control is disabled, the formatting command leaves the HTML unchanged.
			Assert.Equal("<P>Hello world</P>", box.Html);
		}

		[Fact]
		public void UndoRedoAndClearUndoHistory()
		{
			Open("<P>Hello world</P>");
			Assert.False(box.CanUndo);
			Select("world");
			box.Selection.Bold = true;
			Assert.True(box.CanUndo);
			box.Undo();
			Assert.Equal("<P>Hello world</P>", box.Html);
			Assert.True(box.CanRedo);
			box.Redo();
			Assert.Equal("<P>Hello <STRONG>world</STRONG></P>", box.Html);
			box.ClearUndoHistory();
			Assert.False(box.CanUndo);
			Assert.False(box.CanRedo);
			Select("Hello");
			box.Selection.Italic = true;
			box.Html = "<P>replaced</P>";
			// Setting Html leaves nothing to undo, even right after a formatting change.
			Assert.False(box.CanUndo);
		}

		[Fact]
		public void EngineEventsReachTheControlsEvents()
		{
			Open("<P>Hello</P>");
			string keyPress = null, click = null;
			int changes = 0;
			box.HtmlKeyPress += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { keyPress = e.type; };
			box.HtmlClick += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { click = e.type; };
			box.HtmlChanged += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { changes++; };
			Fire("onclick");
			// The handler gets the engine's event object, whose type is the event name without
			// "on".
			Assert.Equal("click", click);
			((mshtml.IHTMLTxtRange)box.document.selection.createRange()).pasteHTML("typed ");
			Fire("onkeypress");
			Assert.Equal("keypress", keyPress);
			// The pasted text changes the body, so the key press leads to exactly one HtmlChanged,
			// which may arrive later and is waited for.
			Pump(() => changes == 1);
			// The next key press leaves the body as it was: no change is reported.
			Fire("onkeypress");
			// Twenty rounds of message pumping give any late change report time to arrive before
			// the count is checked.
			for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(1); }
			Assert.Equal(1, changes);
		}
	}
}
