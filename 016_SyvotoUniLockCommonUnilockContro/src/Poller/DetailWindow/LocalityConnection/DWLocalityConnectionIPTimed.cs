/*
 * Shows the detail panel for a timed IP locality connection. Statistics are pushed into two
 * statistics controls. Polling events update the status control only when m_NotifyFilter lets them
 * through, and ApplyFilter rebuilds that filter from ActiveOID and a locality list. The
 * polling-group toggle goes out with ActiveOID through NotifyChangePollingState, and the
 * update-all button calls OnUpdateAllLocalities.
 */
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.LocalityConnection
{
    public sealed partial class DWLocalityConnectionIPTimed : DWLocalityConnectionBase, IDWPollerLocalityConnection
    {
        /// <summary>
        /// Decides which polling events reach uc_PollingStatus; it is shared between OnPollingEvent
        /// and ApplyFilter.
        /// </summary>
        private readonly PollerClientNotifyFilter m_NotifyFilter;

        public DWLocalityConnectionIPTimed()
        {
            InitializeComponent();
            uc_PollingStatus.PollerTimingsVisible = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            DoubleBuffered = true;
            m_NotifyFilter = new PollerClientNotifyFilter();
            UpdatingWindow = false;
            // Subscribed in code, not in the designer; the handler adds ActiveOID before
            // notifying.
            uc_PollingGroup.ChangePollingState += OnChangePollingState;
        }

        /// <inheritdoc />
        public LocalityConnectionType ConnectionMetode { get; set; }

        public void UpdateLocalityStatistics(PLPollingStatistics stats)
        {
            uc_LocalityStatistics.UpdateControls(stats);
        }

        public void UpdateControlPointsStatistics(PLPollingStatistics stats)
        {
            uc_ControlPointStatistics.UpdateControls(stats);
        }

        /// <summary>
        /// A null event is ignored, and exceptions from the filter or the status control are traced
        /// and not rethrown, so no exception reaches the caller.
        /// </summary>
        public void OnPollingEvent(PLPollingEvent pollingEvent)
        {
            try
            {
                if (pollingEvent != null)
                {
                    if (m_NotifyFilter.PassThrough(pollingEvent))
                    {
                        uc_PollingStatus.UpdateControls(pollingEvent.PollingStatus);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
        }

        public void ApplyFilter(List<ITreeNodeInfoLocality> localityList)
        {
            // Clear runs before each rebuild, so the filter reflects only the current ActiveOID
            // and list.
            m_NotifyFilter.Clear();
            m_NotifyFilter.ApplyFilter(ActiveOID, localityList);
        }
        
        private void OnChangePollingState(bool pollingActive)
        {
            NotifyChangePollingState(ActiveOID, pollingActive);
        }

        /// <summary>
        /// Click handler for b_CallAndUpdate; an exception from OnUpdateAllLocalities is traced and
        /// swallowed inside the UI event.
        /// </summary>
        private void UIOnUpdateAll(object sender, EventArgs e)
        {
            try
            {
                OnUpdateAllLocalities();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }
        }
    }
}
