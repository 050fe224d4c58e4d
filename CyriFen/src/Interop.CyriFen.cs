/*
 * Declares the managed view of a COM type library for a grid control and its helper objects, so
 * .NET code can create and call them and receive the grid's events. The dual interfaces
 * (_StringProperty, _StringPropertyCollection, _cGridCell, _cShellSortTGridCells) are called
 * through vtable slots in declaration order. Each property is split into get_ and set_ methods
 * that share one DispId. The dispinterface __PBGrid lists the callbacks the grid raises, each
 * mirrored by a delegate, and __PBGrid_Event exposes them as .NET events. The interfaces marked
 * CoClass let `new` on the interface name create the matching COM class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyriFen
{
	/// <summary>
	/// One name/value/type entry held as three strings; as a dual interface its vtable follows
	/// member order, so members must not be reordered, and its GUID is reused by StringProperty
	/// below.
	/// </summary>
	[ComImport, Guid("01B7CB7C-76EF-4B55-8858-4D388EC9A38E")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _StringProperty
	{
		/// <summary>
		/// The getter and setter of one COM property share a DispId, which is why Name appears
		/// twice with the same number.
		/// </summary>
		[DispId(1745027074)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Name();
		/// <summary>
		/// The value goes in as a BSTR by ref with In and Out, so whatever the object leaves in the
		/// parameter is copied back to the caller's variable.
		/// </summary>
		[DispId(1745027074)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Name([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
		
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Value();
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Value([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
		
		/// <summary>
		/// ValueType is a plain string beside Value; nothing in these declarations links or checks
		/// the two.
		/// </summary>
		[DispId(1745027072)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_ValueType();
		[DispId(1745027072)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_ValueType([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
	}

	/// <summary>
	/// Collection of string properties whose Add, Remove, Count and indexed Value all take their
	/// keys and results as VARIANTs.
	/// </summary>
	[ComImport, Guid("56BD9712-9A54-41D9-B985-B8CE37BABD32")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _StringPropertyCollection
	{
		/// <summary>
		/// The first argument is either a whole StringProperty or a name, as its name says, and
		/// travels as a VARIANT (UnmanagedType.Struct); the two later parameters are Optional, so a
		/// caller may add by object alone.
		/// </summary>
		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In][Out][MarshalAs(UnmanagedType.Struct)] ref object StringPropertyObject_Or_PropName, [In][Out][MarshalAs(UnmanagedType.Struct), Optional] ref object PropValue_If_Not_StringPropertyObject, [In][Out][MarshalAs(UnmanagedType.BStr), Optional] ref string PropValueType);
		
		/// <summary>
		/// index is a VARIANT, so a number or a name can be passed; which kinds are accepted is
		/// decided by the COM object.
		/// </summary>
		[DispId(1610809349)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove([In][Out][MarshalAs(UnmanagedType.Struct)] ref object index);
		
		/// <summary>
		/// Count is a method returning a VARIANT, not an int property, so callers convert it, e.g.
		/// Convert.ToInt32(items.Count()).
		/// </summary>
		[DispId(1610809350)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object Count();
		
		/// <summary>
		/// Indexed property: get_Value and set_Value share a DispId and both take the index first,
		/// with set_Value's second argument as the new text.
		/// </summary>
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Value([In][Out][MarshalAs(UnmanagedType.Struct)] ref object index);
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Value([In][Out][MarshalAs(UnmanagedType.Struct)] ref object index, [In][Out][MarshalAs(UnmanagedType.BStr)] ref string p1);
		
		/// <summary>
		/// When CaseSensitive is omitted, the interop layer passes its DefaultParameterValue of
		/// true.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809351)]
		bool ItemExists([In][Out][MarshalAs(UnmanagedType.Struct)] ref object Id, [In][Out][Optional, DefaultParameterValue(true)] ref bool CaseSensitive);
	}

	/// <summary>
	/// A pure dispinterface: the grid invokes these through IDispatch by DispId, so the numbers 1
	/// to 19 must match the event source, while member order does not affect dispatch.
	/// </summary>
	[ComImport, Guid("F6C2E617-6593-495F-A66A-18AD116A846B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface __PBGrid
	{
		/// <summary>
		/// PreserveSig keeps each callback exactly as declared instead of mapping a failing HRESULT
		/// to an exception.
		/// </summary>
		[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ColumnClick([In] int lCol);
		
		/// <summary>
		/// bCancel is in/out, so a value the handler assigns is passed back to the grid; the other
		/// ref parameters in this interface work the same way.
		/// </summary>
		[DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ColumnWidthStartChange([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);
		
		[DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ColumnWidthChanging([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);
		
		[DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ColumnWidthChanged([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);
		
		[DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void HeaderRightClick([In] float x, [In] float y);
		
		[DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void SelectionChange([In] int lRow, [In] int lCol);
		
		/// <summary>
		/// iKeyAscii arrives by value, so unlike KeyPress the handler cannot change the key here.
		/// </summary>
		[DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RequestEdit([In] int lRow, [In] int lCol, [In] short iKeyAscii, [In][Out] ref bool bCancel);
		
		[DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void CancelEdit();
		
		/// <summary>
		/// KeyCode, Shift and bDoDefault are all in/out, so a handler may rewrite the key or the
		/// flag before the grid continues.
		/// </summary>
		[DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyDown([In][Out] ref short KeyCode, [In][Out] ref short Shift, [In][Out] ref bool bDoDefault);
		
		[DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyPress([In][Out] ref short KeyAscii);
		
		[DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void KeyUp([In][Out] ref short KeyCode, [In][Out] ref short Shift);
		
		/// <summary>
		/// MouseDown and AfterMouseDown take the same parameters, with coordinates as floats and
		/// bDoDefault passed back.
		/// </summary>
		[DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseDown([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref bool bDoDefault);
		
		[DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void AfterMouseDown([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref bool bDoDefault);
		
		[DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseMove([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);
		
		[DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void MouseUp([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);
		
		[DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void DblClick([In] int lRow, [In] int lCol);
		
		/// <summary>
		/// bNoMoreRows is the only in/out argument here; the key arrives as a BSTR and the rest are
		/// read-only inputs.
		/// </summary>
		[DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RequestRow([In] int lRow, [In][MarshalAs(UnmanagedType.BStr)] string sKey, [In] bool bVisible, [In] int lHeight, [In] bool bGroupRow, [In][Out] ref bool bNoMoreRows);
		
		/// <summary>
		/// Only the row index is passed; any data goes back to the grid some other way.
		/// </summary>
		[DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void RequestRowData([In] int lRow);
		
		[DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ColumnOrderChanged();
	}

	/// <summary>
	/// Each delegate mirrors one __PBGrid method parameter for parameter, including ref and
	/// marshalling, and ComVisible(false) keeps it out of what COM sees.
	/// </summary>
	[ComVisible(false)]
	public delegate void __PBGrid_AfterMouseDownEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref bool bDoDefault);

	[ComVisible(false)]
	public delegate void __PBGrid_CancelEditEventHandler();

	[ComVisible(false)]
	public delegate void __PBGrid_ColumnClickEventHandler([In] int lCol);

	[ComVisible(false)]
	public delegate void __PBGrid_ColumnOrderChangedEventHandler();

	[ComVisible(false)]
	public delegate void __PBGrid_ColumnWidthChangedEventHandler([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);

	[ComVisible(false)]
	public delegate void __PBGrid_ColumnWidthChangingEventHandler([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);

	[ComVisible(false)]
	public delegate void __PBGrid_ColumnWidthStartChangeEventHandler([In] int lCol, [In] int lWidth, [In][Out] ref bool bCancel);

	[ComVisible(false)]
	public delegate void __PBGrid_DblClickEventHandler([In] int lRow, [In] int lCol);

	[ComVisible(false)]
	public delegate void __PBGrid_HeaderRightClickEventHandler([In] float x, [In] float y);

	[ComVisible(false)]
	public delegate void __PBGrid_KeyDownEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift, [In][Out] ref bool bDoDefault);

	[ComVisible(false)]
	public delegate void __PBGrid_KeyPressEventHandler([In][Out] ref short KeyAscii);

	[ComVisible(false)]
	public delegate void __PBGrid_KeyUpEventHandler([In][Out] ref short KeyCode, [In][Out] ref short Shift);

	[ComVisible(false)]
	public delegate void __PBGrid_MouseDownEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y, [In][Out] ref bool bDoDefault);

	[ComVisible(false)]
	public delegate void __PBGrid_MouseMoveEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);

	[ComVisible(false)]
	public delegate void __PBGrid_MouseUpEventHandler([In][Out] ref short Button, [In][Out] ref short Shift, [In][Out] ref float x, [In][Out] ref float y);

	[ComVisible(false)]
	public delegate void __PBGrid_RequestEditEventHandler([In] int lRow, [In] int lCol, [In] short iKeyAscii, [In][Out] ref bool bCancel);

	[ComVisible(false)]
	public delegate void __PBGrid_RequestRowDataEventHandler([In] int lRow);

	/// <summary>
	/// sKey keeps the BSTR marshalling of the matching __PBGrid method.
	/// </summary>
	[ComVisible(false)]
	public delegate void __PBGrid_RequestRowEventHandler([In] int lRow, [In][MarshalAs(UnmanagedType.BStr)] string sKey, [In] bool bVisible, [In] int lHeight, [In] bool bGroupRow, [In][Out] ref bool bNoMoreRows);

	[ComVisible(false)]
	public delegate void __PBGrid_SelectionChangeEventHandler([In] int lRow, [In] int lCol);

	/// <summary>
	/// Cell formatting interface whose Font is a stdole.StdFont object reference.
	/// </summary>
	[ComImport, Guid("BFD0F130-37CF-4C84-AC37-CE3B605C18A2")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _cGridCell
	{
		[DispId(1745027078)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.StdFont get_Font();
		[DispId(1745027078)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Font([In][Out][MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont p0);
		
		/// <summary>
		/// DefaultBackColor and DefaultForeColor are methods with no arguments or result, not
		/// properties.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809354)]
		void DefaultBackColor();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1610809355)]
		void DefaultForeColor();
	}

	/// <summary>
	/// Sort settings addressed by a short iSortIndex, with order and type held as typed enums.
	/// </summary>
	[ComImport, Guid("CCBD49E7-9E17-40B4-8C17-0E97E16E768B")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _cShellSortTGridCells
	{
		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Clear();
		
		/// <summary>
		/// Here the setter comes before the getter; since vtable slots follow declaration order,
		/// this order must be kept.
		/// </summary>
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_SortOrder([In] short iSortIndex, [In] cShellSortOrderCOnstants p1);
		[DispId(1745027073)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		cShellSortOrderCOnstants get_SortOrder([In] short iSortIndex);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1745027072)]
		cShellSortTypeConstants get_SortType([In] short iSortIndex);
		[DispId(1745027072)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_SortType([In] short iSortIndex, [In] cShellSortTypeConstants p1);
	}

	/// <summary>
	/// ComImport class with ClassInterfaceType.None: `new` creates the COM object registered under
	/// this GUID, and the extern members have no managed bodies, so every call goes to that object.
	/// </summary>
	[Guid("A02CA525-88FB-405F-8AC9-7E6E09B55281")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class cGridCellClass : _cGridCell, cGridCell
	{
		/// <summary>
		/// Each DispId here must equal the one on _cGridCell for the same member.
		/// </summary>
		[DispId(1745027078)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.StdFont get_Font();

		[DispId(1745027078)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Font([In][Out][MarshalAs(UnmanagedType.Interface)] ref stdole.StdFont p0);

		[DispId(1610809354), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DefaultBackColor();

		[DispId(1610809355), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DefaultForeColor();
	}

	/// <summary>
	/// Values cross to COM as integers, so each number must stay as the library defines it.
	/// </summary>
	[Guid("88585CD4-9D42-4DCD-8FCB-967D2AACBF3D")]
	public enum cShellSortOrderCOnstants
	{
		/// <summary>
		/// 0 is the no-sort state, which is also default(cShellSortOrderCOnstants).
		/// </summary>
		CCLOrderNone = 0,
		CCLOrderAscending = 1,
		CCLOrderDescending = 2
	}

	/// <summary>
	/// The grid's managed event interface: one event per __PBGrid method, served by
	/// __PBGrid_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(__PBGrid), typeof(__PBGrid_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface __PBGrid_Event
	{
		/// <summary>
		/// Each event is named after its __PBGrid method; subscribing with += is what makes the
		/// runtime connect a sink to the grid.
		/// </summary>
		event __PBGrid_ColumnClickEventHandler ColumnClick;
		event __PBGrid_ColumnWidthStartChangeEventHandler ColumnWidthStartChange;
		event __PBGrid_ColumnWidthChangingEventHandler ColumnWidthChanging;
		event __PBGrid_ColumnWidthChangedEventHandler ColumnWidthChanged;
		event __PBGrid_HeaderRightClickEventHandler HeaderRightClick;
		event __PBGrid_SelectionChangeEventHandler SelectionChange;
		event __PBGrid_RequestEditEventHandler RequestEdit;
		event __PBGrid_CancelEditEventHandler CancelEdit;
		event __PBGrid_KeyDownEventHandler KeyDown;
		event __PBGrid_KeyPressEventHandler KeyPress;
		event __PBGrid_KeyUpEventHandler KeyUp;
		event __PBGrid_MouseDownEventHandler MouseDown;
		event __PBGrid_AfterMouseDownEventHandler AfterMouseDown;
		event __PBGrid_MouseMoveEventHandler MouseMove;
		event __PBGrid_MouseUpEventHandler MouseUp;
		event __PBGrid_DblClickEventHandler DblClick;
		event __PBGrid_RequestRowEventHandler RequestRow;
		event __PBGrid_RequestRowDataEventHandler RequestRowData;
		event __PBGrid_ColumnOrderChangedEventHandler ColumnOrderChanged;
	}

	/// <summary>
	/// The coclasses as callers name them: each one's default interface, and the grid's events for
	/// PBGrid.
	/// </summary>
	[ComImport, Guid("48DCE54C-56D6-4284-B75B-71260BCC7E17"), CoClass(typeof(PBGridClass))]
	public interface PBGrid : _PBGrid, __PBGrid_Event
	{
	}

	/// <summary>
	/// Shares _cGridCell's GUID; CoClass makes `new cGridCell()` create a cGridCellClass.
	/// </summary>
	[ComImport, Guid("BFD0F130-37CF-4C84-AC37-CE3B605C18A2"), CoClass(typeof(cGridCellClass))]
	public interface cGridCell : _cGridCell
	{
	}

	/// <summary>
	/// Same pattern: `new cShellSortTGridCells()` creates the class named in CoClass, under
	/// _cShellSortTGridCells's GUID.
	/// </summary>
	[ComImport, Guid("CCBD49E7-9E17-40B4-8C17-0E97E16E768B"), CoClass(typeof(cShellSortTGridCellsClass))]
	public interface cShellSortTGridCells : _cShellSortTGridCells
	{
	}

	/// <summary>
	/// `new StringProperty()` creates the class named in CoClass, under _StringProperty's GUID.
	/// </summary>
	[ComImport, Guid("01B7CB7C-76EF-4B55-8858-4D388EC9A38E"), CoClass(typeof(StringPropertyClass))]
	public interface StringProperty : _StringProperty
	{
	}

	/// <summary>
	/// `new StringPropertyCollection()` creates the class named in CoClass, under
	/// _StringPropertyCollection's GUID.
	/// </summary>
	[ComImport, Guid("56BD9712-9A54-41D9-B985-B8CE37BABD32"), CoClass(typeof(StringPropertyCollectionClass))]
	public interface StringPropertyCollection : _StringPropertyCollection
	{
	}
}
