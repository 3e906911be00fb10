/*
 * Provides two guard checks for setup panels: each shows a modal OK warning with the given text
 * and returns false when the caller should stop, or returns true without showing anything so the
 * caller can go on.
 */
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    internal static class SetupPanelUtils
    {
        /// <summary>
        /// An inactive channel blocks with false; an active one passes with true.
        /// </summary>
        public static bool ShowMessageIfChannelIsInactive(bool active, string showMessage, string showHeadline)
        {
            if (!active)
            {
                UMessageBox.Show(showMessage, showHeadline, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
    
        /// <summary>
        /// The input is reversed from the channel check: dirty data (true) blocks with false, and
        /// clean data passes with true.
        /// </summary>
        public static bool ShowMessageIfDataIsDirty(bool dataIsDirty, string showMessage, string showHeadline)
        {
            if (dataIsDirty)
            {
                UMessageBox.Show(showMessage, showHeadline, MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return false;
            }

            return true;
        }
    }
}
