using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Galvirel.DHTMLTextBox
{
	/// <summary>A drop-in dynamic HTML textbox control.</summary>
	public partial class DHTMLTextBox : UserControl
    {
		#region Delegates
		/// <summary>Delegate to handle events in the HTML document.</summary>
		/// <param name="document">The HTML document object.</param>
		/// <param name="e">The event's arguments.</param>
		public delegate void HTMLEventHandler(mshtml.HTMLDocument document, mshtml.IHTMLEventObj e);
		#endregion

		#region Interface definitions
		/// <summary>
		/// COM declaration of the OLE undo manager. The method order must match the native vtable
		/// exactly, so do not reorder or insert members.
		/// </summary>
		[ComImport, ComVisible(true), Guid("D001F200-EF97-11CE-9BC9-00AA00608E01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IOleUndoManager
		{
			void Open(IOleParentUndoUnit ParentUndoUnit);
			void Close(IOleParentUndoUnit ParentUndoUnit, bool Commit);
			void Add(IOleUndoUnit UndoUnit);
			void GetOpenParentState(ref int State);
			void DiscardFrom(IOleUndoUnit UndoUnit);
			void UndoTo(IOleUndoUnit UndoUnit);
			void RedoTo(IOleUndoUnit UndoUnit);
			void EnumUndoable(ref IEnumOleUndoUnits ppEnum);
			void EnumRedoable(ref IEnumOleUndoUnits ppEnum);
			void GetLastUndoDescription(ref string Description);
			void GetLastRedoDescription(ref string Description);
			void Enable(bool Enable);
		}

		/// <summary>OLE undo unit; used here only as a parameter type of IOleUndoManager.</summary>
		[ComImport, ComVisible(true), Guid("894AD3B0-EF97-11CE-9BC9-00AA00608E01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IOleUndoUnit
		{
		}

		/// <summary>OLE parent undo unit; used here only as a parameter type of IOleUndoManager.</summary>
		[ComImport, ComVisible(true), Guid("A1FAF330-EF97-11CE-9BC9-00AA00608E01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IOleParentUndoUnit
		{
		}

		/// <summary>OLE undo unit enumerator; used here only as a parameter type of IOleUndoManager.</summary>
		[ComImport, ComVisible(true), Guid("B3E7C340-EF97-11CE-9BC9-00AA00608E01"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEnumOleUndoUnits
		{
		}

		/// <summary>
		/// COM IServiceProvider used to reach services the document body exposes, such as the undo
		/// manager.
		/// </summary>
		[ComImport, ComVisible(true), Guid("6d5140c1-7436-11ce-8034-00aa006009fa"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface UCOMIServiceProvider
		{
			IntPtr QueryService(ref Guid guidService, ref Guid riid);
		}
		#endregion

        #region Variables
        private AxSHDocVw.AxWebBrowser Editor = null;
		private AxSHDocVw.AxWebBrowser HelperWB = null;
		private DomEventSink EventSink;
		private System.Windows.Forms.Timer ReadyStateTimer;
		private System.Windows.Forms.Timer ChangeCheck;
		private System.ComponentModel.IContainer components;
		private string LastHtml = "";
		private string WaitingContent = "";
		private bool WaitingContentIsHtml = false;
		private bool bResetStyle = false;
		private mshtml.IHTMLEventObj LastEvent = null;
		private string PreloadBodyHtml = "";
		private System.Windows.Forms.TextBox DesignModeHider;
		private bool bHtmlInitialized = false;
		private Guid SID_SOleUndoManager;
		private Guid IID_IOleUndoManager;
		#endregion

		#region Methods
		/// <summary>Constructor function.</summary>
		public DHTMLTextBox()
		{
			InitializeComponent();
			// The undo manager's service id is its interface id.
			SID_SOleUndoManager = typeof(IOleUndoManager).GUID;
			IID_IOleUndoManager = typeof(IOleUndoManager).GUID;
		}
		/// <summary>Constructor function with a preload HTML option.</summary>
		/// <param name="preloadHtml">The HTML to preload into the body element after the browser has been initialized (useful for adding styles).</param>
		public DHTMLTextBox(string preloadHtml) : this()
		{
			this.PreloadBodyHtml = preloadHtml;
		}
		/// <summary>Dispose all variables and handlers.</summary>
		/// <param name="disposing">Boolean representing if we want to continue or not.</param>
		protected override void Dispose( bool disposing )
		{
			if(EventSink != null) EventSink.Dispose(disposing);
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DHTMLTextBox));
			this.Editor = new AxSHDocVw.AxWebBrowser();
			this.HelperWB = new AxSHDocVw.AxWebBrowser();
			this.ReadyStateTimer = new System.Windows.Forms.Timer(this.components);
			this.ChangeCheck = new System.Windows.Forms.Timer(this.components);
			this.DesignModeHider = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.Editor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.HelperWB)).BeginInit();
			this.SuspendLayout();
			// 
			// Editor
			// 
			this.Editor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Editor.Enabled = true;
			this.Editor.Location = new System.Drawing.Point(0, 0);
			this.Editor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("Editor.OcxState")));
			this.Editor.Size = new System.Drawing.Size(408, 272);
			this.Editor.TabIndex = 0;
			// 
			// HelperWB
			// 
			this.HelperWB.Enabled = true;
			this.HelperWB.Location = new System.Drawing.Point(176, 168);
			this.HelperWB.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("HelperWB.OcxState")));
			this.HelperWB.Size = new System.Drawing.Size(300, 150);
			this.HelperWB.TabIndex = 1;
			this.HelperWB.Visible = false;
			// 
			// ReadyStateTimer
			// 
			this.ReadyStateTimer.Interval = 1;
			this.ReadyStateTimer.Tick += new System.EventHandler(this.ReadyStateTimer_Tick);
			// 
			// ChangeCheck
			// 
			this.ChangeCheck.Interval = 1;
			this.ChangeCheck.Tick += new System.EventHandler(this.ChangeCheck_Tick);
			// 
			// DesignModeHider
			// 
			this.DesignModeHider.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DesignModeHider.Location = new System.Drawing.Point(0, 0);
			this.DesignModeHider.Multiline = true;
			this.DesignModeHider.Name = "DesignModeHider";
			this.DesignModeHider.Size = new System.Drawing.Size(408, 272);
			this.DesignModeHider.TabIndex = 2;
			this.DesignModeHider.Text = "";
			this.DesignModeHider.Visible = false;
			// 
			// DHTMLTextBox
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.DesignModeHider);
			this.Controls.Add(this.Editor);
			this.Controls.Add(this.HelperWB);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.SystemColors.WindowText;
			this.Name = "DHTMLTextBox";
			this.Size = new System.Drawing.Size(408, 272);
			this.Load += new System.EventHandler(this.DHTMLTextBox_Load);
			((System.ComponentModel.ISupportInitialize)(this.Editor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.HelperWB)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Reset Routines
		/// <summary>Occurs after the body is reset.</summary>
		public event EventHandler DocumentReady;
		
		/// <summary>Occurs just before the body is reset.</summary>
		public event EventHandler DocumentResetting;

		private bool bAutoReset = false;
		private object oAutoReset = null;
		private bool bLoaded = false;
		
		/// <summary>(<i>Default:</i> false) If true, the document resets itself when the control loads.</summary>
		public bool AutoReset
		{
			// Reports false until the setter has run at least once, since oAutoReset stays null
			// before then.
			get
			{
				if(oAutoReset == null) return false;
				else return bAutoReset;
			}
			set
			{
				this.bAutoReset = value;
				// After load, only the first assignment of true resets the document immediately.
				// Later assignments just store the value, because oAutoReset is no longer null.
				if(oAutoReset == null && bLoaded)
				{
					if(value == true)
					{
						object lpUrl = null;
						// Loads a blank page into the hidden helper browser and waits for it
						// before resetting the editor.
						HelperWB.Navigate("about:<html><head></head><body></body></html>", ref lpUrl, ref lpUrl, ref lpUrl, ref lpUrl);
						WaitForBody(HelperWB);
						Reset(PreloadBodyHtml);
					}
				}
				this.oAutoReset = value;
			}
		}


		private void DHTMLTextBox_Load(object sender, System.EventArgs e)
		{
			// Do this on load so that we can turn it off as a design property.
			if(this.AutoReset)
			{
				object lpUrl = null;
				HelperWB.Navigate("about:<html><head></head><body></body></html>", ref lpUrl, ref lpUrl, ref lpUrl, ref lpUrl);
				WaitForBody(HelperWB);
				Reset(PreloadBodyHtml);
			}
			this.BackColorChanged += new EventHandler(this.EventUpdateBodyStyle);
			this.ForeColorChanged += new EventHandler(this.EventUpdateBodyStyle);
			this.FontChanged += new EventHandler(this.EventUpdateBodyStyle);

			bLoaded = true;
		}

		/// <summary>
		/// Before the body exists, style changes are deferred. The flag makes ReadyStateTimer_Tick
		/// reapply them once it does exist.
		/// </summary>
		private void EventUpdateBodyStyle(object sender, System.EventArgs e)
		{
			if(bHtmlInitialized == false)
			{
				bResetStyle = true;
				this.ReadyStateTimer.Enabled = true;
			}
			else
			{
				bResetStyle = false;
				// Replaces the entire inline body style, which discards border, margin or cursor
				// values set individually.
				document.body.style.cssText = GenBodyCSSText();
				ResetDesignModeHider();
			}
		}

		/// <summary>The plain text version of the body.</summary>
		public override string Text
		{
			get
			{
				if (document != null && document.body != null)
				{
					return document.body.innerText;
				}
				else
				{
					return "";
				}
			}
			set
			{
				if (document != null && document.body != null)
				{
					if(value == null)
						document.body.innerText = "";
					else
						document.body.innerText = value;
					ResetDesignModeHider();
				}
				else
				{
					// Before the body exists, text is queued and written by ReadyStateTimer_Tick.
					// A later Html or Text assignment replaces the earlier queued value.
					WaitingContent = value;
					WaitingContentIsHtml = false;
				}
			}
		}

		/// <summary>The HTML version of the body.</summary>
		public string Html
		{
			get
			{
				string sRet = "";
				if (document != null && document.body != null)
				{
					sRet = document.body.innerHTML;
				}
				if(sRet != null) return sRet;
				return "";
			}
			set
			{
				if (document != null && document.body != null)
				{
					if(value == null)
						document.body.innerHTML = "";
					else if(document.body.innerHTML != value)
					{
						document.body.innerHTML = value;
						ClearUndoHistory();
					}
					ResetDesignModeHider();
				}
				else
				{
					WaitingContent = value;
					WaitingContentIsHtml = true;
					// Keeps ChangeCheck_Tick from reporting the queued content as a user change.
					LastHtml = value;
				}
			}
		}

		/// <summary>Clears the document's undo history.</summary>
		public void ClearUndoHistory()
		{					
			// Disabling and re-enabling the undo manager discards its undo and redo stacks. This
			// fetches the manager twice through the body's service provider.
			GetUndoManager().Enable(false);
			GetUndoManager().Enable(true);
		}

		/// <summary>Gets the document's undo manager through the body's service provider.</summary>
		/// <returns>An undo manager object.</returns>
		private DHTMLTextBox.IOleUndoManager GetUndoManager()
		{
			DHTMLTextBox.IOleUndoManager outVal;
			// Casting the body to IServiceProvider queries the COM object. The body must exist, so
			// calling this before the document loads throws.
			UCOMIServiceProvider sp =  (UCOMIServiceProvider)this.document.body;
			IntPtr obj = sp.QueryService(ref SID_SOleUndoManager, ref IID_IOleUndoManager);
			// Wraps the raw interface pointer returned by QueryService in a runtime callable
			// wrapper.
			outVal = (DHTMLTextBox.IOleUndoManager)Marshal.GetObjectForIUnknown(obj); 
			return outVal;
		}
		#endregion

		#region Initializer Properties
		private bool bInitialized = false;
		/// <summary>Returns true if the control has been initialized and is ready to receive text.</summary>
		public bool Initialized
		{
			get
			{
				return this.bInitialized;
			}
		}
		private bool bEnabled = false;
		/// <summary>Allows you to make the body element content editable or not. Unlike the Windows TextBox this does not instantly prevent the user from changing the text.</summary>
		public bool Enabled
		{
			get
			{
				try
				{
					// Reads the contentEditable attribute back from the DOM. Any failure falls
					// back to the last requested value.
					if(Initialized) return MiscUtil.CBln(document.body.getAttribute("contentEditable", 0).ToString());
					else return bEnabled;
				}
				catch
				{
					return bEnabled;
				}
			}
			set
			{
				bEnabled = value;
				if(Initialized)
				{
					// Sets contentEditable through script with "true" or "false".
					document.parentWindow.execScript("document.body.contentEditable=\""+value.ToString().ToLower()+"\";", "Javascript");
				}
			}
		}
		#endregion

		#region Document Initialization Routines
		private void WaitForBody(AxSHDocVw.AxWebBrowser wb)
		{
			// Wait until the browser is ready.
			while(wb.Busy)
			{
				System.Threading.Thread.Sleep(0);
				System.Windows.Forms.Application.DoEvents();
			}

			// Grab a reference to the HTML document.
			mshtml.HTMLDocument document = (mshtml.HTMLDocument)wb.Document;
			// Pumps messages while polling, because the document is created by the browser on this
			// UI thread.
			while(document == null)
			{
				document = (mshtml.HTMLDocument)wb.Document;
				System.Threading.Thread.Sleep(0);
				System.Windows.Forms.Application.DoEvents();
			}

			// Wait until the body is ready.
			object o = document.body;
		}

		/// <summary>Resets the document with the specified HTML body content.</summary>
		/// <param name="bodyHtml">The content of the body element as HTML. Use blank quotes "" for empty content.</param>
		public void Reset(string bodyHtml)
		{
			this.bInitialized = false;
			if(this.DocumentResetting != null) DocumentResetting(this, new EventArgs());
			if(EventSink != null) EventSink.Dispose(true);
			bHtmlInitialized = false;

			object lpx = null;
			// Build the html for the page.
			string doc = "<html><head></head><body style=\"" + GenBodyCSSText() + "\" ";
			
			doc += "contentEditable=\"true\"";


			doc += ">" + bodyHtml + "</body></head>";
			// The body HTML is embedded in the about: URL, and the Html setter then writes it
			// again. At this point the document may still be the old one or null, in which case
			// the setter only queues the content for ReadyStateTimer_Tick.
			Editor.Navigate("about:" + doc, ref lpx, ref lpx, ref lpx, ref lpx);
			// Put the text which the user wanted on the body on the document.

			this.Html = bodyHtml;	
			// Blocks by pumping messages until the browser is idle and its document exists. Body
			// styling and event hookup stay deferred to ReadyStateTimer_Tick, which polls until
			// body and style are available.
			WaitForBody(Editor);
			// Start the initial timer.
			this.ReadyStateTimer.Enabled = true;	
		}
		#endregion

		#region Margin Routines
		/// <summary>The size of the document margins in pixels.</summary>
		public int Margin = 10;
		private int iLeftMargin = -1;
		private int iRightMargin = -1;
		private int iTopMargin = -1;
		private int iBottomMargin = -1;
		
		/// <summary>The left-hand margin of the body.</summary>
		public int LeftMargin
		{
			get
			{
				// -1 means the margin is unset, so the shared Margin value applies.
				if(iLeftMargin == -1) return Margin;
				else return iLeftMargin;
			}
			set
			{
				this.iLeftMargin = value;
				if(bHtmlInitialized)
				{
					document.body.style.marginLeft = value.ToString()+"px";
				}
			}
		}
		
		/// <summary>The right-hand margin of the body.</summary>
		public int RightMargin
		{
			get
			{
				if(iRightMargin == -1) return Margin;
				else return iRightMargin;
			}
			set
			{
				this.iRightMargin = value;
				if(bHtmlInitialized)
				{
					document.body.style.marginRight = value.ToString()+"px";
				}
			}
		}
		
		/// <summary>The top margin of the body.</summary>
		public int TopMargin
		{
			get
			{
				if(iTopMargin == -1) return Margin;
				else return iTopMargin;
			}
			set
			{
				this.iTopMargin = value;
				if(bHtmlInitialized)
				{
					document.body.style.marginTop = value.ToString()+"px";
				}
			}
		}
		
		/// <summary>The bottom margin of the body.</summary>
		public int BottomMargin
		{
			get
			{
				if(iBottomMargin == -1) return Margin;
				else return iBottomMargin;
			}
			set
			{
				this.iBottomMargin = value;
				if(bHtmlInitialized)
				{
					document.body.style.marginBottom = value.ToString()+"px";
				}
			}
		}
		#endregion

		#region BodyStyle Routines
		// Function to generate the css text for the body
		private string GenBodyCSSText()
		{
			// Once custom CSS has been assigned, it takes precedence over the colours, margins and
			// font built below.
			if(this.CustomBodyCSS != null)
			{
				return this.CustomBodyCSS.cssText;
			}
			string bodyStyle = "";
			bodyStyle = bodyStyle + "background-color:rgb(" + this.BackColor.R.ToString() + "," + this.BackColor.G.ToString() + "," + this.BackColor.B.ToString()+"); ";
			bodyStyle = bodyStyle + "color:rgb(" + this.ForeColor.R.ToString() + "," + this.ForeColor.G.ToString() + "," + this.ForeColor.B.ToString()+"); ";
			// Margins are written as bare numbers with no unit.
			bodyStyle = bodyStyle + "margin-left:" + this.LeftMargin + "; ";
			bodyStyle = bodyStyle + "margin-right:" + this.RightMargin + "; ";
			bodyStyle = bodyStyle + "margin-top:" + this.TopMargin + "; ";
			bodyStyle = bodyStyle + "margin-bottom:" + this.BottomMargin + "; ";
			bodyStyle = bodyStyle + "font-family:" + this.Font.FontFamily.Name+"; ";
			bodyStyle = bodyStyle + "font-size:" + this.Font.SizeInPoints.ToString() + "pt; ";
			if(this.Font.Bold) bodyStyle = bodyStyle + "font-weight:bold; ";
			if(this.Font.Italic) bodyStyle = bodyStyle + "font-style:italic; ";
			if(this.Font.Underline) bodyStyle = bodyStyle + "text-decoration:underline; ";
			return bodyStyle;
		}
			
		private mshtml.IHTMLStyle CustomBodyCSS = null;
		private string CustomBodyCSSTextQueue = "";
		
		/// <summary>The CSS style for the body element detailed in a CssText format.</summary>
		public string BodyStyleCssText
		{
			get
			{
				if(!bHtmlInitialized) return "";
				else return this.document.body.style.cssText;
			}
			set
			{
				if(!bHtmlInitialized)
				{
					CustomBodyCSSTextQueue = value;
				}
				else
				{
					this.document.body.style.cssText = value;
					// Keeps the live style object so that later GenBodyCSSText calls reuse this
					// CSS.
					CustomBodyCSS = this.document.body.style;
				}
			}
		}

		/// <summary>The CSS styles for the body element.</summary>
		public mshtml.IHTMLStyle BodyStyle
		{
			get
			{
				if(!bHtmlInitialized) return null;
				else return this.document.body.style;
			}
			set
			{
				if(!bHtmlInitialized) return;
				else
				{
					mshtml.IHTMLStyle orig = this.document.body.style;
					this.CustomBodyCSS = value;
					//Get the type of the object and iterate through all properties checking for string values
					Type type = typeof(mshtml.IHTMLStyle);
					System.Reflection.PropertyInfo[] currentProperties = type.GetProperties();
					for( int i = 0; i < currentProperties.Length; i++ )
					{
						System.Reflection.PropertyInfo info = (System.Reflection.PropertyInfo)currentProperties.GetValue(i);
						string propertyName = info.Name;
						// Copies every non-empty string property except cssText onto the live body
						// style. Non-string properties are not copied.
						object o = info.GetValue(value, null);
						if((o != null)&&(o.GetType() == typeof(string)))
						{
							string propertyValue = (string)o;
							if((propertyValue != "")&&(propertyName != "cssText"))
							{
								// Found our property as a string; implement the value so that we can then see what the text looks like.
								info.SetValue(orig, propertyValue, null);

							}
						}
					}
				}
			}

		}

		/// <summary>Formats an IHtmlStyle value as a CssText string.</summary>
		/// <param name="style">A reference to the document body element's style.</param>
		/// <returns>A string containing a CssText representation of the CSS style values.</returns>
		public string GenerateStyleText(mshtml.IHTMLStyle style)
		{
			// Loop through the properties of the body element
			// and their valeus in order to find applicable ones
			// and translate them into a CssText string.
			string cssText = "";
			//Get the type of the object and iterate through all properties checking for string values
			Type type = typeof(mshtml.IHTMLStyle);
			System.Reflection.PropertyInfo[] currentProperties = type.GetProperties();
			for( int i = 0; i < currentProperties.Length; i++ )
			{
				System.Reflection.PropertyInfo info = (System.Reflection.PropertyInfo)currentProperties.GetValue(i);
				string propertyName = info.Name;
				object o = info.GetValue(style, null);
				if((o != null)&&(o.GetType() == typeof(string)))
				{
					string propertyValue = (string)o;
					if((propertyValue != "")&&(propertyName != "cssText"))
					{
						// Found our property as a string
						// CssText doesn't use case as we've got thanks
						// to Javascript and HTML. We need to add in hyphens
						// in the place of capital letters: eg marginTop becomes margin-top
						System.Text.StringBuilder newName = new System.Text.StringBuilder();
						// Puts a hyphen before each character that is unchanged by ToUpper. For
						// example, marginTop becomes margin-top. Digits and symbols also count as
						// uppercase here.
						for(int j = 0; j < propertyName.Length; j++)
						{
							if(propertyName.Substring(j, 1) == propertyName.Substring(j, 1).ToUpper())
							{
								newName.Append("-"+propertyName.Substring(j, 1).ToLower());
							}
							else
							{
								newName.Append(propertyName.Substring(j, 1));
							}
						}
						propertyName = newName.ToString();
						// Add it to the cssText variable.
						cssText = cssText + propertyName + ":" + propertyValue + "; ";
					}
				}
			}
			return cssText;
		}
		#endregion

		#region Background/Foreground Colour & Font auto updating
		/// <summary>The document's background colour.</summary>
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				this.bBackColorSet = true;
				base.BackColor = value;
			}
		}
		/// <summary>The document's foreground colour.</summary>
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				this.bForeColorSet = true;
				base.ForeColor = value;
			}
		}
		/// <summary>The font used by default in the document.</summary>
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				this.bFontSet = true;
				base.Font = value;
			}
		}
		
		private bool bBackColorSet = false;
		private bool bForeColorSet = false;
		private bool bFontSet = false;
		#endregion
        
		#region Cursor Update
		private Cursor defCursor = Cursors.Default;

		/// <summary>The type of mouse cursor to display when the mouse is over the control.</summary>
		public override Cursor Cursor
		{
			get
			{
				return defCursor;
			}
			set
			{
				this.defCursor = value;
				if(bHtmlInitialized == false) return;

				if(value == Cursors.IBeam) document.body.style.cursor = "text";
				if(value == Cursors.AppStarting || value == Cursors.WaitCursor) document.body.style.cursor = "wait";
				if(value == Cursors.Arrow) document.body.style.cursor = "default";
				if(value == Cursors.Cross) document.body.style.cursor = "crosshair";
				// Cursors without a direct CSS equivalent map to "auto". Each check compares
				// against the shared Cursors instances.
				if(value == Cursors.UpArrow || value == Cursors.No || value == Cursors.NoMove2D || value == Cursors.NoMoveHoriz || value == Cursors.NoMoveVert || value == Cursors.PanEast || value == Cursors.PanNE || value == Cursors.PanNorth || value == Cursors.PanNW || value == Cursors.PanWest || value == Cursors.PanSW || value == Cursors.PanSouth || value == Cursors.PanSE || value == Cursors.Default) document.body.style.cursor = "auto";
				if(value == Cursors.Hand || value == Cursors.HSplit || value == Cursors.VSplit) document.body.style.cursor = "hand";
				if(value == Cursors.Help) document.body.style.cursor = "help";
				if(value == Cursors.SizeAll) document.body.style.cursor = "move";
				if(value == Cursors.SizeNESW) document.body.style.cursor = "sw-resize";
				if(value == Cursors.SizeNS) document.body.style.cursor = "s-resize";
				if(value == Cursors.SizeNWSE) document.body.style.cursor = "nw-resize";
				if(value == Cursors.SizeWE) document.body.style.cursor = "w-resize";
			}
		}
		#endregion
        
		#region Initialization Routine
		/// <summary>A flag determining whether or not the document's body has been initialized.</summary>
		public bool HtmlInitialized
		{
			get
			{
				return this.bHtmlInitialized;
			}
		}

		/// <summary>
		/// Runs every tick until document, body and body style all exist, then disables itself.
		/// Every change queued before bHtmlInitialized became true is applied here, so this order
		/// matters. Queued CSS goes first, then the border colour, colours and font. Those
		/// individual properties therefore override the same properties in the queued CSS.
		/// </summary>
		private void ReadyStateTimer_Tick(object sender, System.EventArgs e)
		{
			if( document != null && document.body != null && document.body.style != null)
			{
				// Stop the timer so that it doeesn't keep firing.
				this.ReadyStateTimer.Enabled = false;
				// Mark the html has initialized.
				this.bHtmlInitialized = true;

				// Set the custom CssText Queue
				if(this.CustomBodyCSSTextQueue != "") this.BodyStyleCssText = (this.BodyStyleCssText + ";" + this.CustomBodyCSSTextQueue).Replace(";;", ";");
				
				if(this.defBorderColorSet) this.BorderColor = defBorderColor;

				// Update the font/colours with the actual value.
				if(this.bBackColorSet) document.body.style.backgroundColor = System.Drawing.ColorTranslator.ToHtml(this.BackColor);
				if(this.bForeColorSet) document.body.style.color = System.Drawing.ColorTranslator.ToHtml(this.ForeColor);
				if(this.bFontSet)
				{
					// Update the font style on the body element.
					System.Drawing.Font bodyStyleFont = Font;
					mshtml.IHTMLStyle docBodyStyle = document.body.style;
					docBodyStyle.fontFamily = bodyStyleFont.FontFamily.Name;
					// The font size is the point size rounded to whole points plus one. For
					// example, 9.75pt rounds to 10, so the body gets 11. GenBodyCSSText instead
					// writes the unrounded "9.75pt".
					docBodyStyle.fontSize = (int)Math.Round(bodyStyleFont.SizeInPoints, 0) + 1;
					if (bodyStyleFont.Italic == true)
					{
						docBodyStyle.fontStyle = "italic";
					}
					else
					{
						docBodyStyle.fontStyle = "normal";
					}
					if (bodyStyleFont.Bold == true)
					{
						docBodyStyle.fontWeight = "bold";
					}
					else
					{
						docBodyStyle.fontWeight = "normal";
					}
				}

				// Update the body cursor to the stored cursor.
				this.Cursor = defCursor;

				// Setup the document events.
				EventSink = new DomEventSink(document);
				EventSink.EventBubble += new HTMLEventHandler(EventSink_EventBubble);				
				EventSink.InitSink();

				// Signal willing listeners that the document is ready to receive text.
				if(this.DocumentReady != null) DocumentReady(this, new EventArgs());

				// Populate the document with the initial HTML.
				if (WaitingContent != "")
				{
					if(WaitingContentIsHtml == true && document.body.innerHTML != WaitingContent)
						document.body.innerHTML = WaitingContent;
					else if(WaitingContentIsHtml == false && document.body.innerText != WaitingContent)
						document.body.innerText = WaitingContent;
					WaitingContent = "";
				}
				// Setting the content programmatically would otherwise be an undoable step
				// that returns the body to empty.
				ClearUndoHistory();
				this.bInitialized = true;
				if (this.Enabled != this.bEnabled)
				{
					this.Enabled = this.bEnabled;
				}
				if(bResetStyle == true)
				{
					EventUpdateBodyStyle(sender, e);
				}
				ResetDesignModeHider();
			}
		}

		private void ResetDesignModeHider()
		{
			// In the designer, the live browser is made read-only and covered by a plain TextBox
			// that mirrors the font and colours.
			if(this.DesignMode == true)
			{
				try
				{
					document.body.setAttribute("contentEditable", "false", 0);
					document.body.style.cursor = "default";
					DesignModeHider.Visible = true;
					DesignModeHider.Text = "(DHTMLTextBox - Not actual preview)";
					DesignModeHider.Font = this.Font;
					DesignModeHider.BackColor = this.BackColor;
					DesignModeHider.ForeColor = this.ForeColor;
				}
				catch
				{
				}
			}
		}
		#endregion

		#region HTML Document Routines
		/// <summary>A reference to the HTML document inside the control.</summary>
		public mshtml.HTMLDocument document
		{
			get
			{
				return (mshtml.HTMLDocument)Editor.Document;
			}
		}

		/// <summary>A reference to the helper document used for prestyling the HTML document.</summary>
		private mshtml.HTMLDocument HelperDocument
		{
			get
			{
				return (mshtml.HTMLDocument)HelperWB.Document;
			}
		}


		/// <summary>Returns a SelRange object referring to the current selection in the document.</summary>
		public SelRange Selection
		{
			get
			{
				return new SelRange(document, document.selection);
			}
		}
		#endregion

		#region Events and Event Handlers
		/// <summary>Occurs when the user presses a key accessed through HTML.</summary>
		public event HTMLEventHandler HtmlKeyDown;
		/// <summary>Occurs when the user has released a key accessed through HTML.</summary>
		public event HTMLEventHandler HtmlKeyUp;
		/// <summary>Occurs when the user has pressed and released a key accessed through HTML.</summary>
		public event HTMLEventHandler HtmlKeyPress;
		/// <summary>Occurs when the mouse has been moved away from an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseOut;
		/// <summary>Occurs when the mouse has been moved over an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseOver;
		/// <summary>Occurs when the mouse moves down over an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseDown;
		/// <summary>Occurs when the mouse is moved over an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseMove;
		/// <summary>Occurs when the mouse has been released over an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseUp;
		/// <summary>Occurs when an element accesed through HTML has been clicked.</summary>
		public event HTMLEventHandler HtmlClick;
		/// <summary>Occurs when an element accesed through HTML has been double clicked.</summary>
		public event HTMLEventHandler HtmlDblClick;
		/// <summary>Occurs when the document is activated through HTML.</summary>
		public event HTMLEventHandler HtmlActivate;
		/// <summary>Occurs when the document is deactivated through HTML.</summary>
		public event HTMLEventHandler HtmlDeactivate;
		/// <summary>Occurs when an element accessed through HTML has received the focus.</summary>
		public event HTMLEventHandler HtmlFocusIn;
		/// <summary>Occurs when an element accessed through HTML has lost the focus.</summary>
		public event HTMLEventHandler HtmlFocusOut;
		/// <summary>Occurs when the mouse's scroll wheel has moved over an element accessed through HTML.</summary>
		public event HTMLEventHandler HtmlMouseWheel;
		/// <summary>Occurs when the selection within the HTML document has changed.</summary>
		public event HTMLEventHandler HtmlSelectionChange;
		/// <summary>Occurs when an element accessed through HTML is being selected.</summary>
		public event HTMLEventHandler HtmlSelectStart;
		/// <summary>Occurs when an element accessed through HTML is being dragged.</summary>
		public event HTMLEventHandler HtmlDragStart;
		/// <summary>Occurs before an event accessed through HTML bubbles.</summary>
		public event HTMLEventHandler BeforeEventBubble;
		/// <summary>Occurs when text in the document is changed.</summary>
		public event HTMLEventHandler HtmlChanged;

		private void EventSink_EventBubble(mshtml.HTMLDocument doc, mshtml.IHTMLEventObj e)
		{
			// The event-name index is built once, on the first event, and shared through
			// SharedRegistry.
			if(SharedRegistry.Entries == null)
			{
				Hashtable index = new Hashtable(36, 0.50F);
				index.Add("keydown", 0);
				index.Add("keyup", 1);
				index.Add("keypress", 2);
				index.Add("mouseout", 3);
				index.Add("mouseover", 4);
				index.Add("mousedown", 5);
				index.Add("mousemove", 6);
				index.Add("mouseup", 7);
				index.Add("click", 8);
				index.Add("dblclick", 9);
				index.Add("activate", 10);
				index.Add("deactivate", 11);
				index.Add("focusin", 12);
				index.Add("focusout", 13);
				index.Add("mousewheel", 14);
				index.Add("selectionchange", 15);
				index.Add("selectstart", 16);
				index.Add("dragstart", 17);
				SharedRegistry.Entries = index;
			}

			// Stored so that ChangeCheck_Tick has an event to pass when the window has no current
			// one.
			LastEvent = e;
			
			if(BeforeEventBubble != null) BeforeEventBubble(doc, e);

			string eventType = e.type;
			// Event types not in the index are ignored after BeforeEventBubble has been raised.
			if(eventType == null) return;
			object eventIndex = SharedRegistry.Entries[eventType];
			if(eventIndex == null) return;

			switch((int)eventIndex)
			{
				case 0:
					if (HtmlKeyDown != null) HtmlKeyDown(doc, e);
					// Events that may edit the content arm a one-tick timer, so the change
					// comparison runs after the browser has applied the edit.
					ChangeCheck.Enabled = true;
					break;
				case 1:
					if (HtmlKeyUp != null) HtmlKeyUp(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 2:
					if (HtmlKeyPress != null) HtmlKeyPress(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 3:
					if (HtmlMouseOut != null) HtmlMouseOut(doc, e);
					break;
				case 4:
					if (HtmlMouseOver != null) HtmlMouseOver(doc, e);
					break;
				case 5:
					if (HtmlMouseDown != null) HtmlMouseDown(doc, e);
					break;
				case 6:
					if (HtmlMouseMove != null) HtmlMouseMove(doc, e);
					break;
				case 7:
					if (HtmlMouseUp != null) HtmlMouseUp(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 8:
					if (HtmlClick != null) HtmlClick(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 9:
					if (HtmlDblClick != null) HtmlDblClick(doc, e);
					break;
				case 10:
					if (HtmlActivate != null) HtmlActivate(doc, e);
					break;
				case 11:
					if (HtmlDeactivate != null) HtmlDeactivate(doc, e);
					break;
				case 12:
					if (HtmlFocusIn != null) HtmlFocusIn(doc, e);
					break;
				case 13:
					if (HtmlFocusOut != null) HtmlFocusOut(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 14:
					if (HtmlMouseWheel != null) HtmlMouseWheel(doc, e);
					break;
				case 15:
					if (HtmlSelectionChange != null) HtmlSelectionChange(doc, e);
					break;
				case 16:
					if (HtmlSelectStart != null) HtmlSelectStart(doc, e);
					ChangeCheck.Enabled = true;
					break;
				case 17:
					if (HtmlDragStart != null) HtmlDragStart(doc, e);
					break;
			}
		}

		private void ChangeCheck_Tick(object sender, System.EventArgs e)
		{
			ChangeCheck.Enabled = false;
			try
			{
				// Comparison ignores case and surrounding whitespace. LastHtml is updated on every
				// tick, so each change is reported once.
				if (LastHtml.ToLower().Trim() != document.body.innerHTML.ToLower().Trim())
				{
					mshtml.IHTMLEventObj evt = document.parentWindow.@event;
					if(evt == null) evt = LastEvent;
					if (HtmlChanged != null) HtmlChanged(document, evt);
				}
				LastHtml = document.body.innerHTML;
			}
			catch{}
		}
		#endregion

		#region HTML Document Method Wrappers
		/// <summary>Prints the document.</summary>
		public void Print()
		{
			document.execCommand("Print", true, null);
		}
		
		/// <summary>Save the document out to a destination file.</summary>
		/// <param name="destFile">The path and filename of the destination file.</param>
		/// <param name="showUI">Boolean indicating whether to display the Save As dialog.</param>
		public void Save(string destFile, bool showUI)
		{
			document.execCommand("SaveAs", showUI, destFile);
		}

		/// <summary>Save the document out to a destination file.</summary>
		/// <param name="destFile">The path and filename of the destination file.</param>
		public void Save(string destFile)
		{
			// An empty path shows the Save As dialog.
			document.execCommand("SaveAs", (destFile == ""), destFile);
		}

		/// <summary>Save the document out.</summary>
		public void Save()
		{
			this.Save("");
		}

		/// <summary>Undo the last change to the document.</summary>
		public void Undo()
		{
			document.execCommand("Undo", false, null);
		}
		
		/// <summary>Returns true if the document has a previous change on the undo stack.</summary>
		public bool CanUndo
		{
			get
			{
				return document.queryCommandEnabled("Undo");
			}
		}
		
		/// <summary>Redo the last change on the document's undo stack.</summary>
		public void Redo()
		{
			document.execCommand("Redo", false, null);
		}
		
		/// <summary>Returns true if the document has a change on the undo stack that has been undone.</summary>
		public bool CanRedo
		{
			get
			{
				return document.queryCommandEnabled("Redo");
			}
		}
		#endregion

		#region Style Routines
		/// <summary>The border edge style around the control.</summary>
		public BorderStyle BorderStyle
		{
			get
			{
				string border = "";
				if(document != null && document.body != null) border = document.body.style.border;
				// An empty or unrecognized border reads as Fixed3D.
				if(border == null || border == "") return BorderStyle.Fixed3D;
				if(border.ToLower().Trim().IndexOf("inset") > -1) return BorderStyle.Fixed3D;
				if(border.ToLower().Trim().IndexOf("solid") > -1) return BorderStyle.FixedSingle;
				if(border.ToLower().Trim().IndexOf("none") > -1) return BorderStyle.None;
				return BorderStyle.Fixed3D;
			}
			set
			{
				switch(value)
				{
					case BorderStyle.Fixed3D:
						if(HtmlInitialized) document.body.style.border = "inset 2px";
						else this.CustomBodyCSSTextQueue = this.CustomBodyCSSTextQueue + "; border:inset 2px;";
						break;
					case BorderStyle.FixedSingle:
						if(HtmlInitialized) document.body.style.border = "solid 1px";
						else this.CustomBodyCSSTextQueue = this.CustomBodyCSSTextQueue + "; border:solid 1px;";
						break;
					case BorderStyle.None:
						if(HtmlInitialized) document.body.style.border = "none";
						else this.CustomBodyCSSTextQueue = this.CustomBodyCSSTextQueue + "; border:none;";
						break;
				}
			}
		}

        /// <summary>The colour of the border style around the control.</summary>
        public Color BorderColor
        {
            get
            {
                if (HtmlInitialized)
                {
                    return ColorTranslator.FromHtml(document.body.style.borderColor);
                }
                else
                    return defBorderColor;
            }
            set
            {
                if (HtmlInitialized)
                {
                    document.body.style.borderColor = ColorTranslator.ToHtml(value);
                }
                else
                {
                    // Queued and applied in ReadyStateTimer_Tick.
                    defBorderColor = value;
                    defBorderColorSet = true;
                }
            }
        }

		#region Undoable Scoping
		private Color defBorderColor = Color.Empty;
		private bool defBorderColorSet = false;
		#endregion
		#endregion
	}
}
