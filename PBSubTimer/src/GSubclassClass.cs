/*
 * Declares a COM coclass that registers ISubclass callbacks for single window messages and lets
 * them reach the previous window procedure; all members forward to the COM object.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [Guid("ED8C7911-2E33-4404-8687-FA77725EFF86")]
    [TypeLibType(11)]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class GSubclassClass
        : _GSubclass, GSubclass
    {
        /// <summary>
        /// The ISubclass is marshaled as an interface pointer in both directions, keyed by window
        /// handle and message number.
        /// </summary>
        [DispId(1610809345)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachMessage([In, MarshalAs(UnmanagedType.Interface), Out] ref ISubclass iwp, [In] int hwnd, [In] int iMsg);
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DetachMessage([In, MarshalAs(UnmanagedType.Interface), Out] ref ISubclass iwp, [In] int hwnd, [In] int iMsg);
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int CallOldWindowProc([In] int hwnd, [In] int iMsg, [In] int wParam, [In] int lParam);
    }
}
