using System;
using System.Drawing;
using System.Windows.Forms;
using Galvirel.DHTMLTextBox;

namespace DHTMLTextBoxExample
{
	/// <summary>
	/// Shows the HTML editor control on a form, formats a word, reports the control's events and
	/// closes the form by itself after a few seconds.
	/// </summary>
	class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Form form = new Form();
			form.Text = "DHTMLTextBox example";
			form.Size = new Size(480, 240);
			DHTMLTextBox box = new DHTMLTextBox();
			box.Dock = DockStyle.Fill;
			box.Enabled = true;
			form.Controls.Add(box);

			box.DocumentReady += delegate
			{
				Console.WriteLine("Document ready.");
			};
			box.HtmlKeyPress += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { Console.WriteLine("Event: " + e.type); };
			box.HtmlClick += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { Console.WriteLine("Event: " + e.type); };
			box.HtmlChanged += delegate(mshtml.HTMLDocument d, mshtml.IHTMLEventObj e) { Console.WriteLine("Changed: " + box.Html); };
			form.Shown += delegate
			{
				box.Reset("<P>Hello world from the HTML editor.</P>");
			};

			Timer steps = new Timer();
			steps.Interval = 500;
			int step = 0;
			steps.Tick += delegate
			{
				object e = null;
				switch (step++)
				{
					case 0:
						// The user selects a word (through the engine) and the program formats it.
						mshtml.IHTMLTxtRange r = ((mshtml.IHTMLBodyElement)box.document.body).createTextRange();
						r.findText("world");
						r.select();
						box.Selection.Bold = true;
						box.Selection.ForeColor = Color.Blue;
						Console.WriteLine("Html: " + box.Html);
						Console.WriteLine("Selection bold: " + box.Selection.Bold + ", colour: " + box.Selection.ForeColor.Name);
						break;
					case 1:
						// The engine reports a click, then a word typed over the selection and its key press.
						((mshtml.IHTMLDocument4)box.document).fireEvent("onclick", ref e);
						box.Selection.Html = "globe";
						((mshtml.IHTMLDocument4)box.document).fireEvent("onkeypress", ref e);
						break;
					case 2:
						box.Undo();
						Console.WriteLine("After undo: " + box.Html + " (can redo: " + box.CanRedo + ")");
						Console.WriteLine("Text: " + box.Text);
						break;
					default:
						steps.Stop();
						form.Close();
						break;
				}
			};
			steps.Start();
			Application.Run(form);
		}
	}
}
