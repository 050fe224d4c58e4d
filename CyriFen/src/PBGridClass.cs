/*
 * Lets managed code drive a native COM grid control. Each method, property accessor and event here
 * is extern, so no logic runs in managed code. The runtime forwards every call to the native
 * object by DispId and marshals the arguments: strings as BSTR, object as VARIANT, fonts and
 * pictures as interface pointers, and colours as OLE_COLOR in a uint. Cell state is addressed by
 * an integer row and column. Most column settings take a VARIANT key, while grid-wide settings are
 * ordinary properties. A setup sequence typically adds columns, adds rows and then fills cells.
 */
namespace CyriFen {
    /// <summary>
    /// ComImport together with the Guid makes `new PBGridClass()` create the native object by that
    /// CLSID, so it fails unless the COM server is registered on the machine.
    /// TypeLibTypeFlags.FControl marks the coclass as an ActiveX control. ClassInterfaceType.None
    /// stops the runtime from generating a class interface, so the only contracts callers see are
    /// the interfaces listed on the class. Each SpecialName get_/set_ pair that shares a DispId
    /// forms one COM parameterized property; C# cannot declare those as properties, so callers
    /// invoke them as methods.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("A6EE28AF-5F60-444E-B9F4-0CFE4D9CDBBF")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FControl)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class PBGridClass : _PBGrid, PBGrid, __PBGrid_Event {

        // Methods:
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809412)]
        public virtual extern void Sort();

        /// <summary>
        /// There is no matching set_ method for this DispId, so this is a read-only indexed
        /// property. The caller supplies a row and a column, and the native control computes and
        /// returns an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027133)]
        public virtual extern int get_EvaluateTextHeight([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Also read-only. The third parameter is a C# optional parameter defaulting to true, so
        /// `get_EvaluateTextWidth(r, c)` sends true, and a caller that wants false must pass it
        /// explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027132)]
        public virtual extern int get_EvaluateTextWidth([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] bool bForceNoModify = true);

        /// <summary>
        /// Read-only, with no setter for this DispId. The BSTR result arrives as a .NET string, in
        /// contrast with get_CellText, which returns the cell's VARIANT unchanged as object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027124)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_CellFormattedText([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Returns the cell value as a boxed VARIANT, so the runtime type depends on what was
        /// stored. By standard interop rules a VT_EMPTY comes back as null and a VT_NULL as
        /// DBNull.Value, so check the type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027123)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_CellText([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Setter half of the CellText property, sharing its DispId. The new value p2 is converted
        /// from any .NET object to a VARIANT; for example a string becomes VT_BSTR and an int
        /// becomes VT_I4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027123)]
        public virtual extern void set_CellText([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p2);

        /// <summary>
        /// Per-cell alignment is typed with ECGTextAlignFlags. That is a separate enum from the
        /// ECGHdrTextAlignFlags used by the column-level ColumnAlign and AddColumn members, and the
        /// two should not be mixed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027122)]
        public virtual extern ECGTextAlignFlags get_CellTextAlign([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Writes the cell alignment. p2 is sent as the enum's underlying integer, so a value cast
        /// from an int reaches the control even if it matches no named member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027122)]
        public virtual extern void set_CellTextAlign([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] ECGTextAlignFlags p2);

        /// <summary>
        /// Per-cell indent read as an int. CellDetails can set the same kind of value in bulk
        /// through its lIndent argument, whose default is 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027121)]
        public virtual extern int get_CellIndent([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Sets the indent for a single cell. Both coordinates and the value are passed by value,
        /// so nothing is written back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027121)]
        public virtual extern void set_CellIndent([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] int p2);

        /// <summary>
        /// Reads the extra icon number stored for a cell. CellDetails also takes an lExtraIconIndex
        /// argument, which defaults to -1 when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027120)]
        public virtual extern int get_CellExtraIcon([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Assigns the extra icon number for one cell. The value p2 is a plain int and is not
        /// checked on the managed side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027120)]
        public virtual extern void set_CellExtraIcon([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] int p2);

        /// <summary>
        /// Reads an arbitrary int attached to a cell. CellDetails also accepts lItemData, which
        /// defaults to 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027119)]
        public virtual extern int get_CellItemData([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Stores an int against one cell. It is only a 32-bit value, so to link a cell to a larger
        /// managed object, keep a lookup keyed by this number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027119)]
        public virtual extern void set_CellItemData([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] int p2);

        /// <summary>
        /// Reads whether one cell is selected. The bool return is marshalled from a COM
        /// VARIANT_BOOL, so any non-zero value comes back as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027118)]
        public virtual extern bool get_CellSelected([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Changes the selection state of one cell. ClearSelection and the SelectedRow and
        /// SelectedCol properties are the other selection members on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027118)]
        public virtual extern void set_CellSelected([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] bool p2);

        /// <summary>
        /// Reads the icon number held for a cell. CellDetails passes lIconIndex with a default of
        /// -1, and PB_SetCellImageByIndex and PB_SetCellImageByKey offer other ways to pick a cell
        /// image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027117)]
        public virtual extern int get_CellIcon([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Assigns the icon number for a cell directly as an int. This is the indexed-property
        /// setter for the same DispId as get_CellIcon.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027117)]
        public virtual extern void set_CellIcon([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] int p2);

        /// <summary>
        /// Colour values in this class are OLE_COLOR packed into a uint as 0x00BBGGRR. Convert with
        /// System.Drawing.ColorTranslator.FromOle((int)value); for example, red is R=255, G=0, B=0,
        /// which gives 255, or 0x000000FF.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027116)]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_CellBackColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Sets a cell's background colour as an OLE_COLOR. ColorTranslator.ToOle returns int, so
        /// cast it with (uint); a system colour has its high bit set and needs an unchecked cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027116)]
        public virtual extern void set_CellBackColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint p2);

        /// <summary>
        /// Reads a cell's text colour as an OLE_COLOR. It is encoded the same way as
        /// get_CellBackColor, so use the same FromOle conversion.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027115)]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_CellForeColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Sets a cell's text colour. p2 is the OLE_COLOR uint, built the same way as for
        /// set_CellBackColor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027115)]
        public virtual extern void set_CellForeColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint p2);

        /// <summary>
        /// Unlike set_CellForeColor, this takes only the cell coordinates and carries no colour
        /// value. The control decides what it applies to the cell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809413)]
        public virtual extern void CellDefaultForeColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// The background counterpart of CellDefaultForeColor: it takes only row and column and
        /// passes no colour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809414)]
        public virtual extern void CellDefaultBackColor([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Returns the cell font as a stdole.StdFont COM interface wrapper, marshalled as
        /// UnmanagedType.Interface rather than as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027114)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern stdole.StdFont get_CellFont([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Passes the font by value as an interface pointer. By contrast CellDetails and
        /// CellDetails4 take their font argument by ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027114)]
        public virtual extern void set_CellFont([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.StdFont p2);

        /// <summary>
        /// Takes only coordinates. It is the font counterpart of CellDefaultForeColor and
        /// CellDefaultBackColor and carries no font object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809415)]
        public virtual extern void CellDefaultFont([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// A row-level flag indexed by row alone, with no column argument. AddRow can set it when
        /// the row is created through bGroupRow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027111)]
        public virtual extern bool get_RowIsGroup([System.Runtime.InteropServices.In()] int lRow);

        /// <summary>
        /// Setter for the row group flag, where p1 is the new value. Its DispId matches
        /// get_RowIsGroup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027111)]
        public virtual extern void set_RowIsGroup([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] bool p1);

        /// <summary>
        /// Reads a row's group start column as an int. AddRow can supply this value when the row is
        /// added, through lGroupColStartIndex with a default of 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027110)]
        public virtual extern int get_RowGroupStartColumn([System.Runtime.InteropServices.In()] int lRow);

        /// <summary>
        /// Writes a row's group start column. Unlike most column members, the column here is an
        /// int, not a VARIANT key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027110)]
        public virtual extern void set_RowGroupStartColumn([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int p1);

        /// <summary>
        /// The picture is passed by ref in both directions, so the caller must pass a variable.
        /// After the call that variable holds whatever interface pointer the native side left in
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027107)]
        public virtual extern void set_BackgroundPicture([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdPicture p0);

        /// <summary>
        /// Returns the background picture as a StdPicture interface wrapper. The width and height
        /// used with it are separate properties, BackgroundPictureWidth and
        /// BackgroundPictureHeight.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027107)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture get_BackgroundPicture();

        /// <summary>
        /// Reads the grid-wide highlight background colour as an OLE_COLOR uint. It is not indexed,
        /// so there are no row or column arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027104)]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_HighlightBackColor();

        /// <summary>
        /// Unlike the per-cell colour setters, this takes its OLE_COLOR by ref with In and Out.
        /// Callers need `uint c = ...; grid.set_HighlightBackColor(ref c);`, and c may be rewritten
        /// on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027104)]
        public virtual extern void set_HighlightBackColor([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);

        /// <summary>
        /// Reads the grid-wide highlight text colour, encoded the same way as the other OLE_COLOR
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027103)]
        [return: System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_HighlightForeColor();

        /// <summary>
        /// Takes the colour by ref like set_HighlightBackColor, so pass a local variable rather
        /// than a literal or a property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027103)]
        public virtual extern void set_HighlightForeColor([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out(), System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint p0);

        /// <summary>
        /// Takes no arguments and returns nothing. Any repaint it causes happens inside the native
        /// control; the separate Redraw property is a different member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809416)]
        public virtual extern void Draw();

        /// <summary>
        /// xPixels and yPixels go in by value, and the row and column come back through the ref
        /// arguments. Because they are In as well as Out, the caller's starting values are also
        /// sent, so initialise them. The hit-test result must be read from the variables after the
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809421)]
        public virtual extern void CellFromPoint([System.Runtime.InteropServices.In()] int xPixels, [System.Runtime.InteropServices.In()] int yPixels, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lRow, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lCol);

        /// <summary>
        /// Fills the four ref arguments with the cell's left, top, width and height. For example,
        /// declare `int l = 0, t = 0, w = 0, h = 0;` and pass each one by ref. The values are only
        /// meaningful after the call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809422)]
        public virtual extern void CellBoundary([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lLeft, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lTop, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lWidth, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] ref int lHeight);

        /// <summary>
        /// Takes a row and a column and returns nothing, so the caller gets no indication of
        /// whether any scrolling happened.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809423)]
        public virtual extern void EnsureVisible([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Takes no arguments. Per-cell selection can still be set afterwards with
        /// set_CellSelected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809424)]
        public virtual extern void ClearSelection();

        /// <summary>
        /// Returns an int from the control. When arguments are omitted in C#, the declared defaults
        /// are sent: iIconIndex and lColumnWidth -1, bVisible true, bFixed false, bIncludeInSelect
        /// true, bRowTextColumn false and eSortType CCLSortString. The strings vKey, sHeader and
        /// sFmtString go as null, eAlign as 0, and vKeyBefore as Type.Missing, which marshals as a
        /// missing VARIANT. So `AddColumn("k", "Title")` passes "k", "Title", 0, -1, -1, true,
        /// false, Missing, true, null, false, CCLSortString.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809425)]
        public virtual extern int AddColumn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string vKey, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sHeader, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] ECGHdrTextAlignFlags eAlign, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((int)-1)] int iIconIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((int)-1)] int lColumnWidth, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bVisible, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bFixed, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKeyBefore, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bIncludeInSelect, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFmtString, [System.Runtime.InteropServices.In()] bool bRowTextColumn = false, [System.Runtime.InteropServices.In()] cShellSortTypeConstants eSortType = cShellSortTypeConstants.CCLSortString);

        /// <summary>
        /// The column is named by a VARIANT key rather than an int. The key is boxed as object, so
        /// a string or a number converts to the matching VARIANT type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809427)]
        public virtual extern void RemoveColumn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Takes no arguments. Header text for a single column can also be written with
        /// set_ColumnHeader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809428)]
        public virtual extern void SetHeaders();

        /// <summary>
        /// Read-only lookup that takes a VARIANT key and returns a VARIANT. get_ColumnKey goes the
        /// other way, from an int column to a BSTR key, so unbox or convert this result before
        /// using it where an int is expected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027099)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_ColumnIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Reads a column's image number through its VARIANT key. There is no int-indexed overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027098)]
        public virtual extern int get_ColumnImage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Sets a column image by VARIANT key. PB_SetColumnImageByIndex does a similar job but
        /// takes the key as a BSTR string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027098)]
        public virtual extern void set_ColumnImage([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] int p1);

        /// <summary>
        /// A bool indexed by column key, marshalled as VARIANT_BOOL, and read-only in this half of
        /// the pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027097)]
        public virtual extern bool get_ColumnImageOnRight([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Setter half sharing a DispId with get_ColumnImageOnRight. p1 is the new flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027097)]
        public virtual extern void set_ColumnImageOnRight([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] bool p1);

        /// <summary>
        /// Column alignment uses ECGHdrTextAlignFlags, the same enum that AddColumn takes as
        /// eAlign, and not the per-cell ECGTextAlignFlags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027096)]
        public virtual extern ECGHdrTextAlignFlags get_ColumnAlign([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes the column alignment by key. p1 is sent as the underlying enum integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027096)]
        public virtual extern void set_ColumnAlign([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] ECGHdrTextAlignFlags p1);

        /// <summary>
        /// Unlike most column members, this is indexed by an int column, and it returns that
        /// column's key as a .NET string converted from a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027095)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnKey([System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Renames the key of the column at lCol. After the change, calls that pass the old VARIANT
        /// key may not find the column, so keep any cached keys in step.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027095)]
        public virtual extern void set_ColumnKey([System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

        /// <summary>
        /// A per-column string read by int column index, not by key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027094)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnTag([System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// Stores a string against the column at lCol. It is marshalled as a BSTR, so a null string
        /// is sent as a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027094)]
        public virtual extern void set_ColumnTag([System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

        /// <summary>
        /// Sets many cell attributes in one call. Omitted arguments get defaults: eTextAlign
        /// (ECGTextAlignFlags)262176, lIconIndex -1, lIndent 0, lExtraIconIndex -1 and lItemData 0.
        /// oBackColor and oForeColor have no declared default, so C# sends 0. An omitted sText
        /// becomes Type.Missing. IDispatchConstant makes an omitted oFont go as a null IDispatch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809433)]
        public virtual extern void CellDetails([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((ECGTextAlignFlags)262176)] ECGTextAlignFlags eTextAlign, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((int)-1)] int lIconIndex, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint oBackColor, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] uint oForeColor, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.CompilerServices.IDispatchConstant()] ref stdole.StdFont oFont, [System.Runtime.InteropServices.In()] int lIndent = 0, [System.Runtime.InteropServices.In()] int lExtraIconIndex = -1, [System.Runtime.InteropServices.In()] int lItemData = 0);

        /// <summary>
        /// The shortest variant, with only coordinates and an optional text VARIANT. An omitted
        /// sText is sent as Type.Missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809434)]
        public virtual extern void CellDetails2([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sText);

        /// <summary>
        /// Adds alignment to CellDetails2. Its default is the same 262176 value that CellDetails
        /// declares, so both calls send the same alignment when it is omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809435)]
        public virtual extern void CellDetails3([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sText, [System.Runtime.InteropServices.In()] ECGTextAlignFlags eTextAlign = (ECGTextAlignFlags)262176);

        /// <summary>
        /// Here eTextAlign is optional but has no declared default, so leaving it out from C# sends
        /// 0 instead of the 262176 that CellDetails and CellDetails3 use. oForeColor and oFont are
        /// ref with In and Out and may be rewritten on return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809436)]
        public virtual extern void CellDetails4([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] ECGTextAlignFlags eTextAlign, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint oForeColor, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref stdole.StdFont oFont);

        /// <summary>
        /// Like CellDetails4 without the font. eTextAlign again falls back to 0 when omitted, and
        /// oForeColor is passed by ref.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809437)]
        public virtual extern void CellDetails5([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object sText, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] ECGTextAlignFlags eTextAlign, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")] ref uint oForeColor);

        /// <summary>
        /// Returns a cGridCell interface wrapper for one cell. NewCellFormatObject also yields an
        /// object of type cGridCell.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027087)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern cGridCell get_Cell([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol);

        /// <summary>
        /// The cell object is passed by ref with In and Out, so the caller must hold it in a
        /// variable, and that variable may point to a different object after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027087)]
        public virtual extern void set_Cell([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In(), System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref cGridCell p2);

        /// <summary>
        /// Height of one row, indexed by row. AddRow's lHeight sets it at creation and defaults to
        /// -1; DefaultRowHeight is the grid-wide property.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027085)]
        public virtual extern int get_RowHeight([System.Runtime.InteropServices.In()] int lRow);

        /// <summary>
        /// Writes one row's height; p1 is the new value. AutoHeightRow is the other member that
        /// changes row height.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027085)]
        public virtual extern void set_RowHeight([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int p1);

        /// <summary>
        /// Column order is read by VARIANT key and returned as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027084)]
        public virtual extern int get_ColumnOrder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes a column's order by key. A change of order is also reported through the
        /// ColumnOrderChanged event declared below.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027084)]
        public virtual extern void set_ColumnOrder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] int p1);

        /// <summary>
        /// Reads a column's sort type. AddColumn sets a value of the same cShellSortTypeConstants
        /// type through eSortType, with CCLSortString as the default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027083)]
        public virtual extern cShellSortTypeConstants get_ColumnSortType([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Setter half for the column sort type, where p1 is the new enum value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027083)]
        public virtual extern void set_ColumnSortType([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] cShellSortTypeConstants p1);

        /// <summary>
        /// Reads the column sort order, typed with the enum cShellSortOrderCOnstants.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027082)]
        public virtual extern cShellSortOrderCOnstants get_ColumnSortOrder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes the column sort order. PB_ColumnClick takes a value of this kind boxed in a
        /// VARIANT instead of typed as the enum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027082)]
        public virtual extern void set_ColumnSortOrder([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] cShellSortOrderCOnstants p1);

        /// <summary>
        /// Reads a column's width by key. AddColumn's lColumnWidth defaults to -1 when omitted, and
        /// AutoWidthColumn also changes the width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027080)]
        public virtual extern int get_ColumnWidth([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes a column's width by key; p1 is the new width as an int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027080)]
        public virtual extern void set_ColumnWidth([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] int p1);

        /// <summary>
        /// Reads a column's header text by key and returns a .NET string converted from a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027079)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnHeader([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes header text for the keyed column. AddColumn can set the same text at creation
        /// through sHeader.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027079)]
        public virtual extern void set_ColumnHeader([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

        /// <summary>
        /// Reads a column's format string by key. AddColumn's sFmtString is the creation-time
        /// counterpart and is sent as null when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027078)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ColumnFormatString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Writes a column's format string. Both the key and the value cross as COM types, a
        /// VARIANT and a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027078)]
        public virtual extern void set_ColumnFormatString([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

        /// <summary>
        /// Reads whether a column is visible. AddColumn sets this at creation through bVisible,
        /// which defaults to true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027077)]
        public virtual extern bool get_ColumnVisible([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// Shows or hides the keyed column; p1 is the new flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027077)]
        public virtual extern void set_ColumnVisible([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey, [System.Runtime.InteropServices.In()] bool p1);

        /// <summary>
        /// Returns nothing, so the new row's position cannot be read from the call itself. Defaults
        /// when omitted: lRowBefore -1, sKey null, bVisible true, lHeight -1, bGroupRow false and
        /// lGroupColStartIndex 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809440)]
        public virtual extern void AddRow([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((int)-1)] int lRowBefore, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sKey, [System.Runtime.InteropServices.In()] bool bVisible = true, [System.Runtime.InteropServices.In()] int lHeight = -1, [System.Runtime.InteropServices.In()] bool bGroupRow = false, [System.Runtime.InteropServices.In()] int lGroupColStartIndex = 0);

        /// <summary>
        /// Takes a row as an int. Row numbers held elsewhere, such as SelectedRow or stored row
        /// values, may refer to different rows after a removal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809442)]
        public virtual extern void RemoveRow([System.Runtime.InteropServices.In()] int lRow);

        /// <summary>
        /// Reads whether a row is visible, indexed by row. FindSearchMatchRow's bVisibleRowsOnly
        /// argument refers to this flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027074)]
        public virtual extern bool get_RowVisible([System.Runtime.InteropServices.In()] int lRow);

        /// <summary>
        /// Writes a row's visibility; p1 is the new flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId((int)1745027074)]
        public virtual extern void set_RowVisible([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] bool p1);

        /// <summary>
        /// The one optional flag defaults to false, so `Clear()` sends false, and callers must pass
        /// true explicitly to send bRemoveCols as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809443)]
        public virtual extern void Clear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bRemoveCols);

        /// <summary>
        /// Returns an int row. Both bLoop and bVisibleRowsOnly default to true, so a call with only
        /// the search string sends true for each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809447)]
        public virtual extern int FindSearchMatchRow([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sSearchString, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bLoop, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool bVisibleRowsOnly);

        // Implemented through _PBGrid, as the CancelEdit name on this class is the event's.
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809448)]
        extern void _PBGrid.CancelEdit();

        /// <summary>
        /// Takes a column VARIANT key and returns nothing. Read get_ColumnWidth afterwards to learn
        /// the resulting width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809453)]
        public virtual extern void AutoWidthColumn([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vKey);

        /// <summary>
        /// lMinimumHeight defaults to -1 when omitted, so `AutoHeightRow(r)` sends -1 as the
        /// minimum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809454)]
        public virtual extern void AutoHeightRow([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue((int)-1)] int lMinimumHeight);

        /// <summary>
        /// The date is passed as a string, not a DateTime, so the caller formats it before the
        /// call. bModified and bDeleted go as two separate flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809484)]
        public virtual extern void PB_SetArticlePubColumn([System.Runtime.InteropServices.In()] int iRow, [System.Runtime.InteropServices.In()] int Column, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sPubDate, [System.Runtime.InteropServices.In()] bool bModified, [System.Runtime.InteropServices.In()] bool bDeleted);

        /// <summary>
        /// Takes a row, a column and one string value, with no formatting arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809485)]
        public virtual extern void PB_SetArticleSigColumn([System.Runtime.InteropServices.In()] int iRow, [System.Runtime.InteropServices.In()] int Column, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sVal);

        /// <summary>
        /// Alongside the value, takes a font name as a BSTR and a Bold flag. Both are plain
        /// arguments, not a StdFont object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809486)]
        public virtual extern void PB_SetArticleHdrColumn([System.Runtime.InteropServices.In()] int iRow, [System.Runtime.InteropServices.In()] int Column, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sVal, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FontName, [System.Runtime.InteropServices.In()] bool Bold);

        /// <summary>
        /// ForeColor here is an int, not the uint OLE_COLOR used elsewhere. ColorTranslator.ToOle's
        /// int result fits without a cast. FontName, Bold and Italic are passed separately, as in
        /// PB_SetArticleHdrColumn.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809487)]
        public virtual extern void PB_SetArticleBdyColumn([System.Runtime.InteropServices.In()] int iRow, [System.Runtime.InteropServices.In()] int Column, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sVal, [System.Runtime.InteropServices.In()] bool ShowField, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FontName, [System.Runtime.InteropServices.In()] bool Bold, [System.Runtime.InteropServices.In()] bool Italic, [System.Runtime.InteropServices.In()] int ForeColor);

        /// <summary>
        /// SetupType is a 16-bit short and the result comes back as a VARIANT boxed into object.
        /// BlogId is optional with no default, so C# sends null when it is left out.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809488)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object PB_Setup([System.Runtime.InteropServices.In()] short SetupType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string AppRegistryTitle, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string BlogId);

        /// <summary>
        /// Takes no arguments and returns nothing. Sort and the PB_HandleSorting property are the
        /// other sorting members on this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809489)]
        public virtual extern void PB_ReSort();

        /// <summary>
        /// The pointer value is a 16-bit short, so an int must be cast down before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809490)]
        public virtual extern void PB_SetMousePointer([System.Runtime.InteropServices.In()] short MousePointer);

        /// <summary>
        /// color is optional with no declared default, so omitting it sends 0. Like
        /// PB_SetArticleBdyColumn, the colour is an int rather than an OLE_COLOR uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809491)]
        public virtual extern void PB_HoverRow([System.Runtime.InteropServices.In()] int RowId, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] int color);

        /// <summary>
        /// Takes only the row id. It is paired in name with PB_HoverRow, whose row argument has the
        /// same name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809492)]
        public virtual extern void PB_UnHoverRow([System.Runtime.InteropServices.In()] int RowId);

        /// <summary>
        /// The sort order travels as an optional VARIANT rather than as the
        /// cShellSortOrderCOnstants enum, so any boxed value is accepted at compile time. Omitting
        /// it sends Type.Missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809493)]
        public virtual extern void PB_ColumnClick([System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SortOrder_As_cShellSortOrderCOnstants);

        /// <summary>
        /// Chooses a cell image by string key. PB_SetCellImageByIndex does the same job by int
        /// position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809494)]
        public virtual extern void PB_SetCellImageByKey([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        /// <summary>
        /// The int-index form of PB_SetCellImageByKey for the same cell coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809495)]
        public virtual extern void PB_SetCellImageByIndex([System.Runtime.InteropServices.In()] int lRow, [System.Runtime.InteropServices.In()] int lCol, [System.Runtime.InteropServices.In()] int index);

        /// <summary>
        /// Unlike the other column members, which take a VARIANT key, this names the column with a
        /// BSTR string sKey.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809496)]
        public virtual extern void PB_SetColumnImageByIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sKey, [System.Runtime.InteropServices.In()] int index);

        // Properties:
        [System.Runtime.InteropServices.DispId((int)1073938505)]
        public virtual extern bool PB_Resetting { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Grid-wide bool property whose get and set are both forwarded to the control, with no
        /// per-cell override here.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027139)]
        public virtual extern bool HighlightSelectedIcons { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property read and written through the same DispId, marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027138)]
        public virtual extern bool DrawFocusRectangle { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// A plain read-write bool property. It uses an ordinary DispId rather than one of the
        /// negative stock ids used by BackColor, ForeColor, Font and BorderStyle.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027137)]
        public virtual extern bool Enabled { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Grid-wide bool property, read and written directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027136)]
        public virtual extern bool DisableIcons { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool read-write property. RequestEdit and CancelEdit are among the events declared
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027135)]
        public virtual extern bool Editable { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only, so the sort object can be read but not replaced. Its type,
        /// cShellSortTGridCells, is returned as a COM wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027134)]
        public virtual extern cShellSortTGridCells SortObject { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// An int property. AddColumn's bRowTextColumn argument also concerns row-text columns and
        /// defaults to false.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027130)]
        public virtual extern int RowTextStartColumn { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Grid-wide int. AddRow's lHeight and AutoHeightRow's lMinimumHeight both default to -1
        /// when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027129)]
        public virtual extern int DefaultRowHeight { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write bool property, separate from the Draw method.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027128)]
        public virtual extern bool Redraw { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write row index, so assigning it moves the selection. Read it again after RemoveRow
        /// or Sort, because the row at that index may have changed.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027127)]
        public virtual extern int SelectedRow { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write column index that pairs with SelectedRow.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027126)]
        public virtual extern int SelectedCol { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Typed with the ECGScrollBarStyles enum and forwarded on both get and set.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027125)]
        public virtual extern ECGScrollBarStyles ScrollBarStyle { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write bool. ClearSelection and set_CellSelected are the per-call selection members.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027113)]
        public virtual extern bool MultiSelect { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Grid-wide bool, read and written directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027112)]
        public virtual extern bool RowMode { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property; the line colour is the separate GridLineColor property.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027109)]
        public virtual extern bool GridLines { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Height used with the background picture, as an int. Width is held separately in
        /// BackgroundPictureWidth.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027106)]
        public virtual extern int BackgroundPictureHeight { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Width counterpart of BackgroundPictureHeight.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027105)]
        public virtual extern int BackgroundPictureWidth { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// DispId -501 is the standard OLE stock id for BackColor, so containers that ask for the
        /// stock property by id reach this one. The value is an OLE_COLOR uint.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)-501), System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint BackColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses -513, the standard OLE stock DispId for ForeColor, and holds an OLE_COLOR uint.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)-513), System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint ForeColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Grid-wide OLE_COLOR with an ordinary DispId, encoded like the other colour members.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027102), System.Runtime.InteropServices.ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint GridLineColor { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses -512, the standard OLE stock DispId for Font. The value is a stdole.StdFont wrapper
        /// and is not a System.Drawing.Font.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)-512)]
        public virtual extern stdole.StdFont Font { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write bool. RequestRow and RequestRowData are events declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027101)]
        public virtual extern bool Virtual { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only window handle as a 32-bit int. Wrap it with new IntPtr(grid.hwnd) before
        /// passing it to Win32 calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027100)]
        public virtual extern int hwnd { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Bool property for the header, read and written through one DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027093)]
        public virtual extern bool Header { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property for the header, forwarded directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027092)]
        public virtual extern bool HeaderFlat { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Int property for the header's height.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027091)]
        public virtual extern int HeaderHeight { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property. The ColumnOrderChanged event is declared below.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027090)]
        public virtual extern bool HeaderDragReOrderColumns { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property for the header, forwarded directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027089)]
        public virtual extern bool HeaderButtons { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Bool property for the header, forwarded directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027088)]
        public virtual extern bool HeaderHotTrack { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only and returns a cGridCell, the same type that get_Cell returns and set_Cell takes
        /// by ref.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027086)]
        public virtual extern cGridCell NewCellFormatObject { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Int property naming a column by number, not by VARIANT key.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027081)]
        public virtual extern int KeySearchColumn { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only, so the column count changes only through calls such as AddColumn, RemoveColumn
        /// and Clear.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027076)]
        public virtual extern int Columns { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike Columns, this has a setter, so the row count can be assigned directly as well as
        /// changed through AddRow and RemoveRow.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027075)]
        public virtual extern int Rows { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Uses -504, the standard OLE stock DispId for BorderStyle, typed with the ECGBorderStyle
        /// enum.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)-504)]
        public virtual extern ECGBorderStyle BorderStyle { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Read-write bool. PB_ReSort, PB_ColumnClick and Sort are the sorting calls on this class.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027073)]
        public virtual extern bool PB_HandleSorting { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Get-only and typed as object, so the caller must cast the result to whatever COM
        /// interface it actually carries.
        /// </summary>
        [System.Runtime.InteropServices.DispId((int)1745027072)]
        public virtual extern object PB_SharedImageList { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// sFileName and vKey go as BSTR strings and iType as an enum from another namespace. The
        /// int result comes from the control.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId((int)1610809497)]
        public virtual extern int PB_AddImageByFile([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string sFileName, [System.Runtime.InteropServices.In()] RentaTec.ImageTypes iType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string vKey);

        // Events, raised through the __PBGrid source interface; the runtime hands each
        // subscription to __PBGrid_EventProvider.
        public virtual extern event __PBGrid_ColumnClickEventHandler ColumnClick;
        /// <summary>
        /// One of three width events declared together with ColumnWidthChanging and
        /// ColumnWidthChanged. Each has its own delegate type, so a handler written for one will
        /// not match another.
        /// </summary>
        public virtual extern event __PBGrid_ColumnWidthStartChangeEventHandler ColumnWidthStartChange;
        /// <summary>
        /// Subscribe with += as with any .NET event; the handler's parameters are fixed by
        /// __PBGrid_ColumnWidthChangingEventHandler.
        /// </summary>
        public virtual extern event __PBGrid_ColumnWidthChangingEventHandler ColumnWidthChanging;
        /// <summary>
        /// The last of the three width events. Its handler type is
        /// __PBGrid_ColumnWidthChangedEventHandler.
        /// </summary>
        public virtual extern event __PBGrid_ColumnWidthChangedEventHandler ColumnWidthChanged;
        /// <summary>
        /// Header right-click event, with its own delegate type separate from ColumnClick.
        /// </summary>
        public virtual extern event __PBGrid_HeaderRightClickEventHandler HeaderRightClick;
        /// <summary>
        /// Selection event. SelectedRow and SelectedCol can be read from inside the handler to see
        /// the current position.
        /// </summary>
        public virtual extern event __PBGrid_SelectionChangeEventHandler SelectionChange;
        /// <summary>
        /// RequestEdit is declared next to CancelEdit. The Editable property is the grid-wide edit
        /// switch.
        /// </summary>
        public virtual extern event __PBGrid_RequestEditEventHandler RequestEdit;
        /// <summary>
        /// This event shares its name with the CancelEdit method, which is why that method is
        /// implemented only through _PBGrid.
        /// </summary>
        public virtual extern event __PBGrid_CancelEditEventHandler CancelEdit;
        /// <summary>
        /// KeyDown, KeyPress and KeyUp are three separate events, each with its own handler type.
        /// </summary>
        public virtual extern event __PBGrid_KeyDownEventHandler KeyDown;
        /// <summary>
        /// Key-press event with the delegate type __PBGrid_KeyPressEventHandler.
        /// </summary>
        public virtual extern event __PBGrid_KeyPressEventHandler KeyPress;
        /// <summary>
        /// Key-up event, the last of the three keyboard events.
        /// </summary>
        public virtual extern event __PBGrid_KeyUpEventHandler KeyUp;
        /// <summary>
        /// MouseDown is declared separately from AfterMouseDown, and a handler for one does not
        /// receive the other.
        /// </summary>
        public virtual extern event __PBGrid_MouseDownEventHandler MouseDown;
        /// <summary>
        /// Separate event with its own delegate type, __PBGrid_AfterMouseDownEventHandler.
        /// </summary>
        public virtual extern event __PBGrid_AfterMouseDownEventHandler AfterMouseDown;
        /// <summary>
        /// Mouse-move event. CellFromPoint can turn pixel positions into a row and column.
        /// </summary>
        public virtual extern event __PBGrid_MouseMoveEventHandler MouseMove;
        /// <summary>
        /// Mouse-up event with its own handler type.
        /// </summary>
        public virtual extern event __PBGrid_MouseUpEventHandler MouseUp;
        /// <summary>
        /// Double-click event; subscribe with += and remove with -=.
        /// </summary>
        public virtual extern event __PBGrid_DblClickEventHandler DblClick;
        /// <summary>
        /// RequestRow and RequestRowData are two distinct events with separate delegate types.
        /// </summary>
        public virtual extern event __PBGrid_RequestRowEventHandler RequestRow;
        /// <summary>
        /// Its handler type is __PBGrid_RequestRowDataEventHandler.
        /// </summary>
        public virtual extern event __PBGrid_RequestRowDataEventHandler RequestRowData;
        /// <summary>
        /// Column-order event. get_ColumnOrder reads a column's current order by key.
        /// </summary>
        public virtual extern event __PBGrid_ColumnOrderChangedEventHandler ColumnOrderChanged;
    }
}
