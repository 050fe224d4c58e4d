using System.Runtime.InteropServices;

namespace PBSubTimer
{
    /// <summary>
    /// The managed event interface of the timer, served by __CTimer_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(__CTimer), typeof(__CTimer_EventProvider))]
    [TypeLibType(16)]
    [ComVisible(false)]
    public interface __CTimer_Event
    {
        event __CTimer_ThatTimeEventHandler ThatTime;
    }
}
