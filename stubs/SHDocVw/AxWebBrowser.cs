// Stand-in for the Internet Explorer WebBrowser ActiveX control as wrapped by AxSHDocVw
// (AxSHDocVw.AxWebBrowser). Mono cannot host ActiveX controls, so this is a plain
// System.Windows.Forms.Control that holds one small in-memory HTML document (mshtml stand-in).
// Only the members the callers use are here.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>Arguments of the NavigateComplete2 event.</summary>
	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object pDisp;
		public object uRL;

		public DWebBrowserEvents2_NavigateComplete2Event(object pDisp, object uRL)
		{
			this.pDisp = pDisp;
			this.uRL = uRL;
		}
	}

	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	/// <summary>
	/// The browser control. Navigate loads "about:blank" or an "about:&lt;html&gt;..." page (no
	/// network) into a new in-memory document, which replaces the shown one on the next turn of the
	/// message loop, as the engine's loading does; NavigateComplete2 follows. The body's text is
	/// painted.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private mshtml.HTMLDocumentClass document = null;
		private mshtml.HTMLDocumentClass loading = null;
		private string loadingUrl = null;
		private Timer loadTimer = null;
		private AxHost.State ocxState = null;

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		/// <summary>The saved ActiveX state from the designer; kept only.</summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>The page is parsed at once, so the browser is never busy; only the switch to it waits for the message loop.</summary>
		public bool Busy
		{
			get { return false; }
		}

		/// <summary>The shown document (an mshtml.HTMLDocument), null until the first navigation completes.</summary>
		public object Document
		{
			get { return document; }
		}

		public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			if(URL == null || !URL.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("Only about: URLs can be shown by this browser stand-in: " + URL);
			string page = URL.Substring(6);
			if(page.ToLower() == "blank") page = "";
			loading = new mshtml.HTMLDocumentClass(page);
			loadingUrl = URL;
			if(loadTimer == null)
			{
				loadTimer = new Timer();
				loadTimer.Interval = 1;
				loadTimer.Tick += new EventHandler(LoadTimer_Tick);
			}
			loadTimer.Enabled = true;
		}

		private void LoadTimer_Tick(object sender, EventArgs e)
		{
			loadTimer.Enabled = false;
			document = loading;
			loading = null;
			Invalidate();
			if(NavigateComplete2 != null) NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(document, loadingUrl));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if(document != null) TextRenderer.DrawText(e.Graphics, document.body.innerText, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && loadTimer != null) loadTimer.Dispose();
			base.Dispose(disposing);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
