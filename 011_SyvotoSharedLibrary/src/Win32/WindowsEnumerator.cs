/*
 * Records each window passed to the enumeration callback as an EnumWindowInfo, first in the
 * constructor and again on each RefreshWindowList. GetDotNetWindowFromTitle then searches that
 * snapshot for a Windows Forms window by title. The callback delegate is held in a field, so the
 * same instance stays alive and is reused across enumerations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Win32.API;
using System.Diagnostics;

namespace Syvoto.SharedLibrary.Win32
{
    public class WindowsEnumerator
    {
        private const int MAX_BUFFER_LENGTH = 4096;

        public WindowsEnumerator()
        {
            m_callbackEnum = new Win32Window.CallBackPtr(EnumWinFormWindow);
            m_wndList = new List<EnumWindowInfo>();

            Win32Window.EnumWindows(m_callbackEnum, IntPtr.Zero);
        }

        public void RefreshWindowList()
        {
            m_wndList.Clear();
            Win32Window.EnumWindows(m_callbackEnum, IntPtr.Zero);
        }

        private const string CLASSNAME_WINFORMS = "WindowsForms";
        private List<EnumWindowInfo> m_wndList = null;
        private Win32Window.CallBackPtr m_callbackEnum = null;
        private object SyncRoot = new Object();
        /// <summary>
        /// Reads the title and class name into buffers of MAX_BUFFER_LENGTH characters and appends
        /// an entry. It returns true on every path, including after a logged exception, so the
        /// enumeration is never stopped early.
        /// </summary>
        bool EnumWinFormWindow(int hWnd, int lParam)
        {
            try
            {
                StringBuilder sbClassName = new StringBuilder(MAX_BUFFER_LENGTH);
                StringBuilder sbTitle = new StringBuilder(MAX_BUFFER_LENGTH);
                IntPtr intPtr = new IntPtr(hWnd);
                Win32Window.GetWindowText(intPtr, sbTitle, MAX_BUFFER_LENGTH);
                Win32Window.GetClassName(intPtr, sbClassName, MAX_BUFFER_LENGTH);

                Trace.TraceInformation("Adding window with title : {0}", new object[]{sbTitle.ToString()});
                m_wndList.Add(new EnumWindowInfo
                {
                    ClassName = sbClassName.ToString(),
                    Title = sbTitle.ToString(),
                    Handle = intPtr
                });
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("EnumWinFormWindow :: {0}", new object[] { ex.Message });
            }

            return true;
        }

        /// <summary>
        /// Returns the first stored window whose class name contains "WindowsForms" and whose title
        /// contains Title (a case-sensitive substring match), or null when none match. Results
        /// reflect the last enumeration, not the live windows.
        /// </summary>
        public EnumWindowInfo GetDotNetWindowFromTitle(string Title)
        {
            EnumWindowInfo wnd = null;

            IEnumerable<EnumWindowInfo> wndList = m_wndList.Where(n => n.ClassName.Contains(CLASSNAME_WINFORMS) && n.Title.Contains(Title));
            if (wndList.Count() > 0)
            {
                wnd = wndList.First();
            }

            return wnd;
        }
    }
}
