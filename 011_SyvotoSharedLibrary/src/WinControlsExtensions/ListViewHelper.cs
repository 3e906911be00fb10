using System.Windows.Forms;
using Syvoto.SharedLibrary.Win32.API;

namespace Syvoto.SharedLibrary.WinControlsExtensions
{
    /// <summary>
    /// Exposes ListView control special functionality.
    /// </summary>
    public static class ListViewHelper
    {
        /// <summary>
        /// LVM_FIRST. Offset 55 gets the extended list view style and offset 54 sets it.
        /// </summary>
        private const int LvmFirst = 0x1000;

        /// <summary>
        /// Allows setting ListView Control extended styles.
        /// </summary>
        public static void SetExtendedStyle(this Control control, ListViewExtendedStyles exStyle)
        {
            ListViewExtendedStyles styles;
            // Reading Handle creates the window handle if it does not exist yet, so calling this
            // before the control is shown still applies the style.
            styles = (ListViewExtendedStyles)Win32Window.SendMessage(control.Handle, LvmFirst + 55, 0, 0);
            styles |= exStyle;
            // With a zero mask in wParam, every extended style is replaced by lParam. That is why
            // the current styles are read first and merged, so flags already set survive.
            Win32Window.SendMessage(control.Handle, LvmFirst + 54, 0, (int)styles);
        }

        /// <summary>
        /// Allows double buffering state setting through extendedstyle.
        /// </summary>
        public static void EnableDoubleBuffer(Control control)
        {
            ListViewExtendedStyles styles;
            // read current style
            styles = (ListViewExtendedStyles)Win32Window.SendMessage(control.Handle, LvmFirst + 55, 0, 0);
            // enable double buffer and border select
            styles |= ListViewExtendedStyles.DoubleBuffer | ListViewExtendedStyles.BorderSelect;

            // write new style 
            Win32Window.SendMessage(control.Handle, LvmFirst + 54, 0, (int)styles);
        }

        /// <summary>
        /// Allows double buffering state setting through extendedstyle.
        /// </summary>
        public static void DisableDoubleBuffer(Control control)
        {
            ListViewExtendedStyles styles;
            // read current style
            styles = (ListViewExtendedStyles)Win32Window.SendMessage(control.Handle, LvmFirst + 55, 0, 0);
            // disable double buffer and border select
            styles = (ListViewExtendedStyles)(styles - (styles & ListViewExtendedStyles.DoubleBuffer));
            // Subtracting the masked bit clears it only when it is set, so a style without the
            // flag stays unchanged. This is the same as masking with the inverted flag.
            styles = (ListViewExtendedStyles)(styles - (styles & ListViewExtendedStyles.BorderSelect));

            // write new style 
            Win32Window.SendMessage(control.Handle, LvmFirst + 54, 0, (int)styles);
        }
    }
}
