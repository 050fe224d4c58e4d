/*
 * Declares a COM coclass for ISubclass; its WindowProc takes a window handle, a message number and
 * two message parameters and returns an int from COM.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [Guid("FACFF932-4217-4071-A564-DB01B855A041")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class ISubclassClass
        : _ISubclass, ISubclass
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809344)]
        public virtual extern int WindowProc([In] int hwnd, [In] int iMsg, [In] int wParam, [In] int lParam);
    }
}
