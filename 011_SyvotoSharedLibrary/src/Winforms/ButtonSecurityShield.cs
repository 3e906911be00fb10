using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Win32.API;

namespace Syvoto.SharedLibrary.Winforms
{
    /// <summary>
    /// Marks a button whose action needs elevation with the UAC shield.
    /// </summary>
    public static class ButtonSecurityShield
    {
        /// <summary>
        /// The shield exists from Windows Vista on; on other systems the button is left as it is.
        /// </summary>
        public static void SetSecurityShield(this Button button)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || Environment.OSVersion.Version.Major < 6)
                return;

            // The shield is drawn only by the system style.
            button.FlatStyle = FlatStyle.System;
            MessagePump.SendMessage(button.Handle, MessagePump.BCM_SETSHIELD, IntPtr.Zero, new IntPtr(1));
        }
    }
}
