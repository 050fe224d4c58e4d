/*
 * Wraps a COM class whose members have no managed bodies: ComImport and InternalCall route each
 * call to the COM object through runtime interop. Sort order and sort type are indexed properties,
 * each read and written through a get/set pair keyed by a short index.
 */
namespace CyriFen
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface((short) 0), Guid("C646867B-ED49-479D-8110-47A6039FE53C")]
    public class cShellSortTGridCellsClass : _cShellSortTGridCells, cShellSortTGridCells
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809348)]
        public virtual extern void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1745027073)]
        public virtual extern void set_SortOrder([In] short iSortIndex, [In] cShellSortOrderCOnstants p1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1745027073)]
        public virtual extern cShellSortOrderCOnstants get_SortOrder([In] short iSortIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1745027072)]
        public virtual extern cShellSortTypeConstants get_SortType([In] short iSortIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1745027072)]
        public virtual extern void set_SortType([In] short iSortIndex, [In] cShellSortTypeConstants p1);
    }
}
