using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Loader.Controller;
using Syvoto.UniLock.AdgangsEditor.Loader.Model;
using Syvoto.UniLock.AdgangsEditor.Loader.Step;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Loader.View
{
    /// <summary>
    /// Shows the loader's progress while the editor starts: one line per step, the latest progress
    /// text and how many of the model's steps are done. The controller reports from its own
    /// thread, so every update is passed to the window's thread.
    /// </summary>
    public class SplashScreen : Form, ILoaderView
    {
        private readonly Label lblStartupText;
        private readonly ListBox lbSteps;
        private readonly Label lblProgress;
        private readonly ProgressBar pbSteps;

        public SplashScreen(IAELoaderModel loaderModel, string startupText)
        {
            Text = UnilockResources.Global_UniLockNetTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ClientSize = new Size(480, 300);

            lblStartupText = new Label { Text = startupText, Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleLeft };
            lbSteps = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            lblProgress = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            pbSteps = new ProgressBar { Dock = DockStyle.Bottom, Height = 18, Maximum = loaderModel.StepCount };

            Controls.Add(lbSteps);
            Controls.Add(lblStartupText);
            Controls.Add(lblProgress);
            Controls.Add(pbSteps);
        }

        public void OnLoaderStarting()
        {
            SafeInvoker.Call(() => pbSteps.Value = 0, this);
        }

        public void OnLoadStepStarted(ILoadStepDescriptor loadStepDescriptor, bool newLine)
        {
            OnStepUpdate(loadStepDescriptor.Description, newLine);
        }

        public void OnStepTimeUpdate(ILoadStepDescriptor loadStepDescriptor)
        {
            OnStepUpdate(loadStepDescriptor.Description, false);
        }

        public void OnNewProgress(string progressMessage)
        {
            SafeInvoker.Call(() => lblProgress.Text = progressMessage, this);
        }

        /// <summary>
        /// Adds a line, or rewrites the last one when newLine is false.
        /// </summary>
        public void OnStepUpdate(string text, bool newLine)
        {
            SafeInvoker.Call(() =>
            {
                if (newLine || lbSteps.Items.Count == 0)
                {
                    lbSteps.Items.Add(text);
                }
                else
                {
                    lbSteps.Items[lbSteps.Items.Count - 1] = text;
                }
                lbSteps.TopIndex = lbSteps.Items.Count - 1;
            }, this);
        }

        public void OnLoadStepComplete(ILoadStepDescriptor loadStepDescriptor)
        {
            OnStepUpdate(string.Format("{0} - {1}", loadStepDescriptor.Description, loadStepDescriptor.State), false);
            SafeInvoker.Call(() =>
            {
                if (pbSteps.Value < pbSteps.Maximum)
                {
                    pbSteps.Value++;
                }
            }, this);
        }

        /// <summary>
        /// A step that stops the loader shows its message as an error, any other as a warning.
        /// </summary>
        public void OnUserMessage(IHaltExecutionStep haltExecutionStep)
        {
            SafeInvoker.Call(() => UMessageBox.Show(haltExecutionStep.MessageToUser, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK,
                haltExecutionStep.Exit ? MessageBoxIcon.Error : MessageBoxIcon.Warning, this), this);
        }

        /// <summary>
        /// When the loader fails, the failing step is named as the last progress text.
        /// </summary>
        public void OnLoaderCompleted(AELoadResult loadResult)
        {
            if (!loadResult.Success && loadResult.LastError?.StepInformation != null)
            {
                OnNewProgress(loadResult.LastError.StepInformation.Description);
            }
        }
    }
}
