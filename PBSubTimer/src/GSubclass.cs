using System.Runtime.InteropServices;

namespace PBSubTimer
{
    /// <summary>
    /// The coclass as callers name it: its default interface.
    /// </summary>
    [Guid("BBB29656-F0F1-415B-B4FD-D419D7BD018D")]
    [CoClass(typeof(GSubclassClass))]
    [ComImport]
    public interface GSubclass
        : _GSubclass
    {
    }
}
