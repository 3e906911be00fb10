using System;
using System.Runtime.InteropServices;

namespace Syvoto.SharedLibrary.Win32.API
{
    /// <summary>
    /// Defines .Net code and Win32 code for sending a message
    /// between processes.
    /// </summary>
    public static class MessagePump
    {
        /// <summary>
        /// The Constant BCM_FIRST.
        /// </summary>
        public const int BCM_FIRST = 0x1600; //Button control messages

        /// <summary>
        /// The Constant BCM_SETSHIELD.
        /// </summary>
        public const int BCM_SETSHIELD = (BCM_FIRST + 0x000C);

        /// <summary>
        /// The WM_SHOWINSTANCE
        /// </summary>
        public static readonly int WM_SHOWINSTANCE = RegisterMessage("WM_SHOWINSTANCE");

        /// <summary>
        /// Without user32 (not Windows) no other instance can post the message: -1 matches none.
        /// </summary>
        private static int RegisterMessage(string message)
        {
            try
            {
                return RegisterWindowMessage(message);
            }
            catch (DllNotFoundException)
            {
                return -1;
            }
            catch (EntryPointNotFoundException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Registers the window message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>Message Id</returns>
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string message);

        /// <summary>
        /// Posts the message.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="wparam">The wparam.</param>
        /// <param name="lparam">The lparam.</param>
        /// <returns>true for success</returns>
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, uint wparam, uint lparam);

        /// <summary>
        /// Posts the message.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="wparam">The wparam.</param>
        /// <param name="lparam">The lparam.</param>
        /// <returns>true for success</returns>
        [DllImport("user32")]
        public static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="wParam">The w param.</param>
        /// <param name="lParam">The l param.</param>
        /// <returns>true for success</returns>
        [DllImport("user32")]
        public static extern bool SendMessage(IntPtr hwnd, int msg, uint wParam, uint lParam);

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <param name="msg">The MSG.</param>
        /// <param name="wparam">The wparam.</param>
        /// <param name="lparam">The lparam.</param>
        /// <returns>true for success</returns>
        [DllImport("user32")]
        public static extern bool SendMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
    } // MessagePump
} // Syvoto.SharedLibrary.Win32.API
