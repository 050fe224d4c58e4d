/*
 * Receives ThatTime calls from the COM connection point as a __CTimer sink and forwards each one
 * to the single delegate it holds.
 */
namespace PBSubTimer
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CTimer_SinkHelper
        : __CTimer
    {
        public __CTimer_ThatTimeEventHandler m_ThatTimeDelegate;
        /// <summary>
        /// Cookie returned by Advise, used later to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;
        public void ThatTime()
        {
            if (this.m_ThatTimeDelegate != null)
            {
                this.m_ThatTimeDelegate();
            }
        }
        internal __CTimer_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ThatTimeDelegate = null;
        }
    }
}
