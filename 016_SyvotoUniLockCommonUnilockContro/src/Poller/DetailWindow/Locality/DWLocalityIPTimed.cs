/*
 * Shows the detail window for a timed IP locality. The constructor changes the device info panel
 * from Unknown to CV72 and turns on double buffering. Events from the child controls are passed on
 * to the base class's Notify methods. The reset handlers first clear the matching counters on the
 * data source, then refresh the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
    public sealed partial class DWLocalityIPTimed : DWLocalityBaseTimed
    {
        // Initialize Components - Supplied by Designer
        public DWLocalityIPTimed()
        {
            // Must run first: it creates the child controls configured below.
            InitializeComponent();

            uc_PollingStatus.PollerTimingsVisible = true;
            uc_IPDeviceInfo.DeviceType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.IPDeviceType.CV72;

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            SubscribeEvents();

            DoubleBuffered = true;

            UpdatingWindow = false;
        }

        #region Event Subscription Management For Initialization & Disposing Of Components
        public override void SubscribeEvents()
        {
            // Removing the handlers first means repeated calls do not attach each handler twice.
            UnsubscribeEvents();

            uc_CallInfo.ResetCallStatistics += UiOnResetCallStatistics;
            uc_IPDeviceInfo.ResetPingTimes += UiOnResetPingTimes;

            uc_IPDeviceInfo.OnShowWebPage += IPDeviceInfo_OnShowWebPage;
        }

        public override void UnsubscribeEvents()
        {
            uc_CallInfo.ResetCallStatistics -= UiOnResetCallStatistics;
            uc_IPDeviceInfo.ResetPingTimes -= UiOnResetPingTimes;

            uc_IPDeviceInfo.OnShowWebPage -= IPDeviceInfo_OnShowWebPage;
        }
        #endregion

        #region UI Control/Button Event Handlers
        /// <summary>
        /// Wired in the designer to the online status control's ChangePollingState event.
        /// </summary>
        private void UIOnChangePollingState(bool pollingState)
        {
            NotifyChangePollingState(pollingState);
        }

        private void UiOnResetPingTimes()
        {
            if (HasValidData)
            {
                // If Datasource is not an IPLPingTimes, or its PingTimes is null, nothing is
                // cleared or refreshed, but listeners are still notified.
                var ipDevice = Datasource as Common.Types.PollerClientCommunication.IPLPingTimes;
                if (ipDevice != null)
                {
                    if (ipDevice.PingTimes != null)
                    {
                        ipDevice.PingTimes.Reset();
                        UpdateAllControls();
                    }
                }
            }

            NotifyResetPingTimes();
        }

        /// <summary>
        /// Wired in the designer to the call status control's UpdateTimedLocality event.
        /// </summary>
        private void UIOnUpdate(object sender, EventArgs e)
        {
            NotifyUpdateTimedLocality();
        }

        private void UiOnResetCallStatistics()
        {
            if (HasValidData)
            {
                // Same pattern as the ping reset: statistics are cleared only for an IPLCallInfo
                // with connection info, and notification follows either way.
                var ipCall = Datasource as Common.Types.PollerClientCommunication.IPLCallInfo;
                if (ipCall != null)
                {
                    if (ipCall.CallConnectionInfo != null)
                    {
                        ipCall.CallConnectionInfo.ClearCallStatistics();
                        UpdateAllControls();
                    }
                }
            }

            NotifyResetCallStatistics();
        }
        #endregion
    }
}
