/*
 * Declares a managed wrapper for a COM class holding three string properties. Each extern method
 * has no managed body, so the runtime forwards every call to the COM object registered under the
 * class GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyriFen
{
    [ClassInterface((short)0)]
    [Guid("99401D31-0C8C-4485-A24D-1AEA9EEB4834")]
    [ComImport]
    public class StringPropertyClass : _StringProperty, StringProperty
    {
        /// <summary>
        /// The getter and setter share one DispId, which pairs them as the read and write halves of
        /// a single property for late-bound callers.
        /// </summary>
        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Name();

        /// <summary>
        /// The new value is passed by reference as a BSTR, so callers must supply a variable rather
        /// than a literal.
        /// </summary>
        [DispId(1745027074)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Name([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Value();

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Value([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ValueType();

        [DispId(1745027072)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ValueType([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);
    }
}
