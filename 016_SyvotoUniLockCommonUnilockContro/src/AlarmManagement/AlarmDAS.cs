/*
 * Hosts the arming panel for one DAS group or local DAS and keeps it in step with live poller
 * data. Control point caches and area summaries feed DASStateConverter, whose DASValuesUpdated
 * drives DASStateController.SetState, whose Updated event reaches OnValuesUpdated and refreshes
 * the labels, indicators and button states. The arm, disarm and timed-arm buttons send MASTER
 * messages for the converter's master control point. An AlarmControlPoint child is built for each
 * pair passed in and stacked below the group box while control points are shown. Call
 * UnHookEventHandlers before dropping the control, since the dispatcher and each data source keep
 * a delegate to it until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Poller;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using System.Drawing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    /// <summary>
    /// Generell DAS-Funksjonaliteit for Tyverilarm
    /// </summary>
    public partial class AlarmDAS : UserControl
    {
        /// <summary>
        /// Vertical padding left under the last stacked AlarmControlPoint when the group box is
        /// grown.
        /// </summary>
        private const int DIST_BETWEEN_CTRLS = 12;
        /// <summary>
        /// Matches the designer height of gbDAS and of the control, so resetting to it removes the
        /// room taken by control points.
        /// </summary>
        private const int ALARMDAS_DEFAULT_HEIGHT = 108;


        public DASType LocalOrGroupDAS { get { return m_LocalOrGroupDAS; } }
        public int AlarmDASDefaultHeight { get { return ALARMDAS_DEFAULT_HEIGHT; } }

        /// <summary>
        /// Raised with the requested visibility and this control; the handler is expected to apply
        /// it, for example through ControlpointsVisible.
        /// </summary>
        public event Action<bool, AlarmDAS> ShowControlpoints;
        /// <summary>
        /// Forwards the OID from any child AlarmControlPoint link.
        /// </summary>
        public event Action<long> JumpToControlpoint;

        /// <summary>
        /// Setting this swaps the toggle text and arrow, then either stacks the control point
        /// children under the group box or removes them again.
        /// </summary>
        public bool ControlpointsVisible
        {
            get { return m_ControlpointsVisible; }
            set
            {
                m_ControlpointsVisible = value;
                SetShowControlpointsImageAndText();
                if (m_ControlpointsVisible)
                    PopulateControlpoints(m_ControlpointsUsedByDASGroup);
                else
                    DeleteKPunktControls();
            }
        }

        private DASType m_LocalOrGroupDAS;
        private bool m_ControlpointsVisible;
        private dbSessionInfo m_SessionInfo;
        private dbDASGroup m_DASGroup;
        private dbAlarmSetup m_AlarmSetup;
        private List<PLControlPoint> m_DataSourceEvents;
        private DASStateConverter m_Converter;
        private DASStateController m_Controller;
        private IEnumerable<ControlPointAndAlarmSetup> m_ControlpointAndAlarmSetups;
        private List<AlarmControlPoint> m_ControlpointsUsedByDASGroup;
               
        /// <summary>
        /// Creates an instance of AlarmDas.
        /// </summary>
        public AlarmDAS(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, bool showControlpoints, DASType dasType, 
            IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            InitializeComponent();
            InitializeForm(dasGroup, alarmSetup, showControlpoints, dasType, controlpointAndAlarmSetups);
        }

        /// <summary>
        /// Sends MASTER_Off for the master control point picked by the converter.
        /// </summary>
        private void BtUnArmDASClick(object sender, EventArgs eventArgs)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(m_SessionInfo, ClientToServerMessageType.MASTER_Off, 
                m_Converter.MasterControlpointOid);
        }

        private void BtArmDASClick(object sender, EventArgs eventArgs)
        {
            ULServiceClient.UniqueInstance.Data.MessageToPoller(m_SessionInfo, ClientToServerMessageType.MASTER_On,
                m_Converter.MasterControlpointOid);
        }

        /// <summary>
        /// Opens the arming-time dialog and does nothing if it is cancelled.
        /// </summary>
        private void BtArmDASTimeDependentClick(object sender, EventArgs eventArgs)
        {
            var timedArming = new ObjectTimeDelayedArming();
            if (timedArming.ShowDialog() != DialogResult.OK)
                return;

            DateTime timeValue = timedArming.ArmingTime;
            // Encodes the chosen time as minutes since midnight, so 18:30 gives 18 * 60 + 30 =
            // 1110; the date part is dropped.
            int time = timeValue.Hour * 60 + timeValue.Minute;
            // Any result other than OK is shown to the user as a warning.
            if(ULServiceClient.UniqueInstance.Data.MessageToPoller(m_SessionInfo, ClientToServerMessageType.MASTER_TimedOn, 
                m_Converter.MasterControlpointOid, time) != Types.UniLockDBResult.OK)
            {
                MessageBox.Show(UnilockResources.AlarmDAS_DelayedArmingNotAllowed, 
                    UnilockResources.AlarmDAS_DelayedArming, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached. It flips only the field and leaves the text,
        /// arrow and child layout to whichever handler sets ControlpointsVisible.
        /// </summary>
        private void BtShowControlPointsClick(object sender, EventArgs eventArgs)
        {
            if (ShowControlpoints != null)
            {
                m_ControlpointsVisible = !m_ControlpointsVisible;
                ShowControlpoints.Invoke(m_ControlpointsVisible, this);
            }
        }

        private void InitializeForm(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, bool showControlpoint, 
            DASType dasType, IEnumerable<ControlPointAndAlarmSetup> controlpointAndAlarmSetups)
        {
            m_SessionInfo = OperatorSession.SessionInfo;
            m_DASGroup = dasGroup;
            m_AlarmSetup = alarmSetup;

            // The converter receives every state input; the controller turns its values into the
            // GUI state.
            m_Converter = new DASStateConverter(alarmSetup, controlpointAndAlarmSetups);
            m_Controller = new DASStateController(new DASTextGenerator());
            m_DataSourceEvents = new List<PLControlPoint>();

            // These two links must exist before the area load and SubscribeToSource below push
            // their first values, or the initial state would never reach the labels.
            m_Converter.DASValuesUpdated += m_Controller.SetState;
            m_Controller.Updated += OnValuesUpdated;

            // Must be assigned before SetDASType, which reads the first pair for a local DAS
            // title.
            m_ControlpointAndAlarmSetups = controlpointAndAlarmSetups;
            SetDASType(dasType);
            m_ControlpointsUsedByDASGroup = new List<AlarmControlPoint>();
            // With no setup or no area OID, the converter gets no area summary here, and the
            // AreaViewChanged handler ignores every change.
            if (alarmSetup != null && alarmSetup.Area_OID.HasValue)
            {
                LDAreaSummary areaOverview;
                ULServiceClient.UniqueInstance.Data.Load_LDAreaOverview((long)alarmSetup.Area_OID, out areaOverview);
                m_Converter.OnAreaUpdate(areaOverview);
            }
            ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged += EventDispatcher_AreaViewChanged;

            if (m_ControlpointAndAlarmSetups != null)
            {
                foreach (var pair in m_ControlpointAndAlarmSetups)
                {
                    // Returns without subscribing if the poller has no data for this OID, but the
                    // child control is still created.
                    SubscribeToSource(pair.ControlPoint.OID);
                    var alarmControlPoint = new AlarmControlPoint(pair.ControlPoint, pair.AlarmSetup);
                    alarmControlPoint.JumpToControlpoint += JumpToControlpointLink;
                    m_ControlpointsUsedByDASGroup.Add(alarmControlPoint);
                }
            }
                                                           
            // Runs last so that PopulateControlpoints finds the filled list; with an empty list it
            // would return without adding anything.
            ControlpointsVisible = showControlpoint;
        }

        private void EventDispatcher_AreaViewChanged(AreaViewChanged areaViewChange)
        {
            // Only changes for the area of this alarm setup are forwarded; a null Area_OID never
            // matches.
            if (m_AlarmSetup != null && areaViewChange.OID == m_AlarmSetup.Area_OID)
                SafeInvoker.Call(() => m_Converter.OnAreaUpdate(areaViewChange.AreaSummary), this);
        }

        private void JumpToControlpointLink(long oid)
        {
            JumpToControlpoint?.Invoke(oid);
        }

        private void SubscribeToSource(long oid)
        {
            // Tries the client cache first and loads from the poller only on a miss.
            var cachedSource = UTPollerClient.State.GetControlpointData(oid);
            if (cachedSource == null)
                cachedSource = UTPollerClient.State.LoadControlpointData(oid, true);
            if (cachedSource != null)
            {
                // Pushes the current values at once so the converter starts from a known state
                // instead of waiting for the first change.
                m_Converter.OnDataSourceUpdated(cachedSource.OID, cachedSource);
                cachedSource.Updated += m_Converter.OnDataSourceUpdated;
                // Kept so UnHookEventHandlers can detach exactly the sources that were subscribed.
                m_DataSourceEvents.Add(cachedSource);
            }
        }

        private void OnValuesUpdated(IDasGuiState dasGuiState)
        {
            try
            {
                SafeInvoker.Call(() =>
                    {
                        PollerControlsUpdater.UpdateLabel(lbPersons, dasGuiState.PersonCount.Text);
                        PollerControlsUpdater.UpdateLabel(lbDASStatus, dasGuiState.DASText);
                        // Each armed value is narrowed to a byte and then used as an IOPortStatus
                        // for the indicator.
                        PollerControlsUpdater.UpdateStatusIndicatorForPort(siAlarm, (IOPortStatus)(byte)dasGuiState.AlarmArmed.Value);
                        PollerControlsUpdater.UpdateStatusIndicatorForPort(siDAS, (IOPortStatus)(byte)dasGuiState.DASArmed.Value);
                        // Each button follows the controller's flags, so an action that is not
                        // possible is disabled.
                        btUnArmDAS.Enabled = dasGuiState.DisarmPossible;
                        btArmDAS.Enabled = dasGuiState.ArmPossible;
                        btArmDASTimeDependent.Enabled = dasGuiState.ArmTimedPossible;
                    },
                    this);
            }
            catch
            {
            }
        }

        private void PopulateControlpoints(List<AlarmControlPoint> DASGroupUsedByKPunkter)
        {
            // A null or empty list leaves the current layout untouched.
            if (DASGroupUsedByKPunkter == null || DASGroupUsedByKPunkter.Count <= 0)
                return;

            // Clears earlier children and resets the height first, so gbDAS.Bottom below is 108
            // and stacking never starts from an older, larger size.
            DeleteKPunktControls();

            int position = gbDAS.Bottom;
            foreach (AlarmControlPoint KPunkt in DASGroupUsedByKPunkter)
            {
                // Children are stacked top to bottom; with two children of height 30 they sit at
                // 108 and 138, position ends at 168, and the group box becomes 180 high.
                KPunkt.Location = new System.Drawing.Point(1, position);
                gbDAS.Controls.Add(KPunkt);
                position += KPunkt.Height;
            }

            gbDAS.Size = new System.Drawing.Size(gbDAS.Width, position + DIST_BETWEEN_CTRLS);
            // The control grows with the group box so the parent layout can make room for the
            // stacked children.
            Height = gbDAS.Bottom;
        }

        private void DeleteKPunktControls()
        {
            gbDAS.Height = ALARMDAS_DEFAULT_HEIGHT;

            // Walks backwards because RemoveAt shifts later items down; only AlarmControlPoint
            // children are removed, the designer controls stay.
            for (int i = gbDAS.Controls.Count - 1; i >= 0; i--)
            {
                if (gbDAS.Controls[i] is AlarmControlPoint)
                {
                    gbDAS.Controls.RemoveAt(i);
                }
            }
        }

        private void SetDASType(DASType dasType)
        {
            m_LocalOrGroupDAS = dasType;
            pbDASImage.Visible = true;
            // A local DAS takes its title from the first control point; a group DAS uses the group
            // name. Any other type hides the icon and keeps the current title.
            if (dasType == DASType.LOCALDAS)
            {
                pbDASImage.Image = Properties.Resources.DAS2_16x16;
                if (m_ControlpointAndAlarmSetups != null)
                {
                    var pair = m_ControlpointAndAlarmSetups.FirstOrDefault();
                    if (pair != null)
                    {
                        gbDAS.Text = pair.ControlPoint.ObjectName;
                    }
                }
            }
            else if (dasType == DASType.GroupDAS)
            {
                pbDASImage.Image = Properties.Resources.DAS1_16x16;
                gbDAS.Text = m_DASGroup.ObjectName;
            }
            else
                pbDASImage.Visible = false;
        }

        private void SetShowControlpointsImageAndText()
        {
            if (ControlpointsVisible)
            {
                lbShowControlPoints.Text = Properties.Resources.HideControlPoints;
                btShowControlPoints.Image = Properties.Resources.arrowUp5x5;
            }
            else
            {
                lbShowControlPoints.Text = Properties.Resources.ShowControlPoints;
                btShowControlPoints.Image = Properties.Resources.arrowDown5x5;
            }
        }

        /// <summary>
        /// This detaches the data source handlers, the area handler and each child's handlers.
        /// </summary>
        public void UnHookEventHandlers()
        {
            ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged -= EventDispatcher_AreaViewChanged;

            foreach (PLControlPoint dataSource in m_DataSourceEvents)
            {
                dataSource.Updated -= m_Converter.OnDataSourceUpdated;
            }

            // Each child detaches its own handlers as well.
            foreach (var item in m_ControlpointsUsedByDASGroup)
            {
                item.UnHookEventHandlers();
            }
        }
    }
}
