// Stand-in for the XML DOM type library's interop types MSXML.IXMLDOMDocument and
// MSXML.IXMLDOMParseError (msxml.dll): plain interop declarations, with the type library's
// interface ids, of the types the COM interop parts name. Nothing here calls their members.
using System.Runtime.InteropServices;

namespace MSXML
{
	/// <summary>
	/// An XML DOM document.
	/// </summary>
	[ComImport, Guid("2933BF81-7B36-11D2-B20E-00C04F983E60"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IXMLDOMDocument
	{
	}

	/// <summary>
	/// The error a document reports when it fails to parse.
	/// </summary>
	[ComImport, Guid("3EFAA426-272F-11D2-836F-0000F87A7782"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IXMLDOMParseError
	{
	}
}
