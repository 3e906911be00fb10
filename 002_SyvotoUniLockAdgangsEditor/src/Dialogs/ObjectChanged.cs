using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Dialogs
{
    /// <summary>
    /// Asks what to do with unsaved changes before the view moves on: Yes saves them, No discards
    /// them and Cancel stays on the changed page.
    /// </summary>
    public partial class ObjectChanged : Form
    {
        public ObjectChanged(string caption, string text, Icon icon)
        {
            InitializeComponent();
            Text = caption;
            lbText.Text = text;
            Icon = icon;
        }
    }
}
