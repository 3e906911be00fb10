/*
 * Shows one control point's live poller state as a row of labels and lets the operator unlock its
 * door or jump to it. The constructor binds to the point's poller data, taken from the client
 * cache or loaded when the cache has none, pushes it into the labels once and then subscribes to
 * its Updated event. Each update replaces the held data and redraws every label. The subscription
 * stays on the data source until UnHookEventHandlers removes it.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockControls.Poller;


namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    public partial class AlarmControlPoint : UserControl
    {
        #region member fields
        private readonly dbKPunkt m_Controlpoint;
        private readonly dbAlarmSetup m_AlarmSetup;
        #endregion

        #region other fields
        private PLControlPoint m_DataSource;
        #endregion

        #region properties
        public dbKPunkt Controlpoint
        {
            get { return m_Controlpoint; }
        }
        public dbAlarmSetup AlarmSetup
        {
            get { return m_AlarmSetup; }
        }
        #endregion

        #region add event handlers
        public event Action<long> JumpToControlpoint;
        #endregion


        public AlarmControlPoint(dbKPunkt controlpoint, dbAlarmSetup alarmSetup)
        {
            InitializeComponent();
            m_Controlpoint = controlpoint;
            m_AlarmSetup = alarmSetup;
            lbControlPointName.Text = m_Controlpoint.ObjectName;
            SubscribeToSource();
        }

        private void SubscribeToSource()
        {
            var oid = m_Controlpoint.OID;
            // The cache lookup runs first; the load is attempted only when the lookup returns
            // null.
            m_DataSource = UTPollerClient.State.GetControlpointData(oid) ?? UTPollerClient.State.LoadControlpointData(oid, true);
            if (m_DataSource != null)
            {
                // Fills the labels at once so they don't show "-" until the first Updated event
                // arrives.
                OnDataSourceUpdated(m_DataSource.OID, m_DataSource);
                m_DataSource.Updated += OnDataSourceUpdated;
            }
        }

        private void BtUnlockDoorClick(object sender, EventArgs e)
        {
            // Sends an unlock request for this point's OID to the poller; the button is enabled
            // only while the point reports OnLine.
            ULServiceClient.UniqueInstance.Data.MessageToPoller(OperatorSession.SessionInfo, ClientToServerMessageType.UnlockDoor, m_Controlpoint.OID, 0);
        }

        private void BtControlPointClick(object sender, EventArgs e)
        {
            // The OID is raised only when a handler is attached; with none the click does nothing.
            if (JumpToControlpoint != null)
                JumpToControlpoint(m_Controlpoint.OID);
        }

        public void OnDataSourceUpdated(long oid, IPLPollerItem newSource)
        {
            // Updates carrying another OID are ignored.
            if (oid == m_Controlpoint.OID)
            {
                // If the new item is not a PLControlPoint this becomes null, and UpdateAllControls
                // then leaves every label and the button as they were.
                m_DataSource = newSource as PLControlPoint;
                UpdateAllControls();
            }
        }

        public void UpdateAllControls()
        {
            try
            {
                // Exceptions that reach this call are traced and not rethrown.
                SafeInvoker.Call(new Action(() =>
                {
                    if (m_DataSource != null)
                    {
                        PollerControlsUpdater.UpdateLabel(lbControlPointName, m_DataSource.Name);
                        PollerControlsUpdater.UpdateLabelWithColor(lbOnLineStatus, m_DataSource.PLOnlineStatus.ToString(), m_DataSource.PLOnlineStatus.OnlineColor);
                        PollerControlsUpdater.UpdateLabelWithColor(lbDoorStatus, m_DataSource.DoorStatusText, m_DataSource.DoorStatusColor);
                        PollerControlsUpdater.UpdateLabelWithColor(lbDoorLockedStatus, m_DataSource.DoorLockedStatusText, m_DataSource.DoorLockedStatusColor);

                        // Any status other than OnLine disables unlocking.
                        btUnlockDoor.Enabled = m_DataSource.PLOnlineStatus.Value == ULNodeStatus.OnLine;
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmControlPoint::UpdateAllControls  Exception  {0}", ex.ToString());
            }

        }

        public void UnHookEventHandlers()
        {
            // Does nothing when SubscribeToSource found no data source.
            if (m_DataSource != null)
                m_DataSource.Updated -= OnDataSourceUpdated;
        }
      }
}
