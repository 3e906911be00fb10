/*
 * Edits a driver setup's automatic full synchronization settings: whether it is used, the time of
 * day, and the number of days between runs. Populate binds a driver setup that implements
 * IExchangeDriverSetupAutoSynchronization and copies its values into the controls. Persist writes
 * the control values back into the setup passed to it. DirtyCheck compares the controls with the
 * bound setup. SetEnabling decides which editors are enabled from two inputs: the m_Enabled flag
 * set by ControlsEnabling, and the checkbox state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls {
    public partial class SPSynchronizationSetup : ChildSetupPanel, ISPExchangeViewPopulate<ExchangeDriverSetup> {
        /// <summary>
        /// Stores the driver setup whose automatic synchronization settings are edited.
        /// </summary>
        private IExchangeDriverSetupAutoSynchronization m_ExportDriverSetup;

        /// <summary>
        /// Set this to false when the <see cref="ISetupPanelControlsEnabling"/> interface is called with false.
        /// This is a brutal and simple way to disable all editor components.
        /// </summary>
        private bool m_Enabled;

        public SPSynchronizationSetup() {
            InitializeComponent();
            // The panel starts fully disabled until a caller enables it through
            // ControlsEnabling(true).
            ControlsEnabling(false);
        }
        #region Implementation of IViewClear
        public void Clear() {
            if (m_ExportDriverSetup == null) {
                cbEnable.Checked = false;
                dtTime.Value = DateTime.Now;
                udIntervalDays.Value = 1;
            } else {
                // With a bound setup, each default (unchecked, current time, 1 day) is also
                // assigned to the setup, so the controls and the setup hold equal values
                // afterwards.
                cbEnable.Checked = m_ExportDriverSetup.AutoSynchronizationEnabled = false;
                dtTime.Value = m_ExportDriverSetup.AutoSynchronizationTime = DateTime.Now;
                udIntervalDays.Value = m_ExportDriverSetup.AutoSynchronizationInterval = 1;
            }

            SetEnabling();
        }
        #endregion
        #region ISetupPanelControlsEnabling Members
        public void ControlsEnabling(bool enabled) {
            m_Enabled = enabled;
            SetEnabling();
        }
        #endregion
        #region Implementation of ISPExchangeViewPopulate<ExchangeDriverSetup>
        public void Populate(ExchangeDriverSetup driverSetup) {
            // IsPopulating makes DirtyCheck return early while the controls are being set. The
            // finally block restores enabling and clears the flag on both the early return and an
            // exception.
            IsPopulating = true;

            try {
                m_ExportDriverSetup = driverSetup as IExchangeDriverSetupAutoSynchronization;
                if (m_ExportDriverSetup == null) {
                    // A setup without the interface resets the controls through Clear with no
                    // bound setup, and the return skips the DirtyCheck below.
                    Init();
                    return;
                }

                cbEnable.Checked = m_ExportDriverSetup.AutoSynchronizationEnabled;
                dtTime.Value = m_ExportDriverSetup.AutoSynchronizationTime;
                // NumericUpDown throws if the stored interval lies outside its Minimum of 1 and
                // its default Maximum of 100.
                udIntervalDays.Value = m_ExportDriverSetup.AutoSynchronizationInterval;
            } finally {
                SetEnabling();
                IsPopulating = false;
            }

            DirtyCheck();
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup) {
            var autoSynchronization = driverSetup as IExchangeDriverSetupAutoSynchronization;
            if (autoSynchronization != null) {
                autoSynchronization.AutoSynchronizationEnabled = cbEnable.Checked;
                autoSynchronization.AutoSynchronizationTime = dtTime.Value;
                // The cast truncates the decimal, but the control shows no decimal places, so the
                // value is already whole.
                autoSynchronization.AutoSynchronizationInterval = (int)udIntervalDays.Value;
            }
            // Returns OK even when the setup lacks the interface and nothing was written.
            return UniLockDBResult.OK;
        }
        #endregion
        #region Public properties
        public string Headline {
            get { return gbSynchronizationSetup.Text; }
            set { gbSynchronizationSetup.Text = value; }
        }

        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Information {
            get { return lInformation.Text; }
            set {
                lInformation.Text = value;
                // Hides the label whenever the text is null or empty.
                lInformation.Visible = !string.IsNullOrEmpty(lInformation.Text);
            }
        }

        public string HeaderSynchronizationTime {
            get { return lTime.Text; }
            set { lTime.Text = value; }
        }

        public string HeaderSynchronizationInterval {
            get { return lIntervalDays.Text; }
            set { lIntervalDays.Text = value; }
        }
        #endregion
        #region Mehtod overrides
        protected override void DirtyCheck() {
            if (IsPopulating)
                return;

            // The flags are ORed together, so any single differing control marks the panel dirty.
            IsDirty = false;
            if (m_ExportDriverSetup != null) {
                IsDirty |= cbEnable.Checked != m_ExportDriverSetup.AutoSynchronizationEnabled;
                // The full DateTime is compared, including the date and seconds that the HH:mm
                // picker does not show.
                IsDirty |= dtTime.Value != m_ExportDriverSetup.AutoSynchronizationTime;
                IsDirty |= udIntervalDays.Value != m_ExportDriverSetup.AutoSynchronizationInterval;
            }

            base.DirtyCheck();
        }
        #endregion
        #region Private methods
        private void UiOnEnableCheckedChanged(object sender, EventArgs e) {
            OnDataChanged(sender, e);
            // Re-evaluated here so that toggling the checkbox immediately enables or disables the
            // time and interval editors.
            SetEnabling();
        }

        private void UiOnTimeValueChanged(object sender, EventArgs e) {
            OnDataChanged(sender, e);
        }

        private void UiOnIntervalDaysValueChanged(object sender, EventArgs e) {
            OnDataChanged(sender, e);
        }

        private void Init() {
            Clear();
        }

        private void SetEnabling() {
            cbEnable.Enabled = m_Enabled;
            // For example, with m_Enabled true and the checkbox unchecked, only the checkbox stays
            // enabled. With m_Enabled false, every editor is disabled.
            udIntervalDays.Enabled = dtTime.Enabled = m_Enabled && cbEnable.Checked;
        }
        #endregion
    }
}
