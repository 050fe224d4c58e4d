/*
 * Wraps one MSHTML selection and its document so callers can read and change formatting and run
 * editing commands on it. The constructor reads the selection type once, asks the selection for a
 * range and keeps it either as a text range or as a control range. Every property and action then
 * branches on that type. "text" and "none" use the text range, or the document's own
 * queryCommandValue and execCommand when no text range exists, while "control" uses the control
 * range. For any other type most getters return defaults and most setters and actions do nothing.
 */
using System;
using System.Drawing;
using mshtml;

namespace Galvirel.DHTMLTextBox
{
	/// <summary>
	/// Instances are not refreshed after construction. A later change to the document's selection
	/// is not seen in Type or in the stored ranges, but the document-level fallbacks act on
	/// whatever the document selects at the moment of the call.
	/// </summary>
	public class SelRange
	{
		protected IHTMLSelectionObject SelObj;
		/// <summary>
		/// The constructor sets at most one of CtrlRange and TxtRange to a non-null value. Both
		/// stay null when createRange failed or returned null, or when the type is none of text,
		/// none and control.
		/// </summary>
		protected IHTMLControlRange CtrlRange;
		protected IHTMLTxtRange TxtRange;
		protected HTMLDocument Document;
		/// <summary>
		/// Only the constructor sets this to true, when createRange throws. Callers can read it to
		/// tell that no range was ever obtained and that text and none selections will use the
		/// document commands.
		/// </summary>
		public bool Voided = false;

		#region Constructors
		/// <summary>
		/// selObj must not be null, because its type is read before anything else. doc is used by
		/// the document-level fallbacks, by the Html setter's last resort and by the color getters
		/// for non-text types.
		/// </summary>
		public SelRange(HTMLDocument doc,IHTMLSelectionObject selObj)
		{
			this.Document = doc;
			this.SelObj = selObj;
			this.sType = selObj.type;
			object Objrange;
			try
			{
				Objrange = this.SelObj.createRange();
			}
			catch
			{
				// When createRange throws, Voided is set and an EmptySelection stands in. Its
				// range is null, so the casts below yield null ranges.
				this.Voided = true;
				Objrange = new SelRange.EmptySelection().createRange();
			}
			// Both checks are case-insensitive. A range that is null casts to
			// null here, which sends later calls to the document-level fallbacks.
			if(this.sType.ToLower() == "text" || this.sType.ToLower() == "none")
			{
				this.TxtRange = (IHTMLTxtRange)Objrange;
			}
			if(this.sType.ToLower()=="control")
			{
				try
				{
					// The cast is a COM interface query. When the object does not support
					// IHTMLControlRange the cast throws, the object is kept as a text range
					// instead, and the type is rewritten to "text" so every later branch follows
					// the text path.
					this.CtrlRange = (IHTMLControlRange)Objrange;
				}
				catch
				{
					this.TxtRange = (IHTMLTxtRange)Objrange;
					this.sType = "text";
				}
			}
		}

		#endregion

		#region Properties
		private string sType;
		/// <summary>
		/// Returns the type as it was stored, in its original case unless the constructor rewrote
		/// it. Every branch in this class compares it lower-cased.
		/// </summary>
		public string Type
		{
			get
			{
				return this.sType;
			}
		}

		/// <summary>
		/// For a control selection the getter returns the outer HTML of the common parent element
		/// rather than plain text. With no usable range it returns an empty string.
		/// </summary>
		public string Text
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange != null)
					{
						return this.TxtRange.text;
					}
				}
				if(this.CtrlRange != null)
				{
					return this.CtrlRange.commonParentElement().outerHTML;
				}
				return "";
			}

			set
			{
				// The ampersand is replaced first, so the entities added by the later replacements
				// are not escaped a second time. For example, "a<b" becomes "a&lt;b". Each tab
				// becomes three non-breaking spaces plus one normal space.
				this.Html = value.Replace("&","&amp;").Replace("<","&lt;").Replace(">","&gt;").Replace(" ","&nbsp;").Replace("\t","&nbsp;&nbsp;&nbsp; ");
			}
		}

		/// <summary>
		/// A control selection always reads as an empty string here, even though Text returns
		/// markup for the same selection.
		/// </summary>
		public string Html
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange != null)
					{
						return this.TxtRange.htmlText;
					}
				}
				if(this.CtrlRange != null)
				{
					return "";
				}
				return "";
			}
			// Tries the stored range first and returns on success. If the range is missing, the
			// type matches neither branch, or the range call throws, the markup is pasted into a
			// fresh range taken from the document's current selection. A failure there is
			// swallowed as well.
			set
			{
				try
				{
					if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
					{
						if(this.TxtRange != null)
						{
							this.TxtRange.pasteHTML(value);
							return;
						}
					}
					else if(this.CtrlRange != null)
					{
						// Replacing outerHTML swaps out the whole common parent element, not only
						// the selected controls.
						this.CtrlRange.commonParentElement().outerHTML = value;
						return;
					}
				}
				catch
				{
				}
				// If the document's selection yields a control range, the cast inside the try
				// fails and the paste is silently dropped.
				object sObjecta = Document.selection.createRange();
				if(sObjecta != null)
				{
					try
					{
						((IHTMLTxtRange)sObjecta).pasteHTML(value);
					}
					catch{}
				}
			}
		}

		/// <summary>
		/// Italic, Underline, StrikeThrough, Subscript and Superscript share this pattern. With no
		/// text range the document is queried, and any failure gives false, such as a null value
		/// that cannot unbox to bool. With a text range the result is unboxed directly, so an
		/// exception there reaches the caller. Non-text types read as false and ignore writes.
		/// </summary>
		public bool Bold
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("Bold");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("Bold");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("Bold",false,value);
					}
					else
					{
						this.TxtRange.execCommand("Bold",false,value);
					}
				}
			}
		}

		/// <summary>
		/// Same branches as Bold, using the Italic command name for both the query and the write.
		/// </summary>
		public bool Italic
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("Italic");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("Italic");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("Italic",false,value);
					}
					else
					{
						this.TxtRange.execCommand("Italic",false,value);
					}
				}
			}

		}

		/// <summary>
		/// Same branches as Bold, using the Underline command name.
		/// </summary>
		public bool Underline
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("Underline");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("Underline");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("Underline",false,value);
					}
					else
					{
						this.TxtRange.execCommand("Underline",false,value);
					}
				}
			}

		}

		/// <summary>
		/// Same branches as Bold, using the StrikeThrough command name.
		/// </summary>
		public bool StrikeThrough
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("StrikeThrough");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("StrikeThrough");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("StrikeThrough",false,value);
					}
					else
					{
						this.TxtRange.execCommand("StrikeThrough",false,value);
					}
				}
			}

		}

		/// <summary>
		/// Same branches as Bold. Subscript and Superscript are queried separately, so each getter
		/// reports only its own command's state.
		/// </summary>
		public bool Subscript
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("Subscript");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("Subscript");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("Subscript",false,value);
					}
					else
					{
						this.TxtRange.execCommand("Subscript",false,value);
					}
				}
			}

		}

		public bool Superscript
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					bool result;
					if(this.TxtRange == null)
					{
						try
						{
							result = (bool)((IHTMLDocument2)this.Document).queryCommandValue("Superscript");
						}
						catch
						{
							result = false;
						}
					}
					else
					{
						result = (bool)this.TxtRange.queryCommandValue("Superscript");
					}
					return result;
				}
				else
				{
					return false;
				}
			}
			set
			{
				if(this.Type.ToLower()=="text" || this.Type.ToLower() == "none")
				{
					if(TxtRange == null)
					{
						this.Document.execCommand("Superscript",false,value);
					}
					else
					{
						this.TxtRange.execCommand("Superscript",false,value);
					}
				}
			}
		}

		/// <summary>
		/// With no text range, the document's command value is cast to string and parsed as an HTML
		/// color. If that fails, the body's inline style color is parsed instead, and a failure
		/// there reaches the caller. For non-text types the body style color is returned, or the
		/// default Color value when parsing it throws.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					Color result;
					if(this.TxtRange == null)
					{
						try
						{
							result = ColorTranslator.FromHtml((string)this.Document.queryCommandValue("ForeColor"));
						}
						catch
						{
							result = ColorTranslator.FromHtml(this.Document.body.style.color.ToString());
						}
					}
					else
					{
						// The range query may return a number or a string, and
						// ColorFromCommandValue handles both.
						result = ColorFromCommandValue(this.TxtRange.queryCommandValue("ForeColor"));
					}
					return result;
				}
				try
				{
					return ColorTranslator.FromHtml(this.Document.body.style.color.ToString());
				}
				catch
				{
					return new Color();
				}
			}
			// ColorTranslator.ToHtml gives a name for a known color and a hex string otherwise.
			// For example, Color.Red becomes "Red" and Color.FromArgb(255,0,0) becomes "#FF0000".
			// Only the document path swallows a failed command.
			set
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange==null)
					{
						try
						{
							this.Document.execCommand("ForeColor",false,ColorTranslator.ToHtml(value));
						}
						catch
						{
						}
					}
					else
					{
						this.TxtRange.execCommand("ForeColor",false,ColorTranslator.ToHtml(value));
					}
				}
			}
		}

		/// <summary>
		/// Mirrors ForeColor, reading the BackColor command and falling back to the body's inline
		/// backgroundColor.
		/// </summary>
		public Color BackColor
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					Color result;
					if(this.TxtRange == null)
					{
						try
						{
							result = ColorTranslator.FromHtml((string)this.Document.queryCommandValue("BackColor"));
						}
						catch
						{
							result = ColorTranslator.FromHtml(this.Document.body.style.backgroundColor.ToString());
						}
					}
					else
					{
						result = ColorFromCommandValue(this.TxtRange.queryCommandValue("BackColor"));
					}
					return result;
				}
				try
				{
					return ColorTranslator.FromHtml(this.Document.body.style.backgroundColor.ToString());
				}
				catch
				{
					return new Color();
				}
			}
			set
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange==null)
					{
						try
						{
							this.Document.execCommand("BackColor",false,ColorTranslator.ToHtml(value));
						}
						catch
						{
						}
					}
					else
					{
						this.TxtRange.execCommand("BackColor",false,ColorTranslator.ToHtml(value));
					}
				}
			}
		}

		/// <summary>
		/// The setter passes the int boxed as the command argument. Control and other types read as
		/// 0 and ignore writes.
		/// </summary>
		public int FontSize
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					object obj;
					if(this.TxtRange != null)
					{
						obj = this.TxtRange.queryCommandValue("FontSize");
					}
					else
					{
						obj = this.Document.queryCommandValue("FontSize");
					}
					// The value may come back as a string or as an int. Any other type, including
					// a null value from a mixed-size selection, gives 0.
					if(obj == null)
					{
						return 0;
					}
					if(obj.GetType()==typeof(string))
					{
						// A numeric string such as "3" gives 3. A string that is not a number
						// makes int.Parse throw, and the exception reaches the caller.
						return int.Parse((string)obj);
					}
					if(obj.GetType()==typeof(int) || obj.GetType()==typeof(int))
					{
						return (int)obj;
					}
				}
				return 0;
			}
			set
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange == null)
					{
						this.Document.execCommand("FontSize",false,value);
					}
					else
					{
						this.TxtRange.execCommand("FontSize",false,value);
					}
				}
			}
		}

		/// <summary>
		/// Both getter paths cast the command value to string, so a null result comes back as null,
		/// not as an empty string.
		/// </summary>
		public string FontName
		{
			get
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange != null)
					{
						return (string)this.TxtRange.queryCommandValue("FontName");
					}
					return (string)this.Document.queryCommandValue("FontName");
				}
				return "";
			}
			set
			{
				if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
				{
					if(this.TxtRange != null)
					{
						this.TxtRange.execCommand("FontName",false,value);
					}
					else
					{
						this.Document.execCommand("FontName",false,value);
					}
				}
			}
		}
		/// <summary>
		/// An integer is read as a Win32 COLORREF with red in the low byte. For example, 255
		/// (0x0000FF) gives red and 0xFF0000 gives blue. Any other value is cast to string and
		/// parsed as an HTML color, so a value that is neither int nor string throws
		/// InvalidCastException.
		/// </summary>
		private static Color ColorFromCommandValue(object value)
		{
			if(value is int)
			{
				return ColorTranslator.FromWin32((int)value);
			}
			return ColorTranslator.FromHtml((string)value);
		}
		#endregion

		#region EmptySelection
		/// <summary>
		/// Implements IHTMLSelectionObject with members that do nothing: createRange returns null
		/// and type returns an empty string. The constructor uses it only when the real selection's
		/// createRange throws, and it keeps the real selection's type, not this one's.
		/// </summary>
		public class EmptySelection : IHTMLSelectionObject
		{
			public EmptySelection()
			{
			}

			public void clear()
			{
			}

			public object createRange()
			{
				return null;
			}

			public void empty()
			{
			}

			public string type
			{
				get
				{
					return "";
				}
			}
		}
		#endregion

		#region Actions
		/// <summary>
		/// Each action below follows this shape. Text and none use the text range or, when it is
		/// null, the document command. Control uses the control range, and any other type does
		/// nothing.
		/// </summary>
		public void InsertHorizontalRule()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertHorizontalRule",false,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertHorizontalRule",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertHorizontalRule",false,null);
			}
		}

		/// <summary>
		/// Passes true for the show-UI argument on every path, so the browser's own dialog asks for
		/// the image, unlike the overload that takes src.
		/// </summary>
		public void InsertImage()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertImage",true,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertImage",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertImage",true,null);
			}
		}

		/// <summary>
		/// When there is no text range, src is passed to the document command.
		/// </summary>
		public void InsertImage(string src)
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertImage",false,src);
				}
				else
				{
					this.TxtRange.execCommand("InsertImage",false,src);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertImage",false,src);
			}
		}

		/// <summary>
		/// The range and control paths pass true for show-UI, while the document path passes false.
		/// </summary>
		public void InsertOrderedList()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertOrderedList",false,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertOrderedList",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertOrderedList",true,null);
			}
		}

		/// <summary>
		/// list_new_ID reaches only the range and control commands. The document fallback passes
		/// null, so the ID is dropped when no text range exists.
		/// </summary>
		public void InsertOrderedList(string list_new_ID)
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertOrderedList",false,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertOrderedList",true,list_new_ID);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertOrderedList",true,list_new_ID);
			}
		}

		/// <summary>
		/// Same show-UI split as InsertOrderedList: true on the range and control paths, false on
		/// the document path.
		/// </summary>
		public void InsertUnorderedList()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertUnorderedList",false,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertUnorderedList",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertUnorderedList",true,null);
			}
		}

		/// <summary>
		/// As with the ordered-list overload, list_new_ID is dropped on the document fallback.
		/// </summary>
		public void InsertUnorderedList(string list_new_ID)
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("InsertUnorderedList",false,null);
				}
				else
				{
					this.TxtRange.execCommand("InsertUnorderedList",true,list_new_ID);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("InsertUnorderedList",true,list_new_ID);
			}
		}

		/// <summary>
		/// The range and control paths pass true for show-UI while the document path passes false.
		/// JustifyLeft, JustifyRight and JustifyNone repeat the same split.
		/// </summary>
		public void JustifyCenter()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("JustifyCenter",false,null);
				}
				else
				{
					this.TxtRange.execCommand("JustifyCenter",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("JustifyCenter",true,null);
			}
		}

		public void JustifyLeft()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("JustifyLeft",false,null);
				}
				else
				{
					this.TxtRange.execCommand("JustifyLeft",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("JustifyLeft",true,null);
			}
		}

		public void JustifyRight()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("JustifyRight",false,null);
				}
				else
				{
					this.TxtRange.execCommand("JustifyRight",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("JustifyRight",true,null);
			}
		}

		public void JustifyNone()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("JustifyNone",false,null);
				}
				else
				{
					this.TxtRange.execCommand("JustifyNone",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("JustifyNone",true,null);
			}
		}

		/// <summary>
		/// With a range the show-UI argument is true, so the browser can prompt for the URL. The
		/// document path passes false with no URL at all.
		/// </summary>
		public void CreateLink()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("CreateLink",false,null);
				}
				else
				{
					this.TxtRange.execCommand("CreateLink",true,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("CreateLink",true,null);
			}

		}

		/// <summary>
		/// link is passed to the range command, or to the document fallback when no range exists.
		/// </summary>
		public void CreateLink(string link)
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("CreateLink",false,link);
				}
				else
				{
					this.TxtRange.execCommand("CreateLink",false,link);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("CreateLink",false,link);
			}

		}

		/// <summary>
		/// Indent and Outdent pass false for show-UI on every path, as do the clipboard, delete and
		/// format actions below.
		/// </summary>
		public void Indent()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Indent",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Indent",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Indent",false,null);
			}

		}

		public void Outdent()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Outdent",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Outdent",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Outdent",false,null);
			}

		}

		/// <summary>
		/// Copy, Cut and Paste run the browser's clipboard commands on the chosen range. With no
		/// text range they act on the document's current selection.
		/// </summary>
		public void Copy()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Copy",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Copy",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Copy",false,null);
			}

		}

		public void Paste()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Paste",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Paste",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Paste",false,null);
			}

		}

		public void Cut()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Cut",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Cut",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Cut",false,null);
			}

		}

		/// <summary>
		/// On a control selection the command goes to the control range, so the selected controls
		/// are the target rather than any text.
		/// </summary>
		public void Delete()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("Delete",false,null);
				}
				else
				{
					this.TxtRange.execCommand("Delete",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("Delete",false,null);
			}

		}

		/// <summary>
		/// Clears inline formatting on the chosen range, or on the document's current selection
		/// when no text range exists.
		/// </summary>
		public void RemoveFormat()
		{
			if(this.Type.ToLower() == "text" || this.Type.ToLower() == "none")
			{
				if(this.TxtRange == null)
				{
					this.Document.execCommand("RemoveFormat",false,null);
				}
				else
				{
					this.TxtRange.execCommand("RemoveFormat",false,null);
				}
				return;
			}
			if(this.Type.ToLower() == "control")
			{
				this.CtrlRange.execCommand("RemoveFormat",false,null);
			}

		}
		#endregion
	}
}
