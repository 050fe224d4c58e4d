// Stand-in for the OLE Automation type library's interop types stdole.StdFont, stdole.StdPicture
// and stdole.IPicture (stdole2.tlb): plain interop declarations, with the type library's
// interface ids, of the types the COM interop parts name. Nothing here calls their members.
using System.Runtime.InteropServices;

namespace stdole
{
	/// <summary>
	/// The standard font object (Font dispatch interface).
	/// </summary>
	[ComImport, Guid("BEF6E003-A874-101A-8BBA-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface StdFont
	{
	}

	/// <summary>
	/// The standard picture object (Picture dispatch interface).
	/// </summary>
	[ComImport, Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface StdPicture
	{
	}

	/// <summary>
	/// The picture object's own interface.
	/// </summary>
	[ComImport, Guid("7BF80980-BF32-101A-8BBB-00AA00300CAB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPicture
	{
	}
}
