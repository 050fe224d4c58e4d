/*
 * Declares the COM default interface that CTimerClass implements, exposing an Item VARIANT
 * property, an int Interval property and PulseTimer.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [TypeLibType(4304)]
    [Guid("149800DF-1272-4FED-B945-33529DD4265C")]
    [ComImport]
    public interface _CTimer
    {
        [SpecialName]
        [DispId(1073938434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Item();
        /// <summary>
        /// let_Item and set_Item carry get_Item's DispId, so all three address one property through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1073938434)]
        [SpecialName]
        void let_Item([In, MarshalAs(UnmanagedType.Struct)] ref object Item);
        [SpecialName]
        [DispId(1073938434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Item([In, MarshalAs(UnmanagedType.Struct)] ref object Item);

        [SpecialName]
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int get_Interval();
        /// <summary>
        /// get_Interval and set_Interval share a DispId, making them one property; the setter's
        /// value is passed by reference.
        /// </summary>
        [SpecialName]
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_Interval([In, Out] ref int p0);

        [DispId(1610809347)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(64)]
        void PulseTimer();
    }
}
