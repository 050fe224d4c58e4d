/*
 * Hosts the grid's ActiveX control inside a Windows Forms control and exposes the control's
 * members as ordinary .NET properties, methods and events. AxHost creates the control from the
 * class id, then AttachInterfaces stores the typed interface in ocx and CreateSink connects an
 * event multicaster to the control. Calls from the form flow inward through ocx after a null
 * check, and colours, fonts and pictures are converted between OLE and System.Drawing types where
 * the signatures call for it. Events flow outward: the control fires into the multicaster, which
 * calls the internal Raise methods, which invoke the handlers held in the private delegate fields.
 * DetachSink later breaks that event connection.
 */
namespace AxCyriFen
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Wraps the grid's ActiveX control in a Windows Forms control by deriving from AxHost. The
    /// class id in this attribute must match the GUID passed to the base constructor, because both
    /// identify the same control.
    /// </summary>
    [DefaultEvent("ColumnClick"), DesignTimeVisible(true), ClsidAttribute("{a6ee28af-5f60-444e-b9f4-0cfe4d9cdbbf}")]
    public class AxPBGrid : AxHost
    {
        /// <summary>
        /// Typed interface to the hosted control. It stays null until AttachInterfaces runs, and
        /// every member that calls through it throws InvalidActiveXStateException while it is null.
        /// </summary>
        private CyriFen._PBGrid ocx;
        /// <summary>
        /// Receives the control's events and forwards them to the Raise methods of this class. It
        /// is created in CreateSink.
        /// </summary>
        private AxPBGridEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection to the control's event interface. It is kept so DetachSink can disconnect the
        /// same connection that CreateSink opened.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Each handler field stays null while nothing is subscribed. The Raise methods test for
        /// null before invoking.
        /// </summary>
        private EventHandler onColumnOrderChanged;
        /// <summary>
        /// Like the other typed handler fields that follow, its delegate type comes from the
        /// control's event interface, so each event carries its own argument class rather than
        /// plain EventArgs.
        /// </summary>
        private __PBGrid_RequestRowDataEventHandler onRequestRowData;
        private __PBGrid_RequestRowEventHandler onRequestRow;
        private __PBGrid_DblClickEventHandler onDblClick;
        private __PBGrid_MouseUpEventHandler onMouseUpEvent;
        private __PBGrid_MouseMoveEventHandler onMouseMoveEvent;
        private __PBGrid_AfterMouseDownEventHandler onAfterMouseDown;
        private __PBGrid_MouseDownEventHandler onMouseDownEvent;
        private __PBGrid_KeyUpEventHandler onKeyUpEvent;
        private __PBGrid_KeyPressEventHandler onKeyPressEvent;
        private __PBGrid_KeyDownEventHandler onKeyDownEvent;
        /// <summary>
        /// A plain EventHandler, like onColumnOrderChanged, because its raise method receives an
        /// EventArgs with no event-specific data.
        /// </summary>
        private EventHandler onCancelEditEvent;
        private __PBGrid_RequestEditEventHandler onRequestEdit;
        private __PBGrid_SelectionChangeEventHandler onSelectionChange;
        private __PBGrid_HeaderRightClickEventHandler onHeaderRightClick;
        private __PBGrid_ColumnWidthChangedEventHandler onColumnWidthChanged;
        private __PBGrid_ColumnWidthChangingEventHandler onColumnWidthChanging;
        private __PBGrid_ColumnWidthStartChangeEventHandler onColumnWidthStartChange;
        /// <summary>
        /// ColumnClick is the class's DefaultEvent, so double-clicking the grid in the designer
        /// generates a handler that is added to this field.
        /// </summary>
        private __PBGrid_ColumnClickEventHandler onColumnClick;

        /// <summary>
        /// Subscribing is allowed before the control exists. The handler waits in the field and
        /// runs once the multicaster starts delivering events.
        /// </summary>
        public event EventHandler ColumnOrderChanged
        {
            // Synchronized accessors lock on this instance, so adding and removing handlers from
            // different threads cannot lose a subscription. The lock does not cover raising the
            // event.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onColumnOrderChanged += value; }
            // Removing a handler that was never added leaves the delegate unchanged. Removing the
            // last one sets the field back to null, which the Raise method reads as no
            // subscribers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onColumnOrderChanged -= value; }
        }
        /// <summary>
        /// Raised through RaiseOnRequestRowData. With several subscribers, they run in the order
        /// they were added, on whichever thread makes that call.
        /// </summary>
        public event __PBGrid_RequestRowDataEventHandler RequestRowData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRequestRowData += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRequestRowData -= value; }
        }
        /// <summary>
        /// Stored in onRequestRow and dispatched by RaiseOnRequestRow. It has no link to
        /// RequestRowData beyond sharing the same forwarding pattern.
        /// </summary>
        public event __PBGrid_RequestRowEventHandler RequestRow
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRequestRow += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRequestRow -= value; }
        }
        /// <summary>
        /// Named DblClick, so it sits beside the DoubleClick event inherited from Control rather
        /// than replacing it. Subscribing to one does not subscribe to the other.
        /// </summary>
        public event __PBGrid_DblClickEventHandler DblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onDblClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onDblClick -= value; }
        }
        /// <summary>
        /// The Event suffix keeps this from hiding Control.MouseUp, which AxHost inherits. Handlers
        /// here receive the grid's own argument type, not MouseEventArgs.
        /// </summary>
        public event __PBGrid_MouseUpEventHandler MouseUpEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onMouseUpEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onMouseUpEvent -= value; }
        }
        /// <summary>
        /// Follows the MouseUpEvent pattern: it is separate from the inherited MouseMove and
        /// carries a __PBGrid_MouseMoveEvent argument.
        /// </summary>
        public event __PBGrid_MouseMoveEventHandler MouseMoveEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onMouseMoveEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onMouseMoveEvent -= value; }
        }
        /// <summary>
        /// No inherited event shares this name, so it needs no suffix. It is dispatched
        /// independently of MouseDownEvent, through its own field and Raise method.
        /// </summary>
        public event __PBGrid_AfterMouseDownEventHandler AfterMouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onAfterMouseDown += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onAfterMouseDown -= value; }
        }
        /// <summary>
        /// The suffix keeps it distinct from Control.MouseDown. A handler on the inherited event
        /// does not see calls raised here.
        /// </summary>
        public event __PBGrid_MouseDownEventHandler MouseDownEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onMouseDownEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onMouseDownEvent -= value; }
        }
        /// <summary>
        /// Distinct from the inherited Control.KeyUp. The grid's key events reach code only through
        /// this event and its two siblings.
        /// </summary>
        public event __PBGrid_KeyUpEventHandler KeyUpEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onKeyUpEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onKeyUpEvent -= value; }
        }
        /// <summary>
        /// Distinct from the inherited Control.KeyPress, and carries the grid's own key-press
        /// argument object.
        /// </summary>
        public event __PBGrid_KeyPressEventHandler KeyPressEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onKeyPressEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onKeyPressEvent -= value; }
        }
        /// <summary>
        /// Distinct from the inherited Control.KeyDown. The three key events each keep their own
        /// handler field.
        /// </summary>
        public event __PBGrid_KeyDownEventHandler KeyDownEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onKeyDownEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onKeyDownEvent -= value; }
        }
        /// <summary>
        /// The Event suffix keeps this name apart from the CancelEdit method, since a class cannot
        /// declare an event and a method under the same name.
        /// </summary>
        public event EventHandler CancelEditEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onCancelEditEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onCancelEditEvent -= value; }
        }
        /// <summary>
        /// Dispatched by RaiseOnRequestEdit. The argument object passed to handlers is the one the
        /// multicaster hands in, unchanged.
        /// </summary>
        public event __PBGrid_RequestEditEventHandler RequestEdit
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onRequestEdit += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onRequestEdit -= value; }
        }
        /// <summary>
        /// No inherited event has this name. It reaches handlers through RaiseOnSelectionChange
        /// together with the control's own argument object.
        /// </summary>
        public event __PBGrid_SelectionChangeEventHandler SelectionChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onSelectionChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onSelectionChange -= value; }
        }
        /// <summary>
        /// Stored in onHeaderRightClick. It is unrelated to any context-menu handling on the host
        /// Control.
        /// </summary>
        public event __PBGrid_HeaderRightClickEventHandler HeaderRightClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onHeaderRightClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onHeaderRightClick -= value; }
        }
        /// <summary>
        /// The three width events (StartChange, Changing and Changed) each have their own field and
        /// Raise method. Nothing in this class ties them together or orders them.
        /// </summary>
        public event __PBGrid_ColumnWidthChangedEventHandler ColumnWidthChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onColumnWidthChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onColumnWidthChanged -= value; }
        }
        /// <summary>
        /// Dispatched by RaiseOnColumnWidthChanging. The ordering relative to the other two width
        /// events depends entirely on when the control fires each one.
        /// </summary>
        public event __PBGrid_ColumnWidthChangingEventHandler ColumnWidthChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onColumnWidthChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onColumnWidthChanging -= value; }
        }
        /// <summary>
        /// Dispatched by RaiseOnColumnWidthStartChange, with the same synchronized add and remove
        /// as every other event here.
        /// </summary>
        public event __PBGrid_ColumnWidthStartChangeEventHandler ColumnWidthStartChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onColumnWidthStartChange += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onColumnWidthStartChange -= value; }
        }
        /// <summary>
        /// Handlers added here are independent of the PB_ColumnClick method. Nothing in this class
        /// calls RaiseOnColumnClick itself.
        /// </summary>
        public event __PBGrid_ColumnClickEventHandler ColumnClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onColumnClick += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onColumnClick -= value; }
        }

        /// <summary>
        /// The GUID string must match the ClsidAttribute on the class. AxHost uses it to create the
        /// control.
        /// </summary>
        public AxPBGrid() : base("a6ee28af-5f60-444e-b9f4-0cfe4d9cdbbf")
        {
        }

        /// <summary>
        /// Every property that follows checks ocx before use. Reading or writing one before the
        /// control is created, or after it is released, throws instead of failing inside COM.
        /// </summary>
        [DispId(1073938505), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool PB_Resetting
        {
            // The null check must run before the interface call. Otherwise a call through a null
            // ocx would raise NullReferenceException instead of the AxHost exception that callers
            // can catch by type.
            get
            {
                if (this.ocx == null)
                {
                    // The exception carries the member name and the kind of access, so its message
                    // identifies which read failed.
                    throw new AxHost.InvalidActiveXStateException("PB_Resetting", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value is returned exactly as the control reports it. Nothing is cached, so
                // each read is a fresh call into the control.
                return this.ocx.PB_Resetting;
            }
            set
            {
                if (this.ocx == null)
                {
                    // Using PropertySet here instead of PropertyGet lets the exception distinguish
                    // a failed write from a failed read.
                    throw new AxHost.InvalidActiveXStateException("PB_Resetting", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is forwarded at once and no copy is kept. A write made before the
                // control exists is therefore lost when the exception is thrown, unlike a
                // BackColor write.
                this.ocx.PB_Resetting = value;
            }
        }

        /// <summary>
        /// DesignerSerializationVisibility.Hidden stops the designer from writing this property
        /// into generated code, so any value must be set from code at run time.
        /// </summary>
        [DispId(1745027139), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HighlightSelectedIcons
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HighlightSelectedIcons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A direct pass-through. This class keeps no state of its own for this flag.
                return this.ocx.HighlightSelectedIcons;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HighlightSelectedIcons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HighlightSelectedIcons = value;
            }
        }

        /// <summary>
        /// Hidden from designer serialization like the other grid flags, but still shown in the
        /// property grid, because Browsable is not set to false.
        /// </summary>
        [DispId(1745027138), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DrawFocusRectangle
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DrawFocusRectangle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DrawFocusRectangle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DrawFocusRectangle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The control receives the value exactly as given, with no validation on the
                // managed side.
                this.ocx.DrawFocusRectangle = value;
            }
        }

        [DispId(1745027137), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool CtlEnabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Maps to the control's own Enabled member under another name, so it does not
                // clash with Control.Enabled on the host.
                return this.ocx.Enabled;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CtlEnabled", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Only the control's own flag is written. The host's Control.Enabled is left
                // untouched, so the two can disagree.
                this.ocx.Enabled = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027136)]
        public virtual bool DisableIcons
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisableIcons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisableIcons;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisableIcons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged. Reading it back returns whatever the control then holds,
                // which this class does not track.
                this.ocx.DisableIcons = value;
            }
        }

        [DispId(1745027135), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Editable
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Editable", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Editable;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Editable", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A plain forward to the control. This class holds no separate editing state.
                this.ocx.Editable = value;
            }
        }

        /// <summary>
        /// Read-only handle to the control's sort object. Changes made through it act on the live
        /// control.
        /// </summary>
        [DispId(1745027134), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual CyriFen.cShellSortTGridCells SortObject
        {
            // There is no setter, so callers can work through the returned object but cannot
            // replace it with a different one.
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SortObject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SortObject;
            }
        }

        /// <summary>
        /// Browsable(false) hides this from the property grid as well as from serialization, so it
        /// can be reached only from code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027130), Browsable(false)]
        public virtual int RowTextStartColumn
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RowTextStartColumn", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowTextStartColumn;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RowTextStartColumn", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // There is no range check here, so negative or out-of-range column numbers are
                // forwarded to the control unchanged.
                this.ocx.RowTextStartColumn = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027129)]
        public virtual int DefaultRowHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DefaultRowHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DefaultRowHeight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DefaultRowHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Any int is forwarded, including zero or negative heights. The control alone
                // decides what to do with them.
                this.ocx.DefaultRowHeight = value;
            }
        }

        [DispId(1745027128), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Redraw
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Redraw", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This class adds no logic around the flag, so any effect on painting happens
                // inside the control.
                return this.ocx.Redraw;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Redraw", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Each write is a separate call into the control. Repeated toggles are not merged
                // or deferred here.
                this.ocx.Redraw = value;
            }
        }

        [DispId(1745027127), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual int SelectedRow
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedRow", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The row index comes back as the control reports it. What it returns when nothing
                // is selected is decided by the control.
                return this.ocx.SelectedRow;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedRow", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Row and column selection are separate properties, so setting both costs two
                // calls into the control, applied in the order the caller writes them.
                this.ocx.SelectedRow = value;
            }
        }

        [DispId(1745027126), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual int SelectedCol
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedCol", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SelectedCol;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SelectedCol", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // No bounds check, so an invalid column index reaches the control unchanged.
                this.ocx.SelectedCol = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027125)]
        public virtual CyriFen.ECGScrollBarStyles ScrollBarStyle
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The enum value crosses COM as its underlying integer.
                return this.ocx.ScrollBarStyle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ScrollBarStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // C# allows casting any integer to an enum, so a value the enum does not define is
                // still forwarded here without a check.
                this.ocx.ScrollBarStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027113)]
        public virtual bool MultiSelect
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MultiSelect", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.MultiSelect;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("MultiSelect", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A direct pass-through to the control. The host tracks no selection mode of its
                // own.
                this.ocx.MultiSelect = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027112)]
        public virtual bool RowMode
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RowMode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.RowMode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("RowMode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged. This class does not enforce any combination of this flag
                // with MultiSelect.
                this.ocx.RowMode = value;
            }
        }

        [DispId(1745027109), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool GridLines
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("GridLines", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.GridLines;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("GridLines", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The grid-line colour is set separately through GridLineColor. This flag only
                // switches the lines.
                this.ocx.GridLines = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027106), Browsable(false)]
        public virtual int BackgroundPictureHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPictureHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // These two ints are read and written independently of get_BackgroundPicture,
                // which returns the image itself.
                return this.ocx.BackgroundPictureHeight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPictureHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.BackgroundPictureHeight = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027105)]
        public virtual int BackgroundPictureWidth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPictureWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BackgroundPictureWidth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BackgroundPictureWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged. Width and height are separate calls, so setting both takes
                // two writes.
                this.ocx.BackgroundPictureWidth = value;
            }
        }

        /// <summary>
        /// Unlike the other properties, the ambient properties below do not throw when the control
        /// is missing. The getter falls back to the host's stored value, and the setter stores the
        /// value first.
        /// </summary>
        [Browsable(true), ComAliasName("System.UInt32"), DispId(-501), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            // This overrides Control.BackColor, so code that treats the grid as a plain Control
            // still reads and writes the grid's colour through these accessors.
            get
            {
                // PropsValid is false while AxHost is still loading or setting up the control's
                // properties. Until then the host's own value is returned.
                if ((this.ocx != null) && base.PropsValid())
                {
                    // For example, an OLE value of 255 (0x000000FF) keeps red in the low byte and
                    // converts back to a Color with red 255, green 0 and blue 0.
                    return AxHost.GetColorFromOleColor(this.ocx.BackColor);
                }
                // This branch is also taken when ocx exists but PropsValid is false, so a newly
                // created control can report the host's value rather than its own for a while.
                return base.BackColor;
            }
            set
            {
                // The value is stored on the host first, so it survives when no control exists yet
                // and can be applied later.
                base.BackColor = value;
                if (this.ocx != null)
                {
                    // The control expects an OLE color, so the System.Drawing.Color is converted
                    // on the way in. The getter converts it back.
                    this.ocx.BackColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }

        [ComAliasName("System.UInt32"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-513)]
        public override Color ForeColor
        {
            // Follows BackColor exactly: the same PropsValid guard and the same fallback to the
            // value stored on the host.
            get
            {
                if ((this.ocx != null) && base.PropsValid())
                {
                    return AxHost.GetColorFromOleColor(this.ocx.ForeColor);
                }
                return base.ForeColor;
            }
            set
            {
                // The value is stored on the host before the null check, as with BackColor, so it
                // is kept even when no control is present.
                base.ForeColor = value;
                if (this.ocx != null)
                {
                    // For example, Color.Blue (red 0, green 0, blue 255) becomes 0x00FF0000,
                    // because an OLE colour puts blue in its third byte.
                    this.ocx.ForeColor = AxHost.GetOleColorFromColor(value);
                }
            }
        }

        [DispId(1745027102), ComAliasName("System.UInt32"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Color GridLineColor
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineColor", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Unlike BackColor, this property has no fallback value. It throws when the
                // control is missing, just like the plain properties.
                return AxHost.GetColorFromOleColor(this.ocx.GridLineColor);
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("GridLineColor", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The conversion is the same as BackColor's, but no base value is stored, so a
                // write made before the control is created is not kept.
                this.ocx.GridLineColor = AxHost.GetOleColorFromColor(value);
            }
        }

        /// <summary>
        /// The control exposes an OLE font, and AxHost converts between it and System.Drawing.Font
        /// in both directions.
        /// </summary>
        [DispId(-512), ComAliasName("stdole.StdFont"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(true)]
        public override Font Font
        {
            // No Font is cached here. Every read asks the control for its font and converts the
            // answer.
            get
            {
                if ((this.ocx != null) && base.PropsValid())
                {
                    return AxHost.GetFontFromIFont(this.ocx.Font);
                }
                return base.Font;
            }
            set
            {
                // base.Font is set first, matching the colour properties, so the host keeps its
                // own copy while no control is attached.
                base.Font = value;
                if (this.ocx != null)
                {
                    // GetIFontFromFont returns an object typed as the generic font interface. The
                    // control's property is declared as StdFont, hence the cast.
                    this.ocx.Font = (stdole.StdFont) AxHost.GetIFontFromFont(value);
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027101)]
        public virtual bool Virtual
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Virtual", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A direct pass-through. The host does not change how it calls other members
                // depending on this flag.
                return this.ocx.Virtual;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Virtual", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Virtual = value;
            }
        }

        /// <summary>
        /// The window handle is returned as a 32-bit int, as declared by the COM alias. It is not
        /// an IntPtr.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027100), ComAliasName("System.Int32"), Browsable(false)]
        public virtual int hwnd
        {
            // The value comes from the control, not from the host's Handle property. There is no
            // setter.
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("hwnd", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hwnd;
            }
        }

        [DispId(1745027093), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool Header
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Header", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded unchanged. The other Header properties are separate calls that this
                // class does not coordinate.
                return this.ocx.Header;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Header", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Header = value;
            }
        }

        [DispId(1745027092), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HeaderFlat
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderFlat", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HeaderFlat;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderFlat", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A plain pass-through bool, with no dependence enforced here on Header being on.
                this.ocx.HeaderFlat = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027091)]
        public virtual int HeaderHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Any int is forwarded, including zero or negative values. No range is enforced on
                // the managed side.
                return this.ocx.HeaderHeight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HeaderHeight = value;
            }
        }

        [DispId(1745027090), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HeaderDragReOrderColumns
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderDragReOrderColumns", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Forwarded unchanged. A column reorder made by dragging is reported through
                // ColumnOrderChanged only if the control fires that event.
                return this.ocx.HeaderDragReOrderColumns;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderDragReOrderColumns", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.HeaderDragReOrderColumns = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027089)]
        public virtual bool HeaderButtons
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderButtons", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HeaderButtons;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderButtons", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded to the control unchanged, like the neighbouring header flags.
                this.ocx.HeaderButtons = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027088)]
        public virtual bool HeaderHotTrack
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderHotTrack", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HeaderHotTrack;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HeaderHotTrack", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A pass-through bool. This class adds no hover tracking of its own.
                this.ocx.HeaderHotTrack = value;
            }
        }

        /// <summary>
        /// Read-only. Returns the control's cell object used as a template for formatting new
        /// cells.
        /// </summary>
        [DispId(1745027086), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CyriFen.cGridCell NewCellFormatObject
        {
            // There is no setter. Changes made through the returned object act on the control's
            // template, not on a copy.
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("NewCellFormatObject", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.NewCellFormatObject;
            }
        }

        [DispId(1745027081), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual int KeySearchColumn
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeySearchColumn", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.KeySearchColumn;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("KeySearchColumn", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Forwarded unchanged, with no bounds check against Columns.
                this.ocx.KeySearchColumn = value;
            }
        }

        /// <summary>
        /// Read-only here. The column count changes only through AddColumn, RemoveColumn or Clear.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027076)]
        public virtual int Columns
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Columns", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Columns;
            }
        }

        /// <summary>
        /// Unlike Columns, this property has both a setter and a getter.
        /// </summary>
        [DispId(1745027075), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Rows
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Rows", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Rows;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Rows", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is forwarded as given. Negative or very large counts are not checked
                // here.
                this.ocx.Rows = value;
            }
        }

        [DispId(-504), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CyriFen.ECGBorderStyle BorderStyle
        {
            // Declared virtual rather than override, because Control has no BorderStyle property
            // for it to replace.
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.BorderStyle;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("BorderStyle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // A value outside the enum is not rejected here. It crosses COM as its integer.
                this.ocx.BorderStyle = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1745027073)]
        public virtual bool PB_HandleSorting
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PB_HandleSorting", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A pass-through flag. This class performs no sorting itself.
                return this.ocx.PB_HandleSorting;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PB_HandleSorting", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.PB_HandleSorting = value;
            }
        }

        /// <summary>
        /// Returned as a plain object because the image list type is not declared on this
        /// interface. Callers must cast it themselves.
        /// </summary>
        [DispId(1745027072), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object PB_SharedImageList
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("PB_SharedImageList", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.PB_SharedImageList;
            }
        }

        /// <summary>
        /// Returns whatever int the control gives back for the added image. The type of image is
        /// chosen by the RentaTec enumeration.
        /// </summary>
        public virtual int PB_AddImageByFile(string sFileName, RentaTec.ImageTypes iType, string vKey)
        {
            // The file name and key are passed straight through. This wrapper does not check that
            // the file exists or that the key is unique.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_AddImageByFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.PB_AddImageByFile(sFileName, iType, vKey);
        }

        /// <summary>
        /// Takes a column key string rather than the untyped vKey used by most column members. No
        /// lookup happens on the managed side.
        /// </summary>
        public virtual void PB_SetColumnImageByIndex(string sKey, int index)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetColumnImageByIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetColumnImageByIndex(sKey, index);
        }

        /// <summary>
        /// The by-index form of the cell image setter. The by-key form below takes a string
        /// instead.
        /// </summary>
        public virtual void PB_SetCellImageByIndex(int lRow, int lCol, int index)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetCellImageByIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetCellImageByIndex(lRow, lCol, index);
        }

        /// <summary>
        /// A null or unknown key is forwarded unchanged. Any resolution of the key happens inside
        /// the control.
        /// </summary>
        public virtual void PB_SetCellImageByKey(int lRow, int lCol, string key)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetCellImageByKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetCellImageByKey(lRow, lCol, key);
        }

        /// <summary>
        /// When the sort order is omitted, C# passes Type.Missing for an [Optional] object
        /// parameter. The control then sees the argument as absent, not as a value.
        /// </summary>
        public virtual void PB_ColumnClick(int lCol, [Optional] object sortOrder_As_cShellSortOrderCOnstants)
        {
            // Calling this method does not invoke ColumnClick handlers from this class. It only
            // forwards the call to the control.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_ColumnClick", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_ColumnClick(lCol, sortOrder_As_cShellSortOrderCOnstants);
        }

        /// <summary>
        /// Forwarded unchanged. This class keeps no record of which rows are hovered, so calls need
        /// not be paired with PB_HoverRow.
        /// </summary>
        public virtual void PB_UnHoverRow(int rowId)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_UnHoverRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_UnHoverRow(rowId);
        }

        /// <summary>
        /// When color is omitted, C# passes 0 for an [Optional] int. The control therefore receives
        /// a real zero, not a missing argument.
        /// </summary>
        public virtual void PB_HoverRow(int rowId, [Optional] int color)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_HoverRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The colour is passed as a raw int, not a System.Drawing.Color, so no OLE conversion
            // happens here.
            this.ocx.PB_HoverRow(rowId, color);
        }

        /// <summary>
        /// The short type matches the control's 16-bit parameter, so int values must be narrowed by
        /// the caller before the call.
        /// </summary>
        public virtual void PB_SetMousePointer(short mousePointer)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetMousePointer", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetMousePointer(mousePointer);
        }

        /// <summary>
        /// A separate call from Sort. This wrapper treats the two as unrelated and forwards each
        /// one directly.
        /// </summary>
        public virtual void PB_ReSort()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_ReSort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_ReSort();
        }

        /// <summary>
        /// When blogId is omitted, C# passes null for an [Optional] string. The result is the
        /// control's raw return value, untyped.
        /// </summary>
        public virtual object PB_Setup(short setupType, string appRegistryTitle, [Optional] string blogId)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_Setup", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Both strings are forwarded as given. An omitted blogId reaches the control as null,
            // not as an empty string.
            return this.ocx.PB_Setup(setupType, appRegistryTitle, blogId);
        }

        /// <summary>
        /// The colour argument is a raw int passed straight through, not a System.Drawing.Color.
        /// </summary>
        public virtual void PB_SetArticleBdyColumn(int iRow, int column, string sVal, bool showField, string fontName, bool bold, bool italic, int foreColor)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetArticleBdyColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Arguments are forwarded in declaration order. Swapping bold and italic at the call
            // site would still compile, since both are bool.
            this.ocx.PB_SetArticleBdyColumn(iRow, column, sVal, showField, fontName, bold, italic, foreColor);
        }

        /// <summary>
        /// Forwards five arguments in order. Compared with the body variant, there is no showField,
        /// italic or colour argument.
        /// </summary>
        public virtual void PB_SetArticleHdrColumn(int iRow, int column, string sVal, string fontName, bool bold)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetArticleHdrColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetArticleHdrColumn(iRow, column, sVal, fontName, bold);
        }

        /// <summary>
        /// The simplest of the article setters: a row, a column and a string, all forwarded
        /// unchanged.
        /// </summary>
        public virtual void PB_SetArticleSigColumn(int iRow, int column, string sVal)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetArticleSigColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetArticleSigColumn(iRow, column, sVal);
        }

        /// <summary>
        /// sPubDate is a string, so no date parsing or formatting happens on the managed side.
        /// </summary>
        public virtual void PB_SetArticlePubColumn(int iRow, int column, string sPubDate, bool bModified, bool bDeleted)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("PB_SetArticlePubColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.PB_SetArticlePubColumn(iRow, column, sPubDate, bModified, bDeleted);
        }

        /// <summary>
        /// When lMinimumHeight is omitted, 0 is passed.
        /// </summary>
        public virtual void AutoHeightRow(int lRow, [Optional] int lMinimumHeight)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AutoHeightRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Omitting lMinimumHeight sends 0, which is a real value, not an absent argument.
            this.ocx.AutoHeightRow(lRow, lMinimumHeight);
        }

        /// <summary>
        /// Columns can be addressed by key or by index, so the key is passed as an untyped object.
        /// </summary>
        public virtual void AutoWidthColumn(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AutoWidthColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any object compiles here, including null. There is no type check before the call.
            this.ocx.AutoWidthColumn(vKey);
        }

        /// <summary>
        /// Distinct from the CancelEditEvent event. Whether calling this method leads the control
        /// to fire that event is up to the control.
        /// </summary>
        public virtual void CancelEdit()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CancelEdit", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelEdit();
        }

        /// <summary>
        /// When the flags are omitted, both are passed as false. The returned row number comes
        /// straight from the control.
        /// </summary>
        public virtual int FindSearchMatchRow(string sSearchString, [Optional] bool bLoop, [Optional] bool bVisibleRowsOnly)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("FindSearchMatchRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // For example, FindSearchMatchRow("abc") sends ("abc", false, false). The control's
            // value for no match is returned without translation.
            return this.ocx.FindSearchMatchRow(sSearchString, bLoop, bVisibleRowsOnly);
        }

        /// <summary>
        /// When bRemoveCols is omitted, false is passed.
        /// </summary>
        public virtual void Clear([Optional] bool bRemoveCols)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Clear", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Clear() sends false, which is an explicit value rather than a missing one.
            this.ocx.Clear(bRemoveCols);
        }

        /// <summary>
        /// COM properties that take an index cannot be C# properties. Each one is therefore exposed
        /// as a set_/get_ method pair, and param0 is the value being assigned.
        /// </summary>
        public virtual void set_RowVisible(int lRow, bool param0)
        {
            // The row index comes first and the assigned value last, in the same order as every
            // set_ method in this class.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_RowVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_RowVisible(lRow, param0);
        }

        public virtual bool get_RowVisible(int lRow)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_RowVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads one row's flag per call. Checking many rows costs one call into the control
            // for each row.
            return this.ocx.get_RowVisible(lRow);
        }

        public virtual void RemoveRow(int lRow)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // No bounds check, so the row index reaches the control as given.
            this.ocx.RemoveRow(lRow);
        }

        /// <summary>
        /// Every omitted argument is passed as its type's default: 0, null or false. Omitting
        /// bVisible therefore passes false.
        /// </summary>
        public virtual void AddRow([Optional] int lRowBefore, [Optional] string sKey, [Optional] bool bVisible, [Optional] int lHeight, [Optional] bool bGroupRow, [Optional] int lGroupColStartIndex)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddRow", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // For example, AddRow() with no arguments sends (0, null, false, 0, false, 0).
            this.ocx.AddRow(lRowBefore, sKey, bVisible, lHeight, bGroupRow, lGroupColStartIndex);
        }

        public virtual void set_ColumnVisible(object vKey, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // vKey is untyped, so any object, including null, compiles and is passed to the
            // control unchecked.
            this.ocx.set_ColumnVisible(vKey, param0);
        }

        public virtual bool get_ColumnVisible(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Reads back the visibility for the same kind of untyped key used by the setter.
            return this.ocx.get_ColumnVisible(vKey);
        }

        public virtual void set_ColumnFormatString(object vKey, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnFormatString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The format string is forwarded as given. No format validation happens here.
            this.ocx.set_ColumnFormatString(vKey, param0);
        }

        public virtual string get_ColumnFormatString(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnFormatString", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnFormatString(vKey);
        }

        public virtual void set_ColumnHeader(object vKey, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnHeader", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A null header text is forwarded as null. It is not turned into an empty string.
            this.ocx.set_ColumnHeader(vKey, param0);
        }

        public virtual string get_ColumnHeader(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnHeader", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's string, or null if the control gives back none.
            return this.ocx.get_ColumnHeader(vKey);
        }

        public virtual void set_ColumnWidth(object vKey, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any width is forwarded, including zero or negative values. AutoWidthColumn is the
            // alternative when the control should choose the width.
            this.ocx.set_ColumnWidth(vKey, param0);
        }

        public virtual int get_ColumnWidth(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnWidth(vKey);
        }

        public virtual void set_ColumnSortOrder(object vKey, CyriFen.cShellSortOrderCOnstants param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnSortOrder", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Sets the order for one column only. Applying it is a separate step through Sort or
            // PB_ReSort.
            this.ocx.set_ColumnSortOrder(vKey, param0);
        }

        public virtual CyriFen.cShellSortOrderCOnstants get_ColumnSortOrder(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnSortOrder", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnSortOrder(vKey);
        }

        public virtual void set_ColumnSortType(object vKey, CyriFen.cShellSortTypeConstants param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnSortType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Uses a separate enum from the sort order. Both must be set to define one column's
            // sort.
            this.ocx.set_ColumnSortType(vKey, param0);
        }

        public virtual CyriFen.cShellSortTypeConstants get_ColumnSortType(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnSortType", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnSortType(vKey);
        }

        public virtual void set_ColumnOrder(object vKey, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnOrder", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The new position is forwarded unchanged. This class does not raise
            // ColumnOrderChanged when it is set.
            this.ocx.set_ColumnOrder(vKey, param0);
        }

        public virtual int get_ColumnOrder(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnOrder", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnOrder(vKey);
        }

        public virtual void set_RowHeight(int lRow, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_RowHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Sets an explicit height. AutoHeightRow asks the control to work one out instead.
            this.ocx.set_RowHeight(lRow, param0);
        }

        public virtual int get_RowHeight(int lRow)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_RowHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_RowHeight(lRow);
        }

        /// <summary>
        /// The cell object is passed by reference, as the control declares it. The control may
        /// replace the caller's reference.
        /// </summary>
        public virtual void set_Cell(int lRow, int lCol, ref CyriFen.cGridCell param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_Cell", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_Cell(lRow, lCol, ref param0);
        }

        /// <summary>
        /// Returns the control's cell object directly, with no conversion or copying on the managed
        /// side.
        /// </summary>
        public virtual CyriFen.cGridCell get_Cell(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_Cell", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_Cell(lRow, lCol);
        }

        /// <summary>
        /// oForeColor is a by-reference uint holding a raw OLE color, not a System.Drawing.Color.
        /// </summary>
        public virtual void CellDetails5(int lRow, int lCol, [Optional] object sText, [Optional] CyriFen.ECGTextAlignFlags eTextAlign, [Optional] ref uint oForeColor)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDetails5", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // An omitted eTextAlign arrives as the enum's zero value, which is default(T) for any
            // enum.
            this.ocx.CellDetails5(lRow, lCol, sText, eTextAlign, ref oForeColor);
        }

        /// <summary>
        /// oForeColor and oFont are both passed by reference. The control can write back through
        /// them.
        /// </summary>
        public virtual void CellDetails4(int lRow, int lCol, [Optional] object sText, [Optional] CyriFen.ECGTextAlignFlags eTextAlign, [Optional] ref uint oForeColor, [Optional] ref stdole.StdFont oFont)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDetails4", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CellDetails4(lRow, lCol, sText, eTextAlign, ref oForeColor, ref oFont);
        }

        /// <summary>
        /// The numbered CellDetails variants differ only in how many trailing arguments they
        /// forward: 2 sends text, 3 adds alignment, 5 adds the fore colour, and 4 adds both the
        /// fore colour and the font.
        /// </summary>
        public virtual void CellDetails3(int lRow, int lCol, [Optional] object sText, [Optional] CyriFen.ECGTextAlignFlags eTextAlign)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDetails3", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CellDetails3(lRow, lCol, sText, eTextAlign);
        }

        public virtual void CellDetails2(int lRow, int lCol, [Optional] object sText)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDetails2", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Text only. An omitted sText arrives as Type.Missing rather than as null.
            this.ocx.CellDetails2(lRow, lCol, sText);
        }

        /// <summary>
        /// Colours are raw OLE uint values. Omitted int and uint arguments arrive as 0, and omitted
        /// sText arrives as Type.Missing.
        /// </summary>
        public virtual void CellDetails(int lRow, int lCol, [Optional] object sText, [Optional] CyriFen.ECGTextAlignFlags eTextAlign, [Optional] int lIconIndex, [Optional] uint oBackColor, [Optional] uint oForeColor, [Optional] ref stdole.StdFont oFont, [Optional] int lIndent, [Optional] int lExtraIconIndex, [Optional] int lItemData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDetails", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All eleven arguments are forwarded in order. The font is the only one passed by
            // reference.
            this.ocx.CellDetails(lRow, lCol, sText, eTextAlign, lIconIndex, oBackColor, oForeColor, ref oFont, lIndent, lExtraIconIndex, lItemData);
        }

        /// <summary>
        /// Unlike the vKey members, ColumnTag and ColumnKey take an int column, so they cannot be
        /// addressed with a string key.
        /// </summary>
        public virtual void set_ColumnTag(int lCol, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnTag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnTag(lCol, param0);
        }

        public virtual string get_ColumnTag(int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnTag", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnTag(lCol);
        }

        public virtual void set_ColumnKey(int lCol, string param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Assigns the string key that the object-typed vKey members can later use to reach
            // this column.
            this.ocx.set_ColumnKey(lCol, param0);
        }

        public virtual string get_ColumnKey(int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the key string for a numeric column, which is the reverse of looking a
            // column up by key.
            return this.ocx.get_ColumnKey(lCol);
        }

        /// <summary>
        /// Uses the header alignment enum, a different type from the cell alignment enum taken by
        /// set_CellTextAlign.
        /// </summary>
        public virtual void set_ColumnAlign(object vKey, CyriFen.ECGHdrTextAlignFlags param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_ColumnAlign(vKey, param0);
        }

        public virtual CyriFen.ECGHdrTextAlignFlags get_ColumnAlign(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnAlign(vKey);
        }

        public virtual void set_ColumnImageOnRight(object vKey, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnImageOnRight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A pass-through bool for one column. No image needs to be set first on the managed
            // side.
            this.ocx.set_ColumnImageOnRight(vKey, param0);
        }

        public virtual bool get_ColumnImageOnRight(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnImageOnRight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnImageOnRight(vKey);
        }

        public virtual void set_ColumnImage(object vKey, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_ColumnImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The image is chosen by int index, with no check against any image list.
            this.ocx.set_ColumnImage(vKey, param0);
        }

        public virtual int get_ColumnImage(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnImage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnImage(vKey);
        }

        /// <summary>
        /// Returned as an object because the control reports it untyped. Callers must cast the
        /// result.
        /// </summary>
        public virtual object get_ColumnIndex(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_ColumnIndex", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_ColumnIndex(vKey);
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Any effect on the headers happens inside the
        /// control.
        /// </summary>
        public virtual void SetHeaders()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetHeaders", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetHeaders();
        }

        public virtual void RemoveColumn(object vKey)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RemoveColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Accepts any key object. Columns reflects the result only after the control has
            // removed the column.
            this.ocx.RemoveColumn(vKey);
        }

        /// <summary>
        /// Omitted arguments arrive as defaults: null strings, 0, false, and Type.Missing for
        /// vKeyBefore. The returned int comes from the control.
        /// </summary>
        public virtual int AddColumn([Optional] string vKey, [Optional] string sHeader, [Optional] CyriFen.ECGHdrTextAlignFlags eAlign, [Optional] int iIconIndex, [Optional] int lColumnWidth, [Optional] bool bVisible, [Optional] bool bFixed, [Optional] object vKeyBefore, [Optional] bool bIncludeInSelect, [Optional] string sFmtString, [Optional] bool bRowTextColumn, [Optional] CyriFen.cShellSortTypeConstants eSortType)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AddColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // For example, AddColumn("a") sends ("a", null, 0, 0, 0, false, false, Type.Missing,
            // false, null, false, 0), so the new column's bVisible arrives as false.
            return this.ocx.AddColumn(vKey, sHeader, eAlign, iIconIndex, lColumnWidth, bVisible, bFixed, vKeyBefore, bIncludeInSelect, sFmtString, bRowTextColumn, eSortType);
        }

        public virtual void ClearSelection()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("ClearSelection", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments. It is separate from setting SelectedRow or set_CellSelected.
            this.ocx.ClearSelection();
        }

        public virtual void EnsureVisible(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("EnsureVisible", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Row and column are forwarded without a range check.
            this.ocx.EnsureVisible(lRow, lCol);
        }

        /// <summary>
        /// The four ref arguments are outputs. The caller supplies variables and the control fills
        /// in the cell's rectangle.
        /// </summary>
        public virtual void CellBoundary(int lRow, int lCol, ref int lLeft, ref int lTop, ref int lWidth, ref int lHeight)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellBoundary", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Because ref is in-out, C# requires the four variables to be assigned before the
            // call, and their values are sent in as well.
            this.ocx.CellBoundary(lRow, lCol, ref lLeft, ref lTop, ref lWidth, ref lHeight);
        }

        /// <summary>
        /// lRow and lCol are outputs, filled in for the given pixel point.
        /// </summary>
        public virtual void CellFromPoint(int xPixels, int yPixels, ref int lRow, ref int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellFromPoint", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // C# requires lRow and lCol to hold values before being passed by ref, even though the
            // control fills them in.
            this.ocx.CellFromPoint(xPixels, yPixels, ref lRow, ref lCol);
        }

        public virtual void Draw()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Draw", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A direct call with no batching or Redraw handling added here.
            this.ocx.Draw();
        }

        /// <summary>
        /// The highlight colours are exposed as getters only. They are converted from OLE colours
        /// into Color values.
        /// </summary>
        public virtual Color get_HighlightForeColor()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_HighlightForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The conversion is the same one used by BackColor's getter.
            return AxHost.GetColorFromOleColor(this.ocx.get_HighlightForeColor());
        }

        public virtual Color get_HighlightBackColor()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_HighlightBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Converted the same way as the fore colour. There is no matching setter on this
            // class.
            return AxHost.GetColorFromOleColor(this.ocx.get_HighlightBackColor());
        }

        /// <summary>
        /// The control's picture is converted to a System.Drawing.Image.
        /// </summary>
        public virtual Image get_BackgroundPicture()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_BackgroundPicture", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This class offers only this getter for the picture. Its size is also available
            // through BackgroundPictureWidth and BackgroundPictureHeight.
            return AxHost.GetPictureFromIPicture(this.ocx.get_BackgroundPicture());
        }

        public virtual void set_RowGroupStartColumn(int lRow, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_RowGroupStartColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwarded unchanged for one row. This class stores nothing about groups itself.
            this.ocx.set_RowGroupStartColumn(lRow, param0);
        }

        public virtual int get_RowGroupStartColumn(int lRow)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_RowGroupStartColumn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_RowGroupStartColumn(lRow);
        }

        public virtual void set_RowIsGroup(int lRow, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_RowIsGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A per-row flag written with one call. AddRow's bGroupRow argument is a separate path
            // to the control.
            this.ocx.set_RowIsGroup(lRow, param0);
        }

        public virtual bool get_RowIsGroup(int lRow)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_RowIsGroup", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_RowIsGroup(lRow);
        }

        public virtual void CellDefaultFont(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDefaultFont", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no font argument. It is a separate call from set_CellFont.
            this.ocx.CellDefaultFont(lRow, lCol);
        }

        /// <summary>
        /// The font must be an OLE StdFont, while get_CellFont returns a converted
        /// System.Drawing.Font. Values read cannot be passed back without converting them.
        /// </summary>
        public virtual void set_CellFont(int lRow, int lCol, stdole.StdFont param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellFont", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellFont(lRow, lCol, param0);
        }

        public virtual Font get_CellFont(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellFont", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Every read creates its result through AxHost's font conversion. Nothing is cached
            // per cell.
            return AxHost.GetFontFromIFont(this.ocx.get_CellFont(lRow, lCol));
        }

        public virtual void CellDefaultBackColor(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDefaultBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no colour argument. It is separate from set_CellBackColor.
            this.ocx.CellDefaultBackColor(lRow, lCol);
        }

        public virtual void CellDefaultForeColor(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CellDefaultForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no colour argument. It is separate from set_CellForeColor.
            this.ocx.CellDefaultForeColor(lRow, lCol);
        }

        /// <summary>
        /// The setter takes a raw OLE color as a uint, while the getter returns a converted Color.
        /// Round-tripping a value requires an explicit conversion.
        /// </summary>
        public virtual void set_CellForeColor(int lRow, int lCol, uint param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // For example, passing 255 (0x000000FF) sets red, and get_CellForeColor then returns a
            // Color with red 255, green 0 and blue 0.
            this.ocx.set_CellForeColor(lRow, lCol, param0);
        }

        public virtual Color get_CellForeColor(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellForeColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return AxHost.GetColorFromOleColor(this.ocx.get_CellForeColor(lRow, lCol));
        }

        /// <summary>
        /// Same asymmetry as the fore colour: a raw uint goes in, and a Color comes out.
        /// </summary>
        public virtual void set_CellBackColor(int lRow, int lCol, uint param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The uint passes through unconverted, so 0x00FF0000 means blue in OLE byte order.
            this.ocx.set_CellBackColor(lRow, lCol, param0);
        }

        public virtual Color get_CellBackColor(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellBackColor", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return AxHost.GetColorFromOleColor(this.ocx.get_CellBackColor(lRow, lCol));
        }

        public virtual void set_CellIcon(int lRow, int lCol, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The icon index is forwarded with no check against any image list.
            this.ocx.set_CellIcon(lRow, lCol, param0);
        }

        public virtual int get_CellIcon(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellIcon(lRow, lCol);
        }

        public virtual void set_CellSelected(int lRow, int lCol, bool param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Selects or clears one cell per call. ClearSelection clears everything in a single
            // call.
            this.ocx.set_CellSelected(lRow, lCol, param0);
        }

        public virtual bool get_CellSelected(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellSelected", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellSelected(lRow, lCol);
        }

        public virtual void set_CellItemData(int lRow, int lCol, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellItemData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // An arbitrary int stored per cell. The host keeps no copy, so it is read back through
            // the getter.
            this.ocx.set_CellItemData(lRow, lCol, param0);
        }

        public virtual int get_CellItemData(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellItemData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellItemData(lRow, lCol);
        }

        public virtual void set_CellExtraIcon(int lRow, int lCol, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellExtraIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // A second icon index per cell, forwarded unchecked like set_CellIcon.
            this.ocx.set_CellExtraIcon(lRow, lCol, param0);
        }

        public virtual int get_CellExtraIcon(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellExtraIcon", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellExtraIcon(lRow, lCol);
        }

        public virtual void set_CellIndent(int lRow, int lCol, int param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellIndent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any int is forwarded, including negative values.
            this.ocx.set_CellIndent(lRow, lCol, param0);
        }

        public virtual int get_CellIndent(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellIndent", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellIndent(lRow, lCol);
        }

        public virtual void set_CellTextAlign(int lRow, int lCol, CyriFen.ECGTextAlignFlags param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellTextAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Uses the cell alignment enum, which differs from the header alignment type used by
            // set_ColumnAlign.
            this.ocx.set_CellTextAlign(lRow, lCol, param0);
        }

        public virtual CyriFen.ECGTextAlignFlags get_CellTextAlign(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellTextAlign", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellTextAlign(lRow, lCol);
        }

        /// <summary>
        /// Cell text is untyped. The value is passed to the control as given.
        /// </summary>
        public virtual void set_CellText(int lRow, int lCol, object param0)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("set_CellText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.set_CellText(lRow, lCol, param0);
        }

        /// <summary>
        /// Returns the raw untyped value, while get_CellFormattedText returns a string.
        /// </summary>
        public virtual object get_CellText(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.get_CellText(lRow, lCol);
        }

        public virtual string get_CellFormattedText(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_CellFormattedText", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Read-only. There is no matching setter, so formatted text cannot be assigned
            // directly.
            return this.ocx.get_CellFormattedText(lRow, lCol);
        }

        /// <summary>
        /// When bForceNoModify is omitted, false is passed.
        /// </summary>
        public virtual int get_EvaluateTextWidth(int lRow, int lCol, [Optional] bool bForceNoModify)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_EvaluateTextWidth", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's int as given. The optional flag is the only argument with a
            // default.
            return this.ocx.get_EvaluateTextWidth(lRow, lCol, bForceNoModify);
        }

        public virtual int get_EvaluateTextHeight(int lRow, int lCol)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("get_EvaluateTextHeight", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no optional flag, unlike get_EvaluateTextWidth.
            return this.ocx.get_EvaluateTextHeight(lRow, lCol);
        }

        public virtual void Sort()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Sort", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes no arguments. The sort settings must already be in place through the column
            // sort members.
            this.ocx.Sort();
        }

        /// <summary>
        /// Called by AxHost once the control exists. It connects the multicaster to the control's
        /// event interface, so grid events reach the handlers on this class.
        /// </summary>
        protected override void CreateSink()
        {
            // ConnectionPointCookie receives this.ocx, so AttachInterfaces must already have set
            // it. If either step throws, the exception is discarded, and handlers stay subscribed
            // but receive nothing from the control.
            try
            {
                // The multicaster holds this instance and calls its Raise methods.
                this.eventMulticaster = new AxPBGridEventMulticaster(this);
                // The connection is made against the event interface type. Only events declared
                // there are delivered.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(CyriFen.__PBGrid));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by AxHost when the control is torn down. It breaks the event connection made in
        /// CreateSink.
        /// </summary>
        protected override void DetachSink()
        {
            // Disconnecting stops the control from calling into the multicaster. The handler
            // fields are not cleared, so subscribers remain attached.
            try
            {
                // If CreateSink never set the cookie, this line throws, and the exception is
                // caught here.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Obtains the control's interface from AxHost. Every property and method on this class
        /// depends on ocx being set here.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // GetOcx returns the object AxHost created from the class id. Storing it typed lets
            // every wrapper call the control directly.
            try
            {
                // The cast fails if the created object does not implement this interface. The
                // exception is caught, and ocx then stays null.
                this.ocx = (CyriFen._PBGrid) base.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called by the multicaster when the control raises the event. Sender and arguments are
        /// passed on unchanged, and nothing happens when no handler is attached.
        /// </summary>
        internal void RaiseOnColumnOrderChanged(object sender, EventArgs e)
        {
            // sender is forwarded as given, so handlers should not assume it is this AxPBGrid
            // instance.
            if (this.onColumnOrderChanged != null)
            {
                this.onColumnOrderChanged(sender, e);
            }
        }

        /// <summary>
        /// Handlers run synchronously inside this call, which returns only after every handler has
        /// returned.
        /// </summary>
        internal void RaiseOnRequestRowData(object sender, __PBGrid_RequestRowDataEvent e)
        {
            if (this.onRequestRowData != null)
            {
                this.onRequestRowData(sender, e);
            }
        }

        /// <summary>
        /// An exception thrown by a handler is not caught here, so it propagates back to whoever
        /// called this method.
        /// </summary>
        internal void RaiseOnRequestRow(object sender, __PBGrid_RequestRowEvent e)
        {
            if (this.onRequestRow != null)
            {
                this.onRequestRow(sender, e);
            }
        }

        /// <summary>
        /// If one handler throws, the handlers after it in the chain do not run, which is standard
        /// multicast delegate behaviour.
        /// </summary>
        internal void RaiseOnDblClick(object sender, __PBGrid_DblClickEvent e)
        {
            if (this.onDblClick != null)
            {
                this.onDblClick(sender, e);
            }
        }

        /// <summary>
        /// The argument object is handed over as received. This method neither copies nor inspects
        /// it.
        /// </summary>
        internal void RaiseOnMouseUpEvent(object sender, __PBGrid_MouseUpEvent e)
        {
            if (this.onMouseUpEvent != null)
            {
                this.onMouseUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Each call costs a null test plus the handlers' own work. No filtering or throttling
        /// happens here.
        /// </summary>
        internal void RaiseOnMouseMoveEvent(object sender, __PBGrid_MouseMoveEvent e)
        {
            if (this.onMouseMoveEvent != null)
            {
                this.onMouseMoveEvent(sender, e);
            }
        }

        /// <summary>
        /// Dispatched separately from RaiseOnMouseDownEvent, through its own field.
        /// </summary>
        internal void RaiseOnAfterMouseDown(object sender, __PBGrid_AfterMouseDownEvent e)
        {
            if (this.onAfterMouseDown != null)
            {
                this.onAfterMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Handlers attached to the inherited Control.MouseDown are not invoked by this method.
        /// </summary>
        internal void RaiseOnMouseDownEvent(object sender, __PBGrid_MouseDownEvent e)
        {
            if (this.onMouseDownEvent != null)
            {
                this.onMouseDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Only handlers attached to KeyUpEvent run here. Control.KeyUp subscribers are not called.
        /// </summary>
        internal void RaiseOnKeyUpEvent(object sender, __PBGrid_KeyUpEvent e)
        {
            if (this.onKeyUpEvent != null)
            {
                this.onKeyUpEvent(sender, e);
            }
        }

        /// <summary>
        /// Only KeyPressEvent handlers run. The argument is the control's own key-press object.
        /// </summary>
        internal void RaiseOnKeyPressEvent(object sender, __PBGrid_KeyPressEvent e)
        {
            if (this.onKeyPressEvent != null)
            {
                this.onKeyPressEvent(sender, e);
            }
        }

        /// <summary>
        /// Only KeyDownEvent handlers run. The inherited KeyDown is not raised from here.
        /// </summary>
        internal void RaiseOnKeyDownEvent(object sender, __PBGrid_KeyDownEvent e)
        {
            if (this.onKeyDownEvent != null)
            {
                this.onKeyDownEvent(sender, e);
            }
        }

        /// <summary>
        /// Uses plain EventArgs, so handlers receive no event-specific data beyond sender.
        /// </summary>
        internal void RaiseOnCancelEditEvent(object sender, EventArgs e)
        {
            if (this.onCancelEditEvent != null)
            {
                this.onCancelEditEvent(sender, e);
            }
        }

        /// <summary>
        /// Any changes a handler makes to the argument object stay on that object. Nothing here
        /// reads them back.
        /// </summary>
        internal void RaiseOnRequestEdit(object sender, __PBGrid_RequestEditEvent e)
        {
            if (this.onRequestEdit != null)
            {
                this.onRequestEdit(sender, e);
            }
        }

        /// <summary>
        /// The selection object from the control is passed through unchanged.
        /// </summary>
        internal void RaiseOnSelectionChange(object sender, __PBGrid_SelectionChangeEvent e)
        {
            if (this.onSelectionChange != null)
            {
                this.onSelectionChange(sender, e);
            }
        }

        /// <summary>
        /// A null test, then invocation. If no handler is attached the call does nothing.
        /// </summary>
        internal void RaiseOnHeaderRightClick(object sender, __PBGrid_HeaderRightClickEvent e)
        {
            if (this.onHeaderRightClick != null)
            {
                this.onHeaderRightClick(sender, e);
            }
        }

        /// <summary>
        /// The last of the three width events. It is dispatched on its own with no link to the
        /// other two here.
        /// </summary>
        internal void RaiseOnColumnWidthChanged(object sender, __PBGrid_ColumnWidthChangedEvent e)
        {
            if (this.onColumnWidthChanged != null)
            {
                this.onColumnWidthChanged(sender, e);
            }
        }

        /// <summary>
        /// Handlers run in subscription order, one call per event the control fires.
        /// </summary>
        internal void RaiseOnColumnWidthChanging(object sender, __PBGrid_ColumnWidthChangingEvent e)
        {
            if (this.onColumnWidthChanging != null)
            {
                this.onColumnWidthChanging(sender, e);
            }
        }

        /// <summary>
        /// Dispatched on its own. Changing and Changed handlers are not invoked from here.
        /// </summary>
        internal void RaiseOnColumnWidthStartChange(object sender, __PBGrid_ColumnWidthStartChangeEvent e)
        {
            if (this.onColumnWidthStartChange != null)
            {
                this.onColumnWidthStartChange(sender, e);
            }
        }

        /// <summary>
        /// Called when the control fires the event. The PB_ColumnClick method does not route
        /// through here.
        /// </summary>
        internal void RaiseOnColumnClick(object sender, __PBGrid_ColumnClickEvent e)
        {
            if (this.onColumnClick != null)
            {
                this.onColumnClick(sender, e);
            }
        }
    }
}
