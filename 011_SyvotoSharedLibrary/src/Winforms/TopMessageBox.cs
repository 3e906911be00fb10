/*
 * Shows a standard message box owned by a new top-most form, so the dialog opens above other
 * windows.
 */
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Winforms
{
    public class TopMessageBox
    {
        public static DialogResult Show(string Message, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            Form container = new Form()
            {
                TopMost = true,
            };

            return MessageBox.Show(container, Message, Caption, Buttons, Icon);
        }
    }
}
