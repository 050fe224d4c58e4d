using System.Runtime.InteropServices;

namespace PBSubTimer
{
    /// <summary>
    /// The coclass as callers name it: its default interface.
    /// </summary>
    [Guid("F14B08E2-EDF8-4472-A875-462008FA47B8")]
    [CoClass(typeof(ISubclassClass))]
    [ComImport]
    public interface ISubclass
        : _ISubclass
    {
    }
}
