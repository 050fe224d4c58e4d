/*
 * Declares the dual COM interface through which managed code drives a grid control; every call
 * goes straight to the COM object, so the interface keeps no state or logic of its own. Cell
 * members address a cell by integer row and column. Most column members take a VARIANT key, and
 * row members take an integer row. Properties that take parameters appear as get_/set_ method
 * pairs sharing one DispId, because C# interfaces cannot declare named indexed properties. Plain
 * properties near the end hold grid-wide settings, and methods named PB_ add further row, column,
 * image and sorting operations.
 */
namespace CyriFen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using stdole;

    /// <summary>
    /// ComImport with a Guid makes the runtime look up the native object by this interface
    /// identifier, so the Guid must match the one the object implements. No InterfaceType attribute
    /// is given, so the interface is treated as dual and early-bound calls go through vtable slots
    /// in declaration order. Inserting, removing or reordering any member, property accessors
    /// included, shifts every later slot and sends calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("48DCE54C-56D6-4284-B75B-71260BCC7E17"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface _PBGrid
    {
        /// <summary>
        /// InternalCall with a Runtime code type means the method has no managed body; the runtime
        /// marshals the arguments and forwards the call to the COM object. The DispId is what
        /// late-bound IDispatch callers use instead of the vtable slot.
        /// </summary>
        [DispId(0x60030044), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Sort();
        /// <summary>
        /// This is a read-only indexed property: no setter shares its DispId, so it can only be
        /// queried per row and column.
        /// </summary>
        [DispId(0x6803003d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_EvaluateTextHeight([In] int lRow, [In] int lCol);
        /// <summary>
        /// DefaultParameterValue is compiled into the calling code, so a call that omits
        /// bForceNoModify passes true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803003c)]
        int get_EvaluateTextWidth([In] int lRow, [In] int lCol, [In, Optional, DefaultParameterValue(true)] bool bForceNoModify);
        /// <summary>
        /// The BSTR the control returns is turned into a managed string and the native copy is
        /// released by the marshaller. Here the text comes back as a plain string, unlike
        /// get_CellText below, which returns a VARIANT.
        /// </summary>
        [DispId(0x68030034), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_CellFormattedText([In] int lRow, [In] int lCol);
        /// <summary>
        /// UnmanagedType.Struct on an object means VARIANT, so the boxed managed type depends on
        /// the variant the control returns; for example, VT_BSTR arrives as string and VT_I4 as
        /// int. Callers should check the type before casting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030033)]
        object get_CellText([In] int lRow, [In] int lCol);
        /// <summary>
        /// This shares DispId 0x68030033 with get_CellText, which makes the two the put and get
        /// halves of one property. A null p2 is marshalled as an empty VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030033)]
        void set_CellText([In] int lRow, [In] int lCol, [In, MarshalAs(UnmanagedType.Struct)] object p2);
        /// <summary>
        /// The getter and setter exchange the ECGTextAlignFlags enum, so several flags can be
        /// combined with a bitwise or, as the CellDetails defaults do.
        /// </summary>
        [DispId(0x68030032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ECGTextAlignFlags get_CellTextAlign([In] int lRow, [In] int lCol);
        [DispId(0x68030032), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellTextAlign([In] int lRow, [In] int lCol, [In] ECGTextAlignFlags p2);
        /// <summary>
        /// Indent, extra icon, item data, selection and icon each follow the same pattern: an int
        /// or bool property indexed by row and column, with the getter and setter on one DispId.
        /// </summary>
        [DispId(0x68030031), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_CellIndent([In] int lRow, [In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030031)]
        void set_CellIndent([In] int lRow, [In] int lCol, [In] int p2);
        [DispId(0x68030030), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_CellExtraIcon([In] int lRow, [In] int lCol);
        [DispId(0x68030030), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellExtraIcon([In] int lRow, [In] int lCol, [In] int p2);
        [DispId(0x6803002f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_CellItemData([In] int lRow, [In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803002f)]
        void set_CellItemData([In] int lRow, [In] int lCol, [In] int p2);
        /// <summary>
        /// In COM interop a bool parameter or return value is marshalled as VARIANT_BOOL by
        /// default, so true crosses as -1 and false as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803002e)]
        bool get_CellSelected([In] int lRow, [In] int lCol);
        [DispId(0x6803002e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellSelected([In] int lRow, [In] int lCol, [In] bool p2);
        [DispId(0x6803002d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_CellIcon([In] int lRow, [In] int lCol);
        [DispId(0x6803002d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellIcon([In] int lRow, [In] int lCol, [In] int p2);
        /// <summary>
        /// ComAliasName records that the uint is an OLE_COLOR. The low three bytes hold red, green
        /// and blue with red lowest, so 0x000000FF is pure red and 0x00FF0000 is pure blue. A high
        /// byte of 0x80 instead marks a system colour index.
        /// </summary>
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803002c)]
        uint get_CellBackColor([In] int lRow, [In] int lCol);
        [DispId(0x6803002c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellBackColor([In] int lRow, [In] int lCol, [In, ComAliasName("stdole.OLE_COLOR")] uint p2);
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(0x6803002b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_CellForeColor([In] int lRow, [In] int lCol);
        [DispId(0x6803002b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellForeColor([In] int lRow, [In] int lCol, [In, ComAliasName("stdole.OLE_COLOR")] uint p2);
        /// <summary>
        /// Unlike the get_/set_ pairs, this is a plain method with its own DispId, so it is called
        /// rather than assigned. The same holds for CellDefaultBackColor and CellDefaultFont.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030045)]
        void CellDefaultForeColor([In] int lRow, [In] int lCol);
        [DispId(0x60030046), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CellDefaultBackColor([In] int lRow, [In] int lCol);
        /// <summary>
        /// The StdFont comes back as an interface pointer wrapped in a runtime callable wrapper,
        /// and set_CellFont takes the same interface type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6803002a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        StdFont get_CellFont([In] int lRow, [In] int lCol);
        [DispId(0x6803002a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_CellFont([In] int lRow, [In] int lCol, [In, MarshalAs(UnmanagedType.Interface)] StdFont p2);
        [DispId(0x60030047), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CellDefaultFont([In] int lRow, [In] int lCol);
        /// <summary>
        /// Row-level properties take only the row number. The setter's extra argument, p1, is the
        /// new value.
        /// </summary>
        [DispId(0x68030027), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_RowIsGroup([In] int lRow);
        [DispId(0x68030027), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RowIsGroup([In] int lRow, [In] bool p1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030026)]
        int get_RowGroupStartColumn([In] int lRow);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030026)]
        void set_RowGroupStartColumn([In] int lRow, [In] int p1);
        /// <summary>
        /// The picture is passed by reference with In and Out, so C# callers must supply a
        /// variable, and the callee may write a different object back into it. In declaration order
        /// the setter comes before the getter, and that order fixes their vtable slots.
        /// </summary>
        [DispId(0x68030023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_BackgroundPicture([In, MarshalAs(UnmanagedType.Interface), Out] ref StdPicture p0);
        [DispId(0x68030023), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        StdPicture get_BackgroundPicture();
        [return: ComAliasName("stdole.OLE_COLOR")]
        [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint get_HighlightBackColor();
        /// <summary>
        /// Because the colour is passed by ref, a literal cannot be used; callers write, for
        /// example, uint c = 0x0000FF00; then call set_HighlightBackColor(ref c) to pass green.
        /// </summary>
        [DispId(0x68030020), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_HighlightBackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803001f)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_HighlightForeColor();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803001f)]
        void set_HighlightForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [DispId(0x60030048), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Draw();
        /// <summary>
        /// lRow and lCol are In/Out by reference: the caller's variables are sent to the control
        /// and receive the values it writes back for the given pixel position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003004d)]
        void CellFromPoint([In] int xPixels, [In] int yPixels, [In, Out] ref int lRow, [In, Out] ref int lCol);
        /// <summary>
        /// The four ref integers are written back by the control, so the caller declares them first
        /// and reads them after the call.
        /// </summary>
        [DispId(0x6003004e), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CellBoundary([In] int lRow, [In] int lCol, [In, Out] ref int lLeft, [In, Out] ref int lTop, [In, Out] ref int lWidth, [In, Out] ref int lHeight);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003004f)]
        void EnsureVisible([In] int lRow, [In] int lCol);
        [DispId(0x60030050), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ClearSelection();
        /// <summary>
        /// Every parameter is optional. The declared defaults are iIconIndex -1, lColumnWidth -1,
        /// bVisible true, bFixed false, bIncludeInSelect true, bRowTextColumn false and eSortType
        /// CCLSortString. An omitted object vKeyBefore is passed as Type.Missing, which reaches COM
        /// as a missing-parameter VARIANT. Named arguments keep calls readable, for example
        /// AddColumn(vKey: "a", sHeader: "A", lColumnWidth: 80). The method returns an int.
        /// </summary>
        [DispId(0x60030051), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int AddColumn([In, Optional, MarshalAs(UnmanagedType.BStr)] string vKey, [In, Optional, MarshalAs(UnmanagedType.BStr)] string sHeader, [In, Optional] ECGHdrTextAlignFlags eAlign, [In, Optional, DefaultParameterValue(-1)] int iIconIndex, [In, Optional, DefaultParameterValue(-1)] int lColumnWidth, [In, Optional, DefaultParameterValue(true)] bool bVisible, [In, Optional, DefaultParameterValue(false)] bool bFixed, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyBefore, [In, Optional, DefaultParameterValue(true)] bool bIncludeInSelect, [In, Optional, MarshalAs(UnmanagedType.BStr)] string sFmtString, [In, Optional, DefaultParameterValue(false)] bool bRowTextColumn, [In, Optional, DefaultParameterValue(cShellSortTypeConstants.CCLSortString)] cShellSortTypeConstants eSortType);
        /// <summary>
        /// The column is identified by a VARIANT key here and in most column members below, so any
        /// value the control accepts as a key can be boxed into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030053)]
        void RemoveColumn([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030054)]
        void SetHeaders();
        /// <summary>
        /// The result is a VARIANT rather than an int, so callers must convert the boxed value
        /// before using it as a number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x6803001b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        object get_ColumnIndex([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803001a)]
        int get_ColumnImage([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803001a)]
        void set_ColumnImage([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int p1);
        [DispId(0x68030019), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_ColumnImageOnRight([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030019)]
        void set_ColumnImageOnRight([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] bool p1);
        [DispId(0x68030018), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        ECGHdrTextAlignFlags get_ColumnAlign([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030018)]
        void set_ColumnAlign([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] ECGHdrTextAlignFlags p1);
        /// <summary>
        /// ColumnKey and ColumnTag take an integer column number, unlike the VARIANT-keyed column
        /// members around them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x68030017), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_ColumnKey([In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030017)]
        void set_ColumnKey([In] int lCol, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x68030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_ColumnTag([In] int lCol);
        [DispId(0x68030016), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ColumnTag([In] int lCol, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        /// <summary>
        /// Only lRow and lCol are required. Declared defaults are word-ellipsis plus single-line
        /// alignment, lIconIndex -1, lIndent 0, lExtraIconIndex -1 and lItemData 0. On a ComImport
        /// interface C# lets the ref oFont argument be omitted and passes a temporary in its place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030059)]
        void CellDetails([In] int lRow, [In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object sText, [In, Optional, DefaultParameterValue(ECGTextAlignFlags.DT_WORD_ELLIPSIS | ECGTextAlignFlags.DT_SINGLELINE)] ECGTextAlignFlags eTextAlign, [In, Optional, DefaultParameterValue(-1)] int lIconIndex, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint oBackColor, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint oForeColor, [In, Optional, Out, MarshalAs(UnmanagedType.Interface), IDispatchConstant] ref StdFont oFont, [In, Optional, DefaultParameterValue(0)] int lIndent, [In, Optional, DefaultParameterValue(-1)] int lExtraIconIndex, [In, Optional, DefaultParameterValue(0)] int lItemData);
        /// <summary>
        /// CellDetails2 to CellDetails5 are shorter overloads under separate names and DispIds;
        /// each takes a leading subset of the CellDetails parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005a)]
        void CellDetails2([In] int lRow, [In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object sText);
        [DispId(0x6003005b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CellDetails3([In] int lRow, [In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object sText, [In, Optional, DefaultParameterValue(ECGTextAlignFlags.DT_WORD_ELLIPSIS | ECGTextAlignFlags.DT_SINGLELINE)] ECGTextAlignFlags eTextAlign);
        /// <summary>
        /// Here the fore colour and font are In/Out by reference, so values the control writes back
        /// land in the caller's variables; both may be omitted as in CellDetails.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003005c)]
        void CellDetails4([In] int lRow, [In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object sText, [In, Optional] ECGTextAlignFlags eTextAlign, [In, Out, Optional, ComAliasName("stdole.OLE_COLOR")] ref uint oForeColor, [In, Out, Optional, MarshalAs(UnmanagedType.Interface)] ref StdFont oFont);
        [DispId(0x6003005d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CellDetails5([In] int lRow, [In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object sText, [In, Optional] ECGTextAlignFlags eTextAlign, [In, Out, Optional, ComAliasName("stdole.OLE_COLOR")] ref uint oForeColor);
        /// <summary>
        /// The cell comes back as a cGridCell interface. set_Cell takes it by reference with In and
        /// Out, so a variable is required.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x6803000f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        cGridCell get_Cell([In] int lRow, [In] int lCol);
        [DispId(0x6803000f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_Cell([In] int lRow, [In] int lCol, [In, Out, MarshalAs(UnmanagedType.Interface)] ref cGridCell p2);
        [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_RowHeight([In] int lRow);
        [DispId(0x6803000d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RowHeight([In] int lRow, [In] int p1);
        /// <summary>
        /// Order, sort type, sort order, width, header, format string and visibility are each a
        /// VARIANT-keyed column property, with the getter and setter on one DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000c)]
        int get_ColumnOrder([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(0x6803000c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ColumnOrder([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int p1);
        [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        cShellSortTypeConstants get_ColumnSortType([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(0x6803000b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ColumnSortType([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] cShellSortTypeConstants p1);
        /// <summary>
        /// The enum name cShellSortOrderCOnstants must be written with this exact spelling and
        /// casing, because that is how it is declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000a)]
        cShellSortOrderCOnstants get_ColumnSortOrder([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6803000a)]
        void set_ColumnSortOrder([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] cShellSortOrderCOnstants p1);
        [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int get_ColumnWidth([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(0x68030008), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ColumnWidth([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int p1);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_ColumnHeader([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(0x68030007), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_ColumnHeader([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x68030006), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string get_ColumnFormatString([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030006)]
        void set_ColumnFormatString([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.BStr)] string p1);
        [DispId(0x68030005), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_ColumnVisible([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68030005)]
        void set_ColumnVisible([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] bool p1);
        /// <summary>
        /// All parameters are optional, with defaults lRowBefore -1, bVisible true, lHeight -1,
        /// bGroupRow false and lGroupColStartIndex 0. The method returns nothing, unlike AddColumn,
        /// which returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030060)]
        void AddRow([In, Optional, DefaultParameterValue(-1)] int lRowBefore, [In, Optional, MarshalAs(UnmanagedType.BStr)] string sKey, [In, Optional, DefaultParameterValue(true)] bool bVisible, [In, Optional, DefaultParameterValue(-1)] int lHeight, [In, Optional, DefaultParameterValue(false)] bool bGroupRow, [In, Optional, DefaultParameterValue(0)] int lGroupColStartIndex);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030062)]
        void RemoveRow([In] int lRow);
        [DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool get_RowVisible([In] int lRow);
        [DispId(0x68030002), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_RowVisible([In] int lRow, [In] bool p1);
        /// <summary>
        /// Omitting bRemoveCols passes false.
        /// </summary>
        [DispId(0x60030063), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Clear([In, Optional, DefaultParameterValue(false)] bool bRemoveCols);
        /// <summary>
        /// Only the search string is required; bLoop and bVisibleRowsOnly both default to true. The
        /// method returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030067)]
        int FindSearchMatchRow([In, MarshalAs(UnmanagedType.BStr)] string sSearchString, [In, Optional, DefaultParameterValue(true)] bool bLoop, [In, Optional, DefaultParameterValue(true)] bool bVisibleRowsOnly);
        [DispId(0x60030068), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CancelEdit();
        /// <summary>
        /// AutoWidthColumn takes the VARIANT column key, while AutoHeightRow takes an integer row,
        /// and its minimum height defaults to -1 when omitted.
        /// </summary>
        [DispId(0x6003006d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AutoWidthColumn([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003006e)]
        void AutoHeightRow([In] int lRow, [In, Optional, DefaultParameterValue(-1)] int lMinimumHeight);
        /// <summary>
        /// The publication date crosses as a BSTR string, not a DateTime, so the caller formats it
        /// before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003008c)]
        void PB_SetArticlePubColumn([In] int iRow, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string sPubDate, [In] bool bModified, [In] bool bDeleted);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003008d)]
        void PB_SetArticleSigColumn([In] int iRow, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string sVal);
        /// <summary>
        /// The font is described by a name string and a bold flag rather than a StdFont object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6003008e)]
        void PB_SetArticleHdrColumn([In] int iRow, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string sVal, [In, MarshalAs(UnmanagedType.BStr)] string FontName, [In] bool Bold);
        /// <summary>
        /// ForeColor is a signed int here, not the uint OLE_COLOR used elsewhere. A colour value
        /// above int.MaxValue, such as one with the 0x80 high byte, needs an unchecked cast, for
        /// example unchecked((int)0x80000000).
        /// </summary>
        [DispId(0x6003008f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PB_SetArticleBdyColumn([In] int iRow, [In] int Column, [In, MarshalAs(UnmanagedType.BStr)] string sVal, [In] bool ShowField, [In, MarshalAs(UnmanagedType.BStr)] string FontName, [In] bool Bold, [In] bool Italic, [In] int ForeColor);
        /// <summary>
        /// SetupType is a 16-bit short, BlogId may be omitted, and the result is a VARIANT that the
        /// caller must unbox.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030090)]
        object PB_Setup([In] short SetupType, [In, MarshalAs(UnmanagedType.BStr)] string AppRegistryTitle, [In, Optional, MarshalAs(UnmanagedType.BStr)] string BlogId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030091)]
        void PB_ReSort();
        /// <summary>
        /// The pointer value is a 16-bit short, as in PB_Setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030092)]
        void PB_SetMousePointer([In] short MousePointer);
        /// <summary>
        /// The color argument is optional, so a call may give only the row id; PB_UnHoverRow takes
        /// just the row id.
        /// </summary>
        [DispId(0x60030093), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PB_HoverRow([In] int RowId, [In, Optional] int color);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030094)]
        void PB_UnHoverRow([In] int RowId);
        /// <summary>
        /// The sort order is passed as a VARIANT object, and the parameter name says it holds a
        /// cShellSortOrderCOnstants value. Omitting it sends Type.Missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030095)]
        void PB_ColumnClick([In] int lCol, [In, Optional, MarshalAs(UnmanagedType.Struct)] object SortOrder_As_cShellSortOrderCOnstants);
        /// <summary>
        /// One method picks the cell image by string key and the other by integer index.
        /// </summary>
        [DispId(0x60030096), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PB_SetCellImageByKey([In] int lRow, [In] int lCol, [In, MarshalAs(UnmanagedType.BStr)] string key);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030097)]
        void PB_SetCellImageByIndex([In] int lRow, [In] int lCol, [In] int index);
        /// <summary>
        /// This column method takes a BSTR string key, not the VARIANT key the other column members
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030098)]
        void PB_SetColumnImageByIndex([In, MarshalAs(UnmanagedType.BStr)] string sKey, [In] int index);
        /// <summary>
        /// The properties the control wrapper reads and writes, with the wrapper's DispIds; colours
        /// are OLE_COLOR values. PB_AddImageByFile follows the other PB_ methods in number.
        /// </summary>
        [DispId(0x40030049)]
        bool PB_Resetting { get; set; }
        /// <summary>
        /// These are ordinary properties, so each get and set accessor takes its own vtable slot in
        /// declaration order, after all the methods above. Moving a property changes the slots just
        /// as moving a method would.
        /// </summary>
        [DispId(0x68030043)]
        bool HighlightSelectedIcons { get; set; }
        [DispId(0x68030042)]
        bool DrawFocusRectangle { get; set; }
        [DispId(0x68030041)]
        bool Enabled { get; set; }
        [DispId(0x68030040)]
        bool DisableIcons { get; set; }
        [DispId(0x6803003f)]
        bool Editable { get; set; }
        /// <summary>
        /// SortObject is get-only and returns a cShellSortTGridCells object.
        /// </summary>
        [DispId(0x6803003e)]
        cShellSortTGridCells SortObject { get; }
        [DispId(0x6803003a)]
        int RowTextStartColumn { get; set; }
        [DispId(0x68030039)]
        int DefaultRowHeight { get; set; }
        /// <summary>
        /// Redraw, like most settings here, is read-write; no ordering between setting properties
        /// can be inferred from the interface.
        /// </summary>
        [DispId(0x68030038)]
        bool Redraw { get; set; }
        /// <summary>
        /// SelectedRow and SelectedCol are separate int properties, so a selection change through
        /// them takes two assignments.
        /// </summary>
        [DispId(0x68030037)]
        int SelectedRow { get; set; }
        [DispId(0x68030036)]
        int SelectedCol { get; set; }
        [DispId(0x68030035)]
        ECGScrollBarStyles ScrollBarStyle { get; set; }
        [DispId(0x68030029)]
        bool MultiSelect { get; set; }
        [DispId(0x68030028)]
        bool RowMode { get; set; }
        [DispId(0x68030025)]
        bool GridLines { get; set; }
        /// <summary>
        /// The picture's height and width are plain int properties, while the picture itself is set
        /// and read through the set_BackgroundPicture and get_BackgroundPicture methods above.
        /// </summary>
        [DispId(0x68030022)]
        int BackgroundPictureHeight { get; set; }
        [DispId(0x68030021)]
        int BackgroundPictureWidth { get; set; }
        /// <summary>
        /// The negative DispIds on BackColor, ForeColor, Font and BorderStyle fall in the range OLE
        /// Automation reserves for standard properties.
        /// </summary>
        [DispId(-501), ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { get; set; }
        [DispId(-513), ComAliasName("stdole.OLE_COLOR")]
        uint ForeColor { get; set; }
        [DispId(0x6803001e), ComAliasName("stdole.OLE_COLOR")]
        uint GridLineColor { get; set; }
        /// <summary>
        /// Font has no MarshalAs attribute, so the StdFont interface uses default interface
        /// marshalling.
        /// </summary>
        [DispId(-512)]
        StdFont Font { get; set; }
        [DispId(0x6803001d)]
        bool Virtual { get; set; }
        /// <summary>
        /// hwnd is get-only and typed as a 32-bit int.
        /// </summary>
        [DispId(0x6803001c)]
        int hwnd { get; }
        [DispId(0x68030015)]
        bool Header { get; set; }
        [DispId(0x68030014)]
        bool HeaderFlat { get; set; }
        [DispId(0x68030013)]
        int HeaderHeight { get; set; }
        [DispId(0x68030012)]
        bool HeaderDragReOrderColumns { get; set; }
        [DispId(0x68030011)]
        bool HeaderButtons { get; set; }
        [DispId(0x68030010)]
        bool HeaderHotTrack { get; set; }
        /// <summary>
        /// NewCellFormatObject is get-only and returns a cGridCell, the same type as get_Cell.
        /// </summary>
        [DispId(0x6803000e)]
        cGridCell NewCellFormatObject { get; }
        [DispId(0x68030009)]
        int KeySearchColumn { get; set; }
        /// <summary>
        /// Columns is get-only, while Rows can also be set.
        /// </summary>
        [DispId(0x68030004)]
        int Columns { get; }
        [DispId(0x68030003)]
        int Rows { get; set; }
        [DispId(-504)]
        ECGBorderStyle BorderStyle { get; set; }
        [DispId(0x68030001)]
        bool PB_HandleSorting { get; set; }
        /// <summary>
        /// PB_SharedImageList is typed only as object, so callers must cast it to whatever type the
        /// control actually returns.
        /// </summary>
        [DispId(0x68030000)]
        object PB_SharedImageList { get; }
        /// <summary>
        /// The image type comes from the RentaTec namespace, so it is written fully qualified. The
        /// key is a BSTR string, and the method returns an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60030099)]
        int PB_AddImageByFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [In] RentaTec.ImageTypes iType, [In, MarshalAs(UnmanagedType.BStr)] string vKey);
    }
}
