using System;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Win32.API;

namespace Syvoto.SharedLibrary.Win32
{
    /// <summary>
    /// Class: WindowsEnumerator
    /// </summary>
    public class WindowsEnumerator
    {
        #region Member Variables

        /// <summary>
        /// Max buffer length
        /// </summary>
        private const int MAX_BUFFER_LENGTH = 4096;

        /// <summary>
        /// ClassName for all Windows Forms
        /// </summary>
        private const string CLASSNAME_WINFORMS = "WindowsForms";

        /// <summary>
        /// List of the enumerated windows
        /// </summary>
        private List<EnumWindowInfo> m_wndList;

        /// <summary>
        /// Window Call Back
        /// </summary>
        private Win32Window.CallBackPtr m_callbackEnum;

        /// <summary>
        /// Synchronization object
        /// </summary>
        private object SyncRoot = new object();

        #endregion // Member Variables

        #region Contructor/Deconstructor
        /// <summary>
        /// Constructor
        /// </summary>
        public WindowsEnumerator()
        {
            // Set the Call Back
            m_callbackEnum = new Win32Window.CallBackPtr(EnumWinFormWindow);

            // Create and enumerate
            m_wndList = new List<EnumWindowInfo>();
            // EnumWindows calls back synchronously for each top-level window, so the list is full
            // when the constructor returns. The delegate is kept in a field so it outlives the
            // native call.
            Win32Window.EnumWindows(m_callbackEnum, IntPtr.Zero);

        } // WindowsEnumerator()
        #endregion // Contructor/Deconstructor

        #region Public Methods
        /// <summary>
        /// Force Refresh of the Window List
        /// </summary>
        public void RefreshWindowList()
        {
            // Clear out list of Windows
            m_wndList.Clear();

            // Build a list of Window Handles
            Win32Window.EnumWindows(m_callbackEnum, IntPtr.Zero);
        } // RefreshWindowList()

        #endregion // Public Methods

        #region Private Methods
        /// <summary>
        /// A call back method to grab the properties
        /// of windows enumerated
        /// </summary>
        /// <param name="hWnd">HWND</param>
        /// <param name="lParam">Local parm - unused</param>
        /// <returns>Return true</returns>
        private bool EnumWinFormWindow(Int32 hWnd, Int32 lParam)
        {
            // Any failure for one window is logged and swallowed so that a single bad handle never
            // stops the enumeration.
            try
            {
                // Local vars
                StringBuilder sbClassName = new StringBuilder(MAX_BUFFER_LENGTH);
                // Title and class name are read into 4096-character buffers, and longer text is
                // cut off at that length.
                StringBuilder sbTitle = new StringBuilder(MAX_BUFFER_LENGTH);
                // The handle arrives as Int32, so on 64-bit processes it goes through a 32-bit
                // value before being widened back to IntPtr.
                IntPtr wndHnd = new IntPtr(hWnd);

                // Populate the information structure
                Win32Window.GetWindowText(wndHnd, sbTitle, MAX_BUFFER_LENGTH);
                Win32Window.GetClassName(wndHnd, sbClassName, MAX_BUFFER_LENGTH);

                // Every top-level window is traced, not only Windows Forms ones, so this logs one
                // line per window on the desktop.
                Trace.TraceInformation("Adding window with title : {0}", sbTitle.ToString());

                // Add to the window list
                m_wndList.Add(
                    new EnumWindowInfo() { ClassName = sbClassName.ToString(), Title = sbTitle.ToString(), Handle = wndHnd });
            }
            catch (Exception ex)
            {
                // Kill off the exception but log it.
                Trace.TraceInformation("EnumWinFormWindow :: {0}", ex.Message);
            }

            // We had success so return true
            return true;
        } // EnumWinFormWindow(Int32 hWnd, Int32 lParam)

        #endregion // Private Methods

        #region Public Methods
        /// <summary>
        /// Get the .Net main windows exposed
        /// </summary>
        /// <param name="Title">Window Title</param>
        /// <returns>The first matching EnumWindowInfo object, or null</returns>
        public EnumWindowInfo GetDotNetWindowFromTitle(string Title)
        {
            // Intialize the window info
            EnumWindowInfo wndInfo = null;

            // Local var(s)
            IEnumerable<EnumWindowInfo> mainWindow =
                    (from n in m_wndList
                     where n.ClassName.Contains(CLASSNAME_WINFORMS)
                     && n.Title.Contains(Title)
                     select n);

            // Matching is by substring on both class name and title, so a short title such as
            // "App" also matches "My App Settings", and the first match in enumeration order wins.
            // A null title throws from Contains.
            if (mainWindow.Count() > 0)
            {
                wndInfo = mainWindow.First();
            }
            // Returns null when no window matches. The list reflects the last enumeration only, so
            // call RefreshWindowList first for current results.
            return wndInfo;
        } // GetDotNetWindowFromTitle(string Title)
        #endregion // Public Methods
    } // WindowsEnumerator
} // Syvoto.SharedLibrary.Win32
