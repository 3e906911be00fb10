using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The remote support window: starts the remote support program that is installed with the
    /// editor (in the editor's own folder), so the supporter can connect to this computer. The
    /// program itself is outside the editor; when it is not there, the operator is told so.
    /// </summary>
    public partial class RemoteSupport : UIBase, IPositionedForm
    {
        /// <summary>File names of the remote support program, looked for in the editor's folder.</summary>
        private const string RemoteSupportProgramPattern = "TeamViewer*.exe";

        public RemoteSupport()
        {
            InitializeComponent();
            pbLogo.Image = Properties.Resources.teamviewer48x48;
        }

        protected override void OnLoad(EventArgs e)
        {
            LoadWindowSettings(UniLockObjectType.RemoteSupport);
            base.OnLoad(e);
            btnStart.Enabled = FindRemoteSupportProgram() != null;
            lblStatus.Text = btnStart.Enabled ? string.Empty : "Programmet til fjernsupport er ikke installeret sammen med Adgangseditoren.";
        }

        /// <summary>The remote support program in the editor's folder; null when there is none.</summary>
        private static string FindRemoteSupportProgram()
        {
            try
            {
                return Directory.GetFiles(Application.StartupPath, RemoteSupportProgramPattern).OrderBy(f => f).FirstOrDefault();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceWarning("RemoteSupport::FindRemoteSupportProgram  {0}", ex.Message);
                return null;
            }
        }

        private void BtnStartClick(object sender, EventArgs e)
        {
            var program = FindRemoteSupportProgram();
            if (program == null)
            {
                ShowMessageBox(lblStatus.Text = "Programmet til fjernsupport er ikke installeret sammen med Adgangseditoren.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                btnStart.Enabled = false;
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo(program) { WorkingDirectory = Path.GetDirectoryName(program), UseShellExecute = true });
                lblStatus.Text = "Fjernsupport er startet. Oplys ID og adgangskode til supporteren.";
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("RemoteSupport::BtnStartClick  {0}  {1}", program, ex.ToString());
                ShowMessageBox(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnCloseClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
