using System;
using System.Globalization;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Asks for a new licence number, key and checksum as they stand on the licence. The dialog
    /// only reads the three numbers the operator types; whether they make a valid licence is
    /// decided by the server when the licence window hands them on.
    /// </summary>
    public partial class NewLicenseNumberDialog : Form
    {
        public NewLicenseNumberDialog()
        {
            InitializeComponent();
        }

        public uint LicenseNumber { get; private set; }

        public long LicenseKey { get; private set; }

        public byte LicenseChecksum { get; private set; }

        private void BtnOkClick(object sender, EventArgs e)
        {
            uint number;
            long key;
            byte checksum;
            if (!uint.TryParse(tbLicenseNumber.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out number))
            {
                ShowInputError(tbLicenseNumber);
                return;
            }
            if (!long.TryParse(tbLicenseKey.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out key))
            {
                ShowInputError(tbLicenseKey);
                return;
            }
            if (!byte.TryParse(tbChecksum.Text.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out checksum))
            {
                ShowInputError(tbChecksum);
                return;
            }

            LicenseNumber = number;
            LicenseKey = key;
            LicenseChecksum = checksum;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowInputError(TextBox textBox)
        {
            MessageBox.Show(this, "Indtast tallet som det står på licensen.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            textBox.SelectAll();
            textBox.Focus();
        }
    }
}
