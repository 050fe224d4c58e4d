/*
 * Declares the COM callback interface whose WindowProc receives a window handle, a message number
 * and two parameters and returns an int.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [Guid("F14B08E2-EDF8-4472-A875-462008FA47B8")]
    [TypeLibType(4304)]
    [ComImport]
    public interface _ISubclass
    {
        [DispId(1610809344)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int WindowProc([In] int hwnd, [In] int iMsg, [In] int wParam, [In] int lParam);
    }
}
