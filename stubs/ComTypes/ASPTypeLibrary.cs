// Stand-in for the Active Server Pages type library's interop type ASPTypeLibrary.ScriptingContext
// (asp.dll): a plain interop declaration, with the IScriptingContext interface id, of the type
// the COM interop parts name. Nothing here calls its members.
using System.Runtime.InteropServices;

namespace ASPTypeLibrary
{
	/// <summary>
	/// The page context an ASP component receives in OnStartPage.
	/// </summary>
	[ComImport, Guid("D97A6DA0-A868-11CF-83AE-00B0C90C2BD8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ScriptingContext
	{
	}
}
