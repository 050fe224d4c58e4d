/*
 * Declares a COM timer coclass and its error codes for .NET callers; every member is an extern
 * InternalCall, so calls go through the runtime to the underlying COM object. The ThatTime event
 * comes from the __CTimer source interface, and subscriptions to it are carried over COM
 * connection points.
 */
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;

namespace PBSubTimer
{
    [ComSourceInterfaces("PBSubTimer.__CTimer\0\0")]
    [TypeLibType(2)]
    [ComImport]
    [Guid("B1393DFB-F98E-4606-89AD-26C948756B8E")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CTimerClass
        : _CTimer, CTimer, __CTimer_Event
    {
        [SpecialName]
        [DispId(1073938434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Item();
        /// <summary>
        /// let_Item and set_Item share get_Item's DispId, so the three are the get, let and set
        /// accessors of one VARIANT property.
        /// </summary>
        [SpecialName]
        [DispId(1073938434)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Item([In, MarshalAs(UnmanagedType.Struct)] ref object Item);
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1073938434)]
        public virtual extern void set_Item([In, MarshalAs(UnmanagedType.Struct)] ref object Item);
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1745027073)]
        public virtual extern int get_Interval();
        /// <summary>
        /// The new interval is passed by reference in both directions.
        /// </summary>
        [SpecialName]
        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Interval([In, Out] ref int p0);
        [DispId(1610809347)]
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PulseTimer();
        /// <summary>
        /// Raised through the __CTimer source interface; the runtime hands the subscription to
        /// __CTimer_EventProvider.
        /// </summary>
        public virtual extern event __CTimer_ThatTimeEventHandler ThatTime;
    }
    [Guid("00919FA7-F535-4453-8CFA-7F8DF9AD00EC")]
    public enum EErrorTimer
    {
        /// <summary>
        /// The other two codes follow this base: 13651 and 13652 are the base plus one and plus
        /// two.
        /// </summary>
        eeBaseTimer=13650,
        eeTooManyTimers=13651,
        eeCantCreateTimer=13652
    }
}
