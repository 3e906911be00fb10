/*
 * An OK-only error dialog whose message is built from ServerName, ExitCode and SummaryPath when
 * the form loads, so those properties must be set before it is shown. OK closes it with
 * DialogResult.OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace UniLockAdmin
{
    /// <summary>
    /// Tells that the SQL Server setup ended with an error: the server name, the setup's exit code
    /// and where its summary log is.
    /// </summary>
    public class SqlServerInstallResultDialog : Form
    {
        private readonly Label m_MessageLabel;

        public SqlServerInstallResultDialog()
        {
            Text = "Installation fejlede";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 150);
            m_MessageLabel = new Label { Location = new Point(12, 12), Size = new Size(436, 94) };
            Button okButton = new Button { Location = new Point(373, 115), Size = new Size(75, 23), Text = "OK", DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { m_MessageLabel, okButton });
            // Pressing Enter clicks OK.
            AcceptButton = okButton;
        }

        public string ServerName { get; set; }

        public string ExitCode { get; set; }

        public string SummaryPath { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            // The message is built here rather than in the constructor because the properties are
            // set after construction; a null property formats as empty text.
            m_MessageLabel.Text = string.Format("Installationen af {0} fejlede med fejlkode {1}.\r\n\r\nSe installationsloggen: {2}", ServerName, ExitCode, SummaryPath);
            base.OnLoad(e);
        }
    }
}
