/*
 * Declares the managed COM interop surface for an image collection control. The members add images
 * from a file, a resource, a handle or a picture box, and they also draw, swap, remove, save and
 * load images. A caller using WelreNia gets WelreNiaClass through the CoClass attribute. Each
 * extern member of WelreNiaClass is routed by its DispId to the wrapped COM object. The event
 * plumbing ties the empty source interface __WelreNia to __WelreNia_Event through
 * __WelreNia_EventProvider, which keeps the COM object as a connection point container. Init on
 * the provider depends on the container its constructor stored.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;

namespace RentaTec
{
	/// <summary>
	/// ClassInterfaceType.None generates no class interface, so COM sees only the __WelreNia
	/// interface this helper implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class __WelreNia_SinkHelper  : __WelreNia
	{

		/// <summary>
		/// Holds the connection cookie for this sink; the constructor sets it to 0, meaning no
		/// cookie has been recorded yet.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Being internal, only code in this assembly can create sink helpers.
		/// </summary>
		internal __WelreNia_SinkHelper()
		{

			m_dwCookie = 0;
		}
	}

	/// <summary>
	/// The ComEventInterface attribute on __WelreNia_Event pairs it with this provider, whose
	/// constructor receives the COM object.
	/// </summary>
	internal sealed class __WelreNia_EventProvider  : __WelreNia_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor, and Init calls through it, so the constructor must come
		/// first.
		/// </summary>
		UCOMIConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Created by Init, so it stays null until Init has run.
		/// </summary>
		ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null until Init has found the connection point.
		/// </summary>
		UCOMIConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point for one IID and then starts an empty sink list, in that
		/// order.
		/// </summary>
		private void Init()
		{
			UCOMIConnectionPoint pCP = null;
			// A local variable is needed because FindConnectionPoint takes the IID by ref.
			Guid tmp__0;
			// FindConnectionPoint returns a connection point only for an IID that the object
			// sources, so these bytes must name that interface.
			tmp__0 = new Guid(new byte[] {0xf9, 0x2f, 0x94, 0x2f, 0x2c, 0xac, 0x7b, 0x4f, 0x88, 0xb, 0xcd, 0xe6, 0x79, 0x27, 0xb3, 0xa6});
			// This interface maps a failing HRESULT to an exception, so if the IID is not sourced,
			// neither m_ConnectionPoint nor the list gets set.
			m_ConnectionPointContainer.FindConnectionPoint(ref tmp__0, out pCP);
			m_ConnectionPoint = (UCOMIConnectionPoint)pCP;
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// The cast throws InvalidCastException when the object does not implement
		/// IConnectionPointContainer, so that case fails here rather than later in Init.
		/// </summary>
		public __WelreNia_EventProvider(object RCWThis)
		{
			m_ConnectionPointContainer = (UCOMIConnectionPointContainer)RCWThis;
		}

		/// <summary>
		/// Only suppresses finalization of this provider; its fields are left as they are.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// The values equal the Win32 IMAGE_BITMAP, IMAGE_ICON and IMAGE_CURSOR constants, and the
	/// iType parameter of the Add methods takes them.
	/// </summary>
	[Guid("307E238B-4CE3-49E0-BEA1-DDB9686C1980")]
	public enum ImageTypes
	{
		IMAGE_BITMAP = 0,
		IMAGE_ICON = 1,
		IMAGE_CURSOR = 2
	}

	/// <summary>
	/// Calls through this interface go through IDispatch::Invoke by DispId, so the ids rather than
	/// the declaration order select what runs. Methods use 0x6003000B to 0x60030018, and properties
	/// use 0x68030000 to 0x6803000A.
	/// </summary>
	[ComImport, Guid("FD329516-408B-4A0C-B4F3-4349EADB75E4"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _WelreNia
	{
		/// <summary>
		/// When omitted, eSwap defaults to eilSwap, which is 1; eilCopy is 0.
		/// </summary>
		[DispId(1610809355)]
		void SwapOrCopyImage([In, MarshalAs(UnmanagedType.Struct)] object vKeySrc, [In, MarshalAs(UnmanagedType.Struct)] object vKeyDst, [In] eilSwapTypes eSwap = eilSwapTypes.eilSwap);
		[DispId(1610809356)]
		bool Create();
		[DispId(1610809357)]
		void Destroy();
		/// <summary>
		/// The three flags are VARIANTs that default to a boxed false. oCutDitherColour defaults to
		/// 2147483653, which is 0x80000005: an OLE_COLOR with the high bit set, so it is read as
		/// system colour index 5.
		/// </summary>
		[DispId(1610809358)]
		void DrawImage([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int hdc, [In] short xPixels, [In] short yPixels, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bSelected, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bCut, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bDisabled, [In, ComAliasName("stdole.OLE_COLOR")] uint oCutDitherColour = 2147483653, [In] int hExternalIml = 0);
		[DispId(1610809359)]
		void RemoveImage([In, MarshalAs(UnmanagedType.Struct)] object vKey);
		/// <summary>
		/// The getter and setter share DispId 1745027076, so they form one indexed property, told
		/// apart by the property-get or property-put invoke flag.
		/// </summary>
		[SpecialName, DispId(1745027076)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object get_ItemKey([In] int iIndex);
		[SpecialName, DispId(1745027076)]
		void set_ItemKey([In] int iIndex, [In, MarshalAs(UnmanagedType.Struct)] object p1);
		/// <summary>
		/// Takes its key as a BSTR string, while the other keyed members take a VARIANT.
		/// </summary>
		[SpecialName, DispId(1745027075)]
		bool get_KeyExists([In, MarshalAs(UnmanagedType.BStr)] string sKey);
		[SpecialName, DispId(1745027074)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.IPicture get_ItemPicture([In, MarshalAs(UnmanagedType.Struct)] object vKey);
		[SpecialName, DispId(1745027073)]
		int get_ItemCopyOfIcon([In, MarshalAs(UnmanagedType.Struct)] object vKey);
		[DispId(1610809360)]
		void Clear();
		/// <summary>
		/// An omitted optional object argument is passed as Type.Missing, and an omitted lBackColor
		/// is passed as 0 because it declares no default value.
		/// </summary>
		[DispId(1610809361)]
		int AddFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, DefaultParameterValue(false)] bool bMapSysColors, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);
		[DispId(1610809362)]
		int AddFromResourceID([In] int lID, [In] int hInst, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, DefaultParameterValue(false)] bool bMapSysColors, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);
		/// <summary>
		/// Returns bool, while the other three Add methods return int.
		/// </summary>
		[DispId(1610809363)]
		bool AddFromHandle([In] int hImage, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);
		/// <summary>
		/// pic is passed by ref as an IDispatch in both directions, so callers must pass a
		/// variable. lBackColor defaults to 4294967295, which is 0xFFFFFFFF.
		/// </summary>
		[DispId(1610809364)]
		int AddFromPictureBox([In] int hdc, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pic, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int LeftPixels = 0, [In] int TopPixels = 0, [In, ComAliasName("stdole.OLE_COLOR")] uint lBackColor = 4294967295);
		/// <summary>
		/// oBackColor defaults to 2147483663, which is 0x8000000F: an OLE_COLOR system colour with
		/// index 15.
		/// </summary>
		[SpecialName, DispId(1745027072)]
		[return: MarshalAs(UnmanagedType.Interface)]
		stdole.IPicture get_ImagePictureStrip([In, Optional, MarshalAs(UnmanagedType.Struct)] object vStartKey, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vEndKey, [In, ComAliasName("stdole.OLE_COLOR")] uint oBackColor = 2147483663);
		[DispId(1610809367)]
		bool SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);
		[DispId(1610809368)]
		bool LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);
		/// <summary>
		/// The properties and the item index the control wrapper reads; the DispIds are the
		/// wrapper's, and get_ItemIndex takes the one id left free between the indexed properties.
		/// </summary>
		[DispId(1745027082)]
		eilColourDepth SystemColourDepth { get; }
		[DispId(1745027081)]
		int IconSizeX { get; set; }
		[DispId(1745027080)]
		int IconSizeY { get; set; }
		[DispId(1745027079)]
		eilColourDepth ColourDepth { get; set; }
		/// <summary>
		/// Typed as short, so the count is limited to 32767.
		/// </summary>
		[DispId(1745027078)]
		short ImageCount { get; }
		/// <summary>
		/// DispId 0 makes hIml the default member, which is what a late-bound caller gets when it
		/// reads the object without naming a member.
		/// </summary>
		[DispId(0)]
		int hIml { get; }
		[SpecialName, DispId(1745027077)]
		int get_ItemIndex([In, MarshalAs(UnmanagedType.Struct)] object vKey);
	}

	/// <summary>
	/// The coclass as callers name it: its default interface with the class's events.
	/// </summary>
	[ComImport, Guid("FD329516-408B-4A0C-B4F3-4349EADB75E4"), CoClass(typeof(WelreNiaClass))]
	public interface WelreNia : _WelreNia, __WelreNia_Event
	{
	}

	/// <summary>
	/// The control's source interface; it declares no events, so the sink helper has nothing to
	/// forward.
	/// </summary>
	[ComImport, Guid("2F942FF9-AC2C-4F7B-880B-CDE67927B3A6"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __WelreNia
	{
	}

	/// <summary>
	/// The managed event interface of the coclass, served by __WelreNia_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(__WelreNia), typeof(__WelreNia_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
	public interface __WelreNia_Event
	{
	}

	/// <summary>
	/// ComSourceInterfaces names the source interfaces by full name, separated by null characters,
	/// with a double null ending the list. FControl marks the class as a control.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FControl), ComSourceInterfaces("RentaTec.__WelreNia\0\0"), Guid("75CEE574-F150-4471-80E7-463D72308DFA"), ClassInterface(ClassInterfaceType.None)]
	public class WelreNiaClass  : _WelreNia, WelreNia, __WelreNia_Event
	{
		/// <summary>
		/// Each DispId here must equal the one on _WelreNia, or dispatch calls reach the wrong
		/// member.
		/// </summary>
		[DispId(1610809355), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SwapOrCopyImage([In, MarshalAs(UnmanagedType.Struct)] object vKeySrc, [In, MarshalAs(UnmanagedType.Struct)] object vKeyDst, [In] eilSwapTypes eSwap = eilSwapTypes.eilSwap);

		/// <summary>
		/// Extern members have no managed body; InternalCall has the runtime forward each call to
		/// the wrapped COM object under the same DispId.
		/// </summary>
		[DispId(1610809356), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool Create();

		[DispId(1610809357), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Destroy();

		[DispId(1610809358), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void DrawImage([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int hdc, [In] short xPixels, [In] short yPixels, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bSelected, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bCut, [In, Optional, DefaultParameterValue(false), MarshalAs(UnmanagedType.Struct)] object bDisabled, [In, ComAliasName("stdole.OLE_COLOR")] uint oCutDitherColour = 2147483653, [In] int hExternalIml = 0);

		[DispId(1610809359), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveImage([In, MarshalAs(UnmanagedType.Struct)] object vKey);

		[SpecialName, DispId(1745027076), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_ItemKey([In] int iIndex);

		/// <summary>
		/// This setter must keep the getter's DispId so that both remain one property.
		/// </summary>
		[SpecialName, DispId(1745027076), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_ItemKey([In] int iIndex, [In, MarshalAs(UnmanagedType.Struct)] object p1);

		[SpecialName, DispId(1745027075), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_KeyExists([In, MarshalAs(UnmanagedType.BStr)] string sKey);

		[SpecialName, DispId(1745027074), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.IPicture get_ItemPicture([In, MarshalAs(UnmanagedType.Struct)] object vKey);

		[SpecialName, DispId(1745027073), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_ItemCopyOfIcon([In, MarshalAs(UnmanagedType.Struct)] object vKey);

		[DispId(1610809360), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		/// <summary>
		/// The omitted-argument rules match the interface: object arguments become Type.Missing and
		/// lBackColor becomes 0.
		/// </summary>
		[DispId(1610809361), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFileName, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, DefaultParameterValue(false)] bool bMapSysColors, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);

		[DispId(1610809362), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddFromResourceID([In] int lID, [In] int hInst, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, DefaultParameterValue(false)] bool bMapSysColors, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);

		[DispId(1610809363), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool AddFromHandle([In] int hImage, [In] ImageTypes iType, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In, Optional, ComAliasName("stdole.OLE_COLOR")] uint lBackColor, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKeyAfter);

		/// <summary>
		/// The default colour values here must match those on _WelreNia, or calls through the class
		/// and through the interface will send different colours.
		/// </summary>
		[DispId(1610809364), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int AddFromPictureBox([In] int hdc, [In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object pic, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int LeftPixels = 0, [In] int TopPixels = 0, [In, ComAliasName("stdole.OLE_COLOR")] uint lBackColor = 4294967295);

		[SpecialName, DispId(1745027072), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern stdole.IPicture get_ImagePictureStrip([In, Optional, MarshalAs(UnmanagedType.Struct)] object vStartKey, [In, Optional, MarshalAs(UnmanagedType.Struct)] object vEndKey, [In, ComAliasName("stdole.OLE_COLOR")] uint oBackColor = 2147483663);

		[DispId(1610809367), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);

		[DispId(1610809368), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string sFile);

		/// <summary>
		/// Properties are routed the same way, with InternalCall placed on each accessor rather
		/// than on the property.
		/// </summary>
		[DispId(1745027082)]
		public virtual extern eilColourDepth SystemColourDepth { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[DispId(1745027081)]
		public virtual extern int IconSizeX { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1745027080)]
		public virtual extern int IconSizeY { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1745027079)]
		public virtual extern eilColourDepth ColourDepth { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(1745027078)]
		public virtual extern short ImageCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId 0 must stay here as it is on _WelreNia so that hIml remains the default member.
		/// </summary>
		[DispId(0)]
		public virtual extern int hIml { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		[SpecialName, DispId(1745027077), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_ItemIndex([In, MarshalAs(UnmanagedType.Struct)] object vKey);
	}

	/// <summary>
	/// The values match the Win32 ILC_COLOR flags. For depths 4 to 32 each flag equals its bit
	/// count; for example, ILC_COLOR16 is 0x10, which is 16.
	/// </summary>
	[Guid("8D799071-4DED-487F-8B67-185DD9AA3708")]
	public enum eilColourDepth
	{
		ILC_COLOR = 0,
		ILC_COLOR4 = 4,
		ILC_COLOR8 = 8,
		ILC_COLOR16 = 16,
		ILC_COLOR24 = 24,
		ILC_COLOR32 = 32
	}
	[Guid("AF1904B2-AFB7-4E18-BFE0-37EF5CFCEBEA")]
	public enum eilIconState
	{
		Normal = 0,
		Disabled = 1
	}
	/// <summary>
	/// eilSwap, which is 1, is the default eSwap of SwapOrCopyImage on both the interface and the
	/// class.
	/// </summary>
	[Guid("FAC51DE2-450D-4936-B490-54440A931D17")]
	public enum eilSwapTypes
	{
		eilCopy = 0,
		eilSwap = 1
	}
}
