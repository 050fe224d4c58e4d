/*
 * Declares the IDispatch source interface for the timer's ThatTime event and the matching
 * parameterless delegate that managed handlers use.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace PBSubTimer
{
    [ComVisible(false)]
    public delegate void __CTimer_ThatTimeEventHandler();
    [ComImport, Guid("0DB69416-D07D-4D32-934A-DF317BF21164"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(4240)]
    public interface __CTimer
    {
        [DispId(1), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
        void ThatTime();
    }
}
