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
	/// The browser control. Navigate loads "about:blank" or an "about:&lt;html&gt;..." page into a
	/// new in-memory document at once (no network), then raises NavigateComplete2.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private mshtml.HTMLDocumentClass document = null;
		private AxHost.State ocxState = null;

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		/// <summary>The saved ActiveX state from the designer; kept only.</summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>Navigation here is synchronous, so the browser is never busy.</summary>
		public bool Busy
		{
			get { return false; }
		}

		/// <summary>The loaded document (an mshtml.HTMLDocument), null before the first navigation.</summary>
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
			document = new mshtml.HTMLDocumentClass(page);
			Invalidate();
			if(NavigateComplete2 != null) NavigateComplete2(this, new DWebBrowserEvents2_NavigateComplete2Event(document, URL));
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
