/*
 * Bridges managed subscriptions to the timer's ThatTime event onto a COM connection point. The
 * connection point is looked up lazily on the first add, and each handler is wrapped in its own
 * __CTimer_SinkHelper that is advised separately and kept with its cookie in a list. Removing the
 * last handler releases the connection point, so a later add looks it up again; Dispose or the
 * finalizer unadvises any sinks still listed.
 */
using System.Runtime.InteropServices;

using System;
namespace PBSubTimer
{
    internal sealed partial class __CTimer_EventProvider
        : __CTimer_Event, IDisposable
    {
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private UCOMIConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Asks the container for the connection point of the event interface whose IID is built
        /// from the byte array, and starts an empty sink list.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint RetVal = null;
            Guid tmp = new Guid(new byte[] { 22, 148, 182, 13, 125, 208, 50, 77, 147, 74, 223, 49, 123, 242, 17, 100 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out RetVal);
            this.m_ConnectionPoint = RetVal;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Runs under the provider lock; if no connection point is held, Init runs first. Adding
        /// the same handler twice advises two sinks, so ThatTime then calls it twice.
        /// </summary>
        public void add_ThatTime(__CTimer_ThatTimeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __CTimer_SinkHelper helper = new __CTimer_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ThatTimeDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }
        /// <summary>
        /// Removes only the first sink whose delegate equals the handler and unadvises it by its
        /// cookie; an unknown handler changes nothing. The count i is taken before removal, so i ==
        /// 1 means the list is now empty and the connection point is released.
        /// </summary>
        public void remove_ThatTime(__CTimer_ThatTimeEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers == null)
                    return;
                int i = this.m_aEventSinkHelpers.Count;
                for (int j = 0; j < i; j++)
                {
                    __CTimer_SinkHelper helper = ((__CTimer_SinkHelper)(this.m_aEventSinkHelpers[j]));
                    if (helper.m_ThatTimeDelegate != null && helper.m_ThatTimeDelegate.Equals(handler))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(j);
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        if (i == 1)
                        {
                            Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                        }
                        // Stopping right after RemoveAt keeps the loop from reading the shifted
                        // indexes.
                        break;
                    }
                }
            }
        }
        public __CTimer_EventProvider(object pCPC)
        {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(pCPC));
        }
        /// <summary>
        /// __CTimer_Event.ThatTime, served by add_ThatTime and remove_ThatTime.
        /// </summary>
        event __CTimer_ThatTimeEventHandler __CTimer_Event.ThatTime
        {
            add { this.add_ThatTime(value); }
            remove { this.remove_ThatTime(value); }
        }
        /// <summary>
        /// Unadvises every sink still attached and releases the connection point.
        /// </summary>
        private void ReleaseSinks()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    int i = this.m_aEventSinkHelpers.Count;
                    for (int j = 0; j < i; j++)
                    {
                        __CTimer_SinkHelper helper = ((__CTimer_SinkHelper)(this.m_aEventSinkHelpers[j]));
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
        }
        ~__CTimer_EventProvider()
        {
            this.ReleaseSinks();
        }
        /// <summary>
        /// SuppressFinalize stops the finalizer from running ReleaseSinks a second time.
        /// </summary>
        public void Dispose()
        {
            this.ReleaseSinks();
            System.GC.SuppressFinalize(this);
        }
    }
}
