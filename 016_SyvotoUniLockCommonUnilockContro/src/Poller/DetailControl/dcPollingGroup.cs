/*
 * A user control with one checkbox that shows whether a polling group's localities are polled.
 * UpdateControls copies the Polled flag of a poller object into the checkbox, and ClearControls
 * unchecks it. Both run their update through SafeInvoker.Call with this control, and both trace
 * exceptions instead of throwing them. A user click on the checkbox raises ChangePollingState with
 * the checkbox's new state.
 */
using System;
using System.Windows.Forms;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

using Syvoto.UniLock.Common.Types.PollerClientCommunication;



namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl
    {
    public partial class dcPollingGroup : UserControl, IDWDetailsControl
        {
        #region Constructor

        public dcPollingGroup()
            {
            InitializeComponent();
            }

        #endregion

        #region Event Implementation

        public event Action<bool> ChangePollingState;

        #endregion

        #region Interface defined Methods

        public void UpdateControls(PLPollerObject pollingObject)
            {
            // A null object leaves the checkbox as it is rather than clearing it; call
            // ClearControls to reset it.
            if (pollingObject == null)
                {
                return;
                }

            try
                {
                Action updateUIControls = () =>
                    {
                    PollerControlsUpdater.UpdateCheckbox(this.cb_PollingLocalities, pollingObject.Polled);
                    };

                SafeInvoker.Call(updateUIControls, this);
                }
            catch (Exception ex)
                {
                // Failures are only traced, so the caller never sees an exception from this
                // method.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(
                        "Exception  {0}", ex.ToString()));
                }
            }



        public void ClearControls()
            {
            try
                {
                Action updateControls = () =>
                    {
                    PollerControlsUpdater.UpdateCheckbox(this.cb_PollingLocalities, false);
                    };

                SafeInvoker.Call(updateControls, this);
                }
            catch (Exception ex)
                {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(
                        "Exception  {0}", ex.ToString()));
                }
            }

        #endregion

        #region Event Methods

        /// <summary>
        /// With AutoCheck on, the checkbox toggles Checked before Click is raised, so the value
        /// passed on is the state after the click.
        /// </summary>
        private void cb_PollingLocalities_Click(object sender, EventArgs e)
            {
            // With no subscriber, a click only toggles the checkbox.
            if (this.ChangePollingState != null)
                {
                this.ChangePollingState(this.cb_PollingLocalities.Checked);
                }
            }
        #endregion
        }
    }
