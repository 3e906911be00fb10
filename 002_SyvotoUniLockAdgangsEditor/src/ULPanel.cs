using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The setup window's host panel for the setup pages: it can keep a focused child from
    /// scrolling the panel (DisableScrollToControl), and its auto-scroll can be held off while
    /// a page rebuilds its controls (SuspendAutoScroll/ResumeAutoScroll, nestable).
    /// </summary>
    public class ULPanel : Panel
    {
        private int m_AutoScrollSuspendCount;
        private bool m_AutoScrollBeforeSuspend;

        /// <summary>
        /// True keeps the panel where it is when a child control gets the focus.
        /// </summary>
        public bool DisableScrollToControl { get; set; }

        public void SuspendAutoScroll()
        {
            if (m_AutoScrollSuspendCount++ == 0)
            {
                m_AutoScrollBeforeSuspend = AutoScroll;
                AutoScroll = false;
            }
        }

        public void ResumeAutoScroll()
        {
            if (m_AutoScrollSuspendCount > 0 && --m_AutoScrollSuspendCount == 0)
            {
                AutoScroll = m_AutoScrollBeforeSuspend;
            }
        }

        protected override Point ScrollToControl(Control activeControl)
        {
            return DisableScrollToControl ? DisplayRectangle.Location : base.ScrollToControl(activeControl);
        }
    }
}
