using System.Runtime.InteropServices;

namespace PBSubTimer
{
    /// <summary>
    /// The coclass as callers name it: its default interface with the timer's events.
    /// </summary>
    [Guid("149800DF-1272-4FED-B945-33529DD4265C")]
    [CoClass(typeof(CTimerClass))]
    [ComImport]
    public interface CTimer
        : _CTimer, __CTimer_Event
    {
    }
}
