using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Tells the operator that a key read at the reader belongs to no person, with its key data
    /// and key code; the code can be copied, e.g. to register the key later.
    /// </summary>
    public partial class KeycodeNotFoundDlg : Form
    {
        public KeycodeNotFoundDlg()
        {
            InitializeComponent();
        }

        public string KeyData { get; set; }

        public string KeyCode { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            tbKeyData.Text = KeyData ?? string.Empty;
            tbKeyCode.Text = KeyCode ?? string.Empty;
        }

        private void BtnCopyClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbKeyCode.Text))
                Clipboard.SetText(tbKeyCode.Text);
        }
    }
}
