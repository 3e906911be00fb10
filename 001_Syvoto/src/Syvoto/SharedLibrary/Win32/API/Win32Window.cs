/*
 * Declarations of user32 window functions for enumerating top-level windows, reading window text
 * and class names, following window relations and sending messages. It also provides extension
 * methods that pause and resume painting of a WinForms control through WM_SETREDRAW. Only
 * EnumWindows and the redraw helpers catch a missing user32 and do nothing; the other imports are
 * called directly without that guard.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Win32.API
{
    /// <summary>
    /// user32 window functions.
    /// </summary>
    public static class Win32Window
    {
        /// <summary>
        /// Sets a window's redraw flag: wParam 1 turns redraw on and wParam 0 turns it off.
        /// </summary>
        private const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Signature of the EnumWindows callback. Returning true continues the enumeration and
        /// returning false stops it.
        /// </summary>
        public delegate bool CallBackPtr(int hWnd, int lParam);

        /// <summary>
        /// Values passed as uCmd to GetWindow. For example, GW_CHILD asks for the window's first
        /// child and GW_OWNER for its owner.
        /// </summary>
        public enum GetWindow_Cmd : uint
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5,
            GW_ENABLEDPOPUP = 6
        }

        [DllImport("user32.dll", EntryPoint = "EnumWindows")]
        private static extern int NativeEnumWindows(CallBackPtr callPtr, IntPtr lPar);

        /// <summary>
        /// Calls back for each top-level window; without user32 (not Windows) there are none.
        /// </summary>
        public static int EnumWindows(CallBackPtr callPtr, IntPtr lPar)
        {
            try
            {
                return NativeEnumWindows(callPtr, lPar);
            }
            catch (DllNotFoundException)
            {
                // Returns the same value as a failed enumeration, and the callback is never
                // invoked.
                return 0;
            }
        }

        /// <summary>
        /// The caller must give the StringBuilder a capacity of at least nMaxCount; nMaxCount
        /// includes the terminating null character.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetWindow(IntPtr hWnd, GetWindow_Cmd uCmd);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Stops the control from repainting until ResumeDrawing.
        /// </summary>
        public static void SuspendDrawing(this Control control)
        {
            SetRedraw(control, false);
        }

        /// <summary>
        /// Lets the control repaint again and repaints it.
        /// </summary>
        public static void ResumeDrawing(this Control control)
        {
            SetRedraw(control, true);
            // Refresh repaints whatever changed while redraw was off. The null-conditional
            // operator matches the null guard in SetRedraw.
            control?.Refresh();
        }

        /// <summary>
        /// Shared by both extension methods. A null control is ignored, so SuspendDrawing and
        /// ResumeDrawing can be called on null.
        /// </summary>
        private static void SetRedraw(Control control, bool redraw)
        {
            if (control == null)
            {
                return;
            }

            try
            {
                // Reading control.Handle creates the window handle if it doesn't exist yet. A
                // missing user32 or entry point is swallowed, and the control keeps painting
                // normally.
                SendMessage(control.Handle, WM_SETREDRAW, redraw ? 1 : 0, 0);
            }
            catch (DllNotFoundException)
            {
                // No user32 (not Windows): the control just keeps painting.
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
