/*
 * Declares a managed wrapper for a COM collection of string properties. Its extern methods have no
 * managed body, and the runtime forwards them to the COM object registered under the class GUID.
 * Every argument is passed by reference, so callers pass variables. Items are addressed through an
 * object index whose accepted kinds are decided on the COM side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CyriFen
{
    [Guid("45AB460A-7F36-4D0D-92EE-06FEB8857CF7")]
    [ClassInterface((short)0)]
    [ComImport]
    public class StringPropertyCollectionClass : _StringPropertyCollection, StringPropertyCollection
    {
        /// <summary>
        /// Going by the parameter names, the first argument is either a property object or a name,
        /// and the two optional arguments apply only to the name form.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object StringPropertyObject_Or_PropName, [In] [Out] [MarshalAs(UnmanagedType.Struct)] [Optional] ref object PropValue_If_Not_StringPropertyObject, [In] [Out] [MarshalAs(UnmanagedType.BStr)] [Optional] ref string PropValueType);

        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object index);

        /// <summary>
        /// Count returns a VARIANT boxed as object, so callers must convert it before numeric use.
        /// </summary>
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object Count();

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Value([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object index);

        [DispId(1745027073)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Value([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object index, [MarshalAs(UnmanagedType.BStr)][In][Out] ref string p1);

        /// <summary>
        /// CaseSensitive defaults to true when the caller omits it.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool ItemExists([In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object Id, [DefaultParameterValue(true)][In][Out][Optional] ref bool CaseSensitive);
    }
}
