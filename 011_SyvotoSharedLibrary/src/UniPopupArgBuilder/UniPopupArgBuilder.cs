/*
 * Builds a command-line string of /KEY=value switches for a popup from its text, title and
 * optional buttons and icon.
 */
using System.Text;
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.UniPopupArgBuilder
{
    public static class UniPopupArgBuilder
    {
        public static string GetCmdArgs(string Text, string Title, MessageBoxButtons? Buttons = null, MessageBoxIcon? Icon = null)
        {
            StringBuilder buffer = new StringBuilder();

            if (!string.IsNullOrEmpty(Text))
            {
                buffer.AppendFormat("/TEXT=\"{0}\" ", Text);
            }

            // Title is always written, even when null or empty, while Text is dropped when empty.
            // For example ("Hi", "T", MessageBoxButtons.OK) gives /TEXT="Hi" /TITLE="T"
            // /BUTTONS=OK with a trailing space.
            buffer.AppendFormat("/TITLE=\"{0}\" ", Title);
            
            if (Buttons != null) 
            {
                buffer.AppendFormat("/BUTTONS={0} ", Buttons.Value.ToString());
            }
            
            if (Icon != null) 
            {
                buffer.AppendFormat("/ICON={0} ", Icon.Value.ToString());
            }
            
            return buffer.ToString();
        }
    }
}
