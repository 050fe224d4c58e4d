/*
 * Turns the grid's callbacks into ordinary .NET events on the AxPBGrid wrapper. For each callback,
 * AxPBGridEventMulticaster packs the arguments into one of the small argument classes and passes
 * it to the matching RaiseOn method on its parent, with the parent as sender. After that call
 * returns, it copies any by-reference values back out of the argument object, so the caller sees
 * what handlers wrote. The argument classes expose public writable fields for that round trip, and
 * the delegate types give handlers their (sender, argument) signature. Callbacks with no data
 * raise a plain EventArgs instead.
 */
namespace AxCyriFen
{
    using System;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Carries only the requested row number, and RequestRowData reads nothing back from it after
    /// raising.
    /// </summary>
    public class __PBGrid_RequestRowDataEvent
    {
        public int lRow;

        public __PBGrid_RequestRowDataEvent(int lRow)
        {
            this.lRow = lRow;
        }
    }

    /// <summary>
    /// Every field can be written, but RequestRow copies only bNoMoreRows back to its caller.
    /// Changes a handler makes to the row, key, visibility, height or group flag are dropped once
    /// the event returns.
    /// </summary>
    public class __PBGrid_RequestRowEvent
    {
        public int lRow;

        public string sKey;

        public bool bVisible;

        public int lHeight;

        public bool bGroupRow;

        /// <summary>
        /// Starts with the value the caller passed and is the one field returned through
        /// RequestRow's ref parameter.
        /// </summary>
        public bool bNoMoreRows;

        public __PBGrid_RequestRowEvent(int lRow, string sKey, bool bVisible, int lHeight, bool bGroupRow, bool bNoMoreRows)
        {
            this.lRow = lRow;
            this.sKey = sKey;
            this.bVisible = bVisible;
            this.lHeight = lHeight;
            this.bGroupRow = bGroupRow;
            this.bNoMoreRows = bNoMoreRows;
        }
    }

    /// <summary>
    /// Cell coordinates of a double-click, sent one way only because DblClick reads nothing back.
    /// </summary>
    public class __PBGrid_DblClickEvent
    {
        public int lRow;

        public int lCol;

        public __PBGrid_DblClickEvent(int lRow, int lCol)
        {
            this.lRow = lRow;
            this.lCol = lCol;
        }
    }

    /// <summary>
    /// All four fields are written back to MouseUp's ref parameters after handlers run. A handler
    /// that changes the button, shift state or position therefore changes what the caller ends up
    /// with.
    /// </summary>
    public class __PBGrid_MouseUpEvent
    {
        public short button;

        public short shift;

        public float x;

        public float y;

        public __PBGrid_MouseUpEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Same round trip as the mouse-up argument: MouseMove copies every field back to its caller.
    /// </summary>
    public class __PBGrid_MouseMoveEvent
    {
        public short button;

        public short shift;

        public float x;

        public float y;

        public __PBGrid_MouseMoveEvent(short button, short shift, float x, float y)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// Mouse fields plus bDoDefault, and AfterMouseDown returns all five to its caller.
    /// </summary>
    public class __PBGrid_AfterMouseDownEvent
    {
        public short button;

        public short shift;

        public float x;

        public float y;

        /// <summary>
        /// Holds the caller's value on entry, and whatever a handler leaves here is what the caller
        /// receives.
        /// </summary>
        public bool bDoDefault;

        public __PBGrid_AfterMouseDownEvent(short button, short shift, float x, float y, bool bDoDefault)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.bDoDefault = bDoDefault;
        }
    }

    /// <summary>
    /// Same shape and same five-field write-back as the after-mouse-down argument, used by
    /// MouseDown.
    /// </summary>
    public class __PBGrid_MouseDownEvent
    {
        public short button;

        public short shift;

        public float x;

        public float y;

        public bool bDoDefault;

        public __PBGrid_MouseDownEvent(short button, short shift, float x, float y, bool bDoDefault)
        {
            this.button = button;
            this.shift = shift;
            this.x = x;
            this.y = y;
            this.bDoDefault = bDoDefault;
        }
    }

    /// <summary>
    /// KeyUp copies both fields back, so a handler can replace the key code or shift state the
    /// caller sees.
    /// </summary>
    public class __PBGrid_KeyUpEvent
    {
        public short keyCode;

        public short shift;

        public __PBGrid_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }
    }

    public class __PBGrid_KeyPressEvent
    {
        /// <summary>
        /// Round-trips through KeyPress's ref parameter, so a handler can substitute a different
        /// key value.
        /// </summary>
        public short keyAscii;

        public __PBGrid_KeyPressEvent(short keyAscii)
        {
            this.keyAscii = keyAscii;
        }
    }

    /// <summary>
    /// KeyDown returns all three fields, including bDoDefault, to its caller.
    /// </summary>
    public class __PBGrid_KeyDownEvent
    {
        public short keyCode;

        public short shift;

        public bool bDoDefault;

        public __PBGrid_KeyDownEvent(short keyCode, short shift, bool bDoDefault)
        {
            this.keyCode = keyCode;
            this.shift = shift;
            this.bDoDefault = bDoDefault;
        }
    }

    /// <summary>
    /// Only bCancel goes back to the caller of RequestEdit, while row, column and key value are
    /// input only.
    /// </summary>
    public class __PBGrid_RequestEditEvent
    {
        public int lRow;

        public int lCol;

        public short iKeyAscii;

        public bool bCancel;

        public __PBGrid_RequestEditEvent(int lRow, int lCol, short iKeyAscii, bool bCancel)
        {
            this.lRow = lRow;
            this.lCol = lCol;
            this.iKeyAscii = iKeyAscii;
            this.bCancel = bCancel;
        }
    }

    /// <summary>
    /// The new selection's row and column, sent one way only because SelectionChange reads nothing
    /// back.
    /// </summary>
    public class __PBGrid_SelectionChangeEvent
    {
        public int lRow;

        public int lCol;

        public __PBGrid_SelectionChangeEvent(int lRow, int lCol)
        {
            this.lRow = lRow;
            this.lCol = lCol;
        }
    }

    /// <summary>
    /// Position of a right-click on the header, sent one way only.
    /// </summary>
    public class __PBGrid_HeaderRightClickEvent
    {
        public float x;

        public float y;

        public __PBGrid_HeaderRightClickEvent(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// The three column-width arguments share one shape: column and width go in only, and bCancel
    /// is the single value handed back through the caller's ref parameter.
    /// </summary>
    public class __PBGrid_ColumnWidthChangedEvent
    {
        public int lCol;

        public int lWidth;

        public bool bCancel;

        public __PBGrid_ColumnWidthChangedEvent(int lCol, int lWidth, bool bCancel)
        {
            this.lCol = lCol;
            this.lWidth = lWidth;
            this.bCancel = bCancel;
        }
    }

    /// <summary>
    /// Used while a width change is in progress, and its bCancel is copied back the same way.
    /// </summary>
    public class __PBGrid_ColumnWidthChangingEvent
    {
        public int lCol;

        public int lWidth;

        public bool bCancel;

        public __PBGrid_ColumnWidthChangingEvent(int lCol, int lWidth, bool bCancel)
        {
            this.lCol = lCol;
            this.lWidth = lWidth;
            this.bCancel = bCancel;
        }
    }

    /// <summary>
    /// Used when a width change begins, and its bCancel is copied back the same way.
    /// </summary>
    public class __PBGrid_ColumnWidthStartChangeEvent
    {
        public int lCol;

        public int lWidth;

        public bool bCancel;

        public __PBGrid_ColumnWidthStartChangeEvent(int lCol, int lWidth, bool bCancel)
        {
            this.lCol = lCol;
            this.lWidth = lWidth;
            this.bCancel = bCancel;
        }
    }

    /// <summary>
    /// Clicked column index, sent one way only.
    /// </summary>
    public class __PBGrid_ColumnClickEvent
    {
        public int lCol;

        public __PBGrid_ColumnClickEvent(int lCol)
        {
            this.lCol = lCol;
        }
    }

    /// <summary>
    /// Each method follows one order: build the argument from the incoming values, raise it through
    /// the parent, then assign ref parameters from the argument's fields. The assignments have to
    /// come after the raise call, or the caller would get its own inputs back unchanged.
    /// </summary>
    public class AxPBGridEventMulticaster : CyriFen.__PBGrid
    {
        /// <summary>
        /// Receives every event and is passed as sender. It is set once in the constructor and used
        /// without a null check, so it must not be null.
        /// </summary>
        private AxPBGrid parent;

        public AxPBGridEventMulticaster(AxPBGrid parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Has no data to carry, so a fresh EventArgs is raised.
        /// </summary>
        public virtual void ColumnOrderChanged()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnColumnOrderChanged(parent, e);
        }

        public virtual void RequestRowData(int lRow)
        {
            __PBGrid_RequestRowDataEvent e = new __PBGrid_RequestRowDataEvent(lRow);
            parent.RaiseOnRequestRowData(parent, e);
        }

        /// <summary>
        /// Example: called with bNoMoreRows false, if a handler sets e.bNoMoreRows to true, the
        /// caller's variable is true after this returns. A handler that edits e.sKey or e.lHeight
        /// has no effect outside.
        /// </summary>
        public virtual void RequestRow(int lRow, string sKey, bool bVisible, int lHeight, bool bGroupRow, ref bool bNoMoreRows)
        {
            __PBGrid_RequestRowEvent e = new __PBGrid_RequestRowEvent(lRow, sKey, bVisible, lHeight, bGroupRow, bNoMoreRows);
            parent.RaiseOnRequestRow(parent, e);
            bNoMoreRows = e.bNoMoreRows;
        }

        public virtual void DblClick(int lRow, int lCol)
        {
            __PBGrid_DblClickEvent e = new __PBGrid_DblClickEvent(lRow, lCol);
            parent.RaiseOnDblClick(parent, e);
        }

        /// <summary>
        /// Example: the caller passes button 1 at x 10, y 20 and a handler sets e.x to 15.
        /// Afterwards the caller's x reads 15, and button and y stay as passed.
        /// </summary>
        public virtual void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            __PBGrid_MouseUpEvent e = new __PBGrid_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        public virtual void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            __PBGrid_MouseMoveEvent e = new __PBGrid_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
        }

        /// <summary>
        /// Same write-back as MouseUp, with bDoDefault added. If no handler touches it, the caller
        /// keeps the value it passed in.
        /// </summary>
        public virtual void AfterMouseDown(ref short button, ref short shift, ref float x, ref float y, ref bool bDoDefault)
        {
            __PBGrid_AfterMouseDownEvent e = new __PBGrid_AfterMouseDownEvent(button, shift, x, y, bDoDefault);
            parent.RaiseOnAfterMouseDown(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
            bDoDefault = e.bDoDefault;
        }

        public virtual void MouseDown(ref short button, ref short shift, ref float x, ref float y, ref bool bDoDefault)
        {
            __PBGrid_MouseDownEvent e = new __PBGrid_MouseDownEvent(button, shift, x, y, bDoDefault);
            parent.RaiseOnMouseDownEvent(parent, e);
            button = e.button;
            shift = e.shift;
            x = e.x;
            y = e.y;
            bDoDefault = e.bDoDefault;
        }

        /// <summary>
        /// Both values are copied back, so the caller sees any replacement made by a handler.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, ref short shift)
        {
            __PBGrid_KeyUpEvent e = new __PBGrid_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
        }

        /// <summary>
        /// Example: if a handler sets e.keyAscii to 0, the caller's keyAscii becomes 0 when this
        /// returns.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            __PBGrid_KeyPressEvent e = new __PBGrid_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent(parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// Copies back the key code, shift state and bDoDefault in that order.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, ref short shift, ref bool bDoDefault)
        {
            __PBGrid_KeyDownEvent e = new __PBGrid_KeyDownEvent(keyCode, shift, bDoDefault);
            parent.RaiseOnKeyDownEvent(parent, e);
            keyCode = e.keyCode;
            shift = e.shift;
            bDoDefault = e.bDoDefault;
        }

        /// <summary>
        /// Carries no data, so only the fact of the cancel reaches handlers.
        /// </summary>
        public virtual void CancelEdit()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnCancelEditEvent(parent, e);
        }

        /// <summary>
        /// bCancel enters with the caller's own value, so it comes back unchanged unless a handler
        /// writes the field.
        /// </summary>
        public virtual void RequestEdit(int lRow, int lCol, short iKeyAscii, ref bool bCancel)
        {
            __PBGrid_RequestEditEvent e = new __PBGrid_RequestEditEvent(lRow, lCol, iKeyAscii, bCancel);
            parent.RaiseOnRequestEdit(parent, e);
            bCancel = e.bCancel;
        }

        public virtual void SelectionChange(int lRow, int lCol)
        {
            __PBGrid_SelectionChangeEvent e = new __PBGrid_SelectionChangeEvent(lRow, lCol);
            parent.RaiseOnSelectionChange(parent, e);
        }

        public virtual void HeaderRightClick(float x, float y)
        {
            __PBGrid_HeaderRightClickEvent e = new __PBGrid_HeaderRightClickEvent(x, y);
            parent.RaiseOnHeaderRightClick(parent, e);
        }

        /// <summary>
        /// The field's value when the raise call returns is what the caller gets back in bCancel.
        /// </summary>
        public virtual void ColumnWidthChanged(int lCol, int lWidth, ref bool bCancel)
        {
            __PBGrid_ColumnWidthChangedEvent e = new __PBGrid_ColumnWidthChangedEvent(lCol, lWidth, bCancel);
            parent.RaiseOnColumnWidthChanged(parent, e);
            bCancel = e.bCancel;
        }

        /// <summary>
        /// Same pattern as ColumnWidthChanged: width is input only and bCancel is returned.
        /// </summary>
        public virtual void ColumnWidthChanging(int lCol, int lWidth, ref bool bCancel)
        {
            __PBGrid_ColumnWidthChangingEvent e = new __PBGrid_ColumnWidthChangingEvent(lCol, lWidth, bCancel);
            parent.RaiseOnColumnWidthChanging(parent, e);
            bCancel = e.bCancel;
        }

        /// <summary>
        /// Same pattern again for the start of a width change.
        /// </summary>
        public virtual void ColumnWidthStartChange(int lCol, int lWidth, ref bool bCancel)
        {
            __PBGrid_ColumnWidthStartChangeEvent e = new __PBGrid_ColumnWidthStartChangeEvent(lCol, lWidth, bCancel);
            parent.RaiseOnColumnWidthStartChange(parent, e);
            bCancel = e.bCancel;
        }

        public virtual void ColumnClick(int lCol)
        {
            __PBGrid_ColumnClickEvent e = new __PBGrid_ColumnClickEvent(lCol);
            parent.RaiseOnColumnClick(parent, e);
        }
    }

    /// <summary>
    /// Handler signatures for the parent's events. Each takes the sender and the matching argument
    /// class, whose fields a handler may change before the multicaster reads them back.
    /// </summary>
    public delegate void __PBGrid_AfterMouseDownEventHandler(object sender, __PBGrid_AfterMouseDownEvent e);

    public delegate void __PBGrid_ColumnClickEventHandler(object sender, __PBGrid_ColumnClickEvent e);

    public delegate void __PBGrid_ColumnWidthChangedEventHandler(object sender, __PBGrid_ColumnWidthChangedEvent e);

    public delegate void __PBGrid_ColumnWidthChangingEventHandler(object sender, __PBGrid_ColumnWidthChangingEvent e);

    public delegate void __PBGrid_ColumnWidthStartChangeEventHandler(object sender, __PBGrid_ColumnWidthStartChangeEvent e);

    public delegate void __PBGrid_DblClickEventHandler(object sender, __PBGrid_DblClickEvent e);

    public delegate void __PBGrid_HeaderRightClickEventHandler(object sender, __PBGrid_HeaderRightClickEvent e);

    public delegate void __PBGrid_KeyDownEventHandler(object sender, __PBGrid_KeyDownEvent e);

    public delegate void __PBGrid_KeyPressEventHandler(object sender, __PBGrid_KeyPressEvent e);

    public delegate void __PBGrid_KeyUpEventHandler(object sender, __PBGrid_KeyUpEvent e);

    public delegate void __PBGrid_MouseDownEventHandler(object sender, __PBGrid_MouseDownEvent e);

    public delegate void __PBGrid_MouseMoveEventHandler(object sender, __PBGrid_MouseMoveEvent e);

    public delegate void __PBGrid_MouseUpEventHandler(object sender, __PBGrid_MouseUpEvent e);

    public delegate void __PBGrid_RequestEditEventHandler(object sender, __PBGrid_RequestEditEvent e);

    public delegate void __PBGrid_RequestRowDataEventHandler(object sender, __PBGrid_RequestRowDataEvent e);

    /// <summary>
    /// Handlers of this type can end row requests by setting bNoMoreRows, the only field RequestRow
    /// passes back.
    /// </summary>
    public delegate void __PBGrid_RequestRowEventHandler(object sender, __PBGrid_RequestRowEvent e);

    public delegate void __PBGrid_SelectionChangeEventHandler(object sender, __PBGrid_SelectionChangeEvent e);
}
