/*
 * Builds a fixed-size warning dialog in code, with no designer file: a system warning icon, a
 * message giving the demo days left, and an OK button that closes the dialog with DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Reminds the operator that the system runs without a licence (demo mode) and how many
    /// days of it are left.
    /// </summary>
    public class NoLicenseWarning : Form
    {
        private readonly Label m_Message;
        private readonly Button m_OkButton;

        public NoLicenseWarning(int numberOfDaysLeft)
        {
            // The day count fills the resource text's first placeholder. With AutoSize off, the
            // fixed 300 by 60 box wraps longer text instead of widening the form.
            m_Message = new Label
            {
                AutoSize = false,
                Location = new Point(60, 16),
                Size = new Size(300, 60),
                Text = string.Format(UnilockResources.ObjectLicense_LicenseDeactivateDemoDaysLeft, numberOfDaysLeft)
            };
            var icon = new PictureBox
            {
                Location = new Point(16, 16),
                Size = new Size(32, 32),
                Image = SystemIcons.Warning.ToBitmap()
            };
            // Setting DialogResult on the button makes a click close a modal showing of the
            // dialog, so no click handler is needed.
            m_OkButton = new Button
            {
                DialogResult = DialogResult.OK,
                Location = new Point(285, 85),
                Size = new Size(75, 23),
                Text = "OK"
            };

            Text = UnilockResources.Global_UniLockNetTitle;
            ClientSize = new Size(376, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Enter presses OK as well.
            AcceptButton = m_OkButton;
            Controls.Add(icon);
            Controls.Add(m_Message);
            Controls.Add(m_OkButton);
        }
    }
}
