/*
 * Declares the COM interface behind GSubclassClass: attach or detach an ISubclass for one message
 * on one window, and forward a message to that window's previous procedure.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [TypeLibType(4304)]
    [Guid("BBB29656-F0F1-415B-B4FD-D419D7BD018D")]
    [ComImport]
    public interface _GSubclass
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610809345)]
        void AttachMessage([In, MarshalAs(UnmanagedType.Interface), Out] ref ISubclass iwp, [In] int hwnd, [In] int iMsg);
        [DispId(1610809346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DetachMessage([In, MarshalAs(UnmanagedType.Interface), Out] ref ISubclass iwp, [In] int hwnd, [In] int iMsg);
        /// <summary>
        /// Returns the previous window procedure's int result for the given message.
        /// </summary>
        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int CallOldWindowProc([In] int hwnd, [In] int iMsg, [In] int wParam, [In] int lParam);
    }
}
