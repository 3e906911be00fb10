using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;

using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection
{
    /// <summary>
    /// DWLocalityConnectionModem is a UserControl GUI shown as the Locality Dialog window for inspecting the polling state,
    /// statistics and device information of a locality connected through a Hayes modem or a CV17 device.
    /// </summary>
    public sealed partial class DWLocalityConnectionModem : DWLocalityConnectionBase, IDWPollerLocalityConnection
    {
        /// <summary>
        /// Event der skal smides når Reset-Ping-Times skal igangsættes.
        /// Parameteren sender den lokalitet som tider skal resettes til.
        /// </summary>
        public event Action<long> ResetPingTimes;

        /// <summary>
        /// Bruges til at styre om vinduets indhold skal tilsvare et Hayes vindue eller et CV17 vindue
        /// </summary>
        public TimedModemLocalityConnectionType LocalityConnectionType
        {
            get { return m_LocalityConnectionType; }
            set
            {
                m_LocalityConnectionType = value;
                // Only the CV17 variant shows the IP device and GSM module details; Hayes hides
                // the whole panel.
                tlp_DetailsCV17.Visible = IsCV17();
            }
        }

        /// <summary>
        /// A class is needed for notification filtering beacuse the data-binding infastructure uses weak-references to handle 
        /// change notification events, the encapsulated notification class must stick around as long as the 
        /// poller control is displaying this locality
        /// </summary>
        private readonly PollerClientNotifyFilter m_NotifyFilter;

        private TimedModemLocalityConnectionType m_LocalityConnectionType;

        /// <summary>
        /// Constructor for class.
        /// </summary>
        public DWLocalityConnectionModem()
        {
            InitializeComponent();

            // Vis/skjul polling-timing for Hayes/CV17
            uc_PollingStatus.PollerTimingsVisible = false;
            // Set here as well as in the designer code, so the device info control always starts
            // in CV17 mode whatever the designer holds.
            uc_IPDeviceInfo.DeviceType = IPDeviceType.CV17;
            
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            SubscribeEvents();
            
            DoubleBuffered = true;

            // Held in a readonly field for the life of the control, because a filter that is only
            // weakly referenced would be collected and notifications would stop.
            m_NotifyFilter = new PollerClientNotifyFilter();
            UpdatingWindow = false;
        }

        /// <summary>
        /// Subscribe to the events of the child controls
        /// </summary>
        public void SubscribeEvents()
        {
            // Removing first keeps repeated calls from attaching the same handler twice, which
            // would run reset and web-page actions more than once per click.
            UnsubscribeEvents();

            uc_IPDeviceInfo.ResetPingTimes += UiOnResetPingTimes;
            uc_IPDeviceInfo.OnShowWebPage += UiOnShowWebPage;
        }

        /// <summary>
        /// Remove all Event subscriptions
        /// </summary>
        public void UnsubscribeEvents()
        {
            uc_IPDeviceInfo.ResetPingTimes -= UiOnResetPingTimes;
            uc_IPDeviceInfo.OnShowWebPage -= UiOnShowWebPage;
        }

        /// <summary>
        /// Update locality polling statistics control
        /// </summary>
        public void UpdateLocalityStatistics(PLPollingStatistics stats)
        {
            uc_LocalityStatistics.UpdateControls(stats);
        }

        /// <summary>
        /// Update control point polling statistics control
        /// </summary>
        public void UpdateControlPointsStatistics(PLPollingStatistics stats)
        {
            uc_ControlPointStatistics.UpdateControls(stats);
        }

        /// <summary>
        /// This method is called from the ILocalityDisplay interface when polling data arrive. This data is passed
        /// to the locality specific UserControl (this object)
        /// </summary>
        /// <param name="pollingEvent"></param>
        public void OnPollingEvent(PLPollingEvent pollingEvent)
        {
            try
            {
                // Null events and events outside the applied filter are ignored, so this control
                // only shows status for the localities it was given.
                if ((pollingEvent != null) && m_NotifyFilter.PassThrough(pollingEvent))
                {
                    uc_PollingStatus.UpdateControls(pollingEvent.PollingStatus);
                }
            }
            catch (Exception ex)
            {
                // Errors are traced and swallowed so a bad polling event cannot break the UI
                // update loop.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }

        /// <summary>
        /// Assign a notify filter for presentation of incoming events at the user interface
        /// </summary>
        /// <param name="localityList"></param>
        public void ApplyFilter(List<ITreeNodeInfoLocality> localityList)
        {
            // Clearing first replaces the previous locality's filter instead of adding to it.
            m_NotifyFilter.Clear();
            m_NotifyFilter.ApplyFilter(ActiveOID, localityList);
        }

        /// <summary>
        /// event triggered by the online status control when the polling state for the current locality is changed
        /// </summary>
        /// <param name="pollingState"></param>
        private void UIOnChangePollingState(bool pollingState)
        {
            NotifyChangePollingState(ActiveOID, pollingState);
        }


        private void UIOnUpdateAll(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from subscribers are caught here so a failing handler does not escape
                // the button click.
                OnUpdateAllLocalities();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }    
        }


        private void UiOnResetPingTimes()
        {
            if(HasValidData)
            {
                // Local ping times are only cleared for CV17 data that carries ping times; Hayes
                // data has none to reset.
                if (IsCV17())
                {
                    var ipLocality = Datasource as IPLPingTimes;
                    if (ipLocality?.PingTimes != null)
                    {
                        ipLocality.PingTimes.Reset();
                        UpdateAllControls();
                    }
                }
            }
            // Runs for both connection types, so the host is asked to reset ping times even when
            // nothing was cleared locally.
            NotifyResetPingTimes();
        }


        private void UiOnShowWebPage()
        {
            if (HasValidData)
            {
                if (IsCV17())
                {
                    var ipLocality = Datasource as PLLocalityConnectionCV17;
                    // Returns quietly when the data is not a CV17 connection or has no address, so
                    // no browser is started.
                    if (ipLocality == null) return;
                    IPAddressInfo ipInfo = ipLocality.IpAddress;
                    if (ipInfo == null) return;

                    Process.Start($"http://{ipInfo.Hostname}:{ipInfo.Port}");
                }
            }
        }

        private void NotifyResetPingTimes()
        {
            try
            {
                // Both checks are needed: no subscriber means nothing to notify, and without valid
                // data there is no OID to send.
                if (ResetPingTimes != null && HasValidData)
                {
                    ResetPingTimes(Datasource.OID);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }


        private bool IsCV17()
        {
            return (LocalityConnectionType == TimedModemLocalityConnectionType.CV17);
        }
    }
}
