/*
 * Abstract base for area-monitoring work items that run in two steps: ProcessModelChange calls the
 * subclass's CoreProcessing, then PostProcessing. Subclasses move people in or out of areas
 * through AddPersonToArea and RemovePersonFromArea, which hand the change to the model change
 * helper and log a passback when the event is flagged as one. PostProcessing goes through the
 * areas the helper reports as changed. For each DAS linked to such an area, it either schedules an
 * arm once the area is empty or sends a disarm, then has the helper notify clients. Subclasses set
 * three protected fields during CoreProcessing that steer those arm and disarm choices.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    public abstract class AreaEventWorkItemBase : IMultiStepWorkItem
    {
        /// <summary>
        /// Optional; when null, log entries are still built but the save-and-send calls are
        /// skipped.
        /// </summary>
        protected readonly IActivityLogPCFactory m_logCreator;
        protected readonly IPollerFactory m_PollerFactor;
        /// <summary>
        /// DAS control point known to be armed already; PostProcessing skips scheduling an arm for
        /// it, or for any group that contains it.
        /// </summary>
        protected long knowArmedDasControlPointOID;
        /// <summary>
        /// DAS control point just passed; PostProcessing skips disarming it (or its group), and
        /// SendDelayedDasArm reads its DoorUnlockTime as the delay.
        /// </summary>
        protected long passedControlPointOID;
        /// <summary>
        /// When true, the passedControlPointOID filter no longer blocks disarm messages.
        /// </summary>
        protected bool ignoreDasDisarmControlPointFilter;
        private readonly IModelChangeHelper m_ModelChangeHelper;

        protected AreaEventWorkItemBase(IPollerFactory pollerFactor, IModelChangeHelper modelChangeHelper, IActivityLogPCFactory logCreator = null)
        {
            m_PollerFactor = pollerFactor ?? throw new ArgumentNullException(nameof(pollerFactor));
            m_ModelChangeHelper = modelChangeHelper ?? throw new ArgumentNullException(nameof(modelChangeHelper));
            m_logCreator = logCreator;
        }

        /// <summary>
        /// CoreProcessing must change the model first so the helper's ChangedAreas is filled before
        /// PostProcessing reads it.
        /// </summary>
        public void ProcessModelChange(ModelContainer model)
        {
            CoreProcessing(model);
            PostProcessing(model);
        }

        public void PostProcessing(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            // With no people or no areas configured, nothing is armed or disarmed and clients get
            // no notification.
            if (model.PersonDictionary.Count == 0 || model.AreaConfigurations.Count == 0)
            {
                return;
            }
            ChangeDasStateForModifiedAreas(model);
            m_ModelChangeHelper.SendNotificationsToClients(model);
        }

        protected bool RemovePersonFromArea(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false)
        {
            // The passback log is written whatever the helper returns.
            bool result = m_ModelChangeHelper.RemoveAreaRelation(model, relationEvent, ignoreAntiPassback);
            if (relationEvent.IsPassback)
            {
                LogPassback(model, relationEvent);
            }
            return result;
        }

        protected bool AddPersonToArea(ModelContainer model, LDAreaRelationEvent relationEvent, bool ignoreAntiPassback = false)
        {
            bool result = m_ModelChangeHelper.AddAreaRelation(model, relationEvent, ignoreAntiPassback);
            if (relationEvent.IsPassback)
            {
                LogPassback(model, relationEvent);
            }
            return result;
        }

        private void LogPassback(ModelContainer model, LDAreaRelationEvent relationEvent)
        {
            // Passback entries are logged only for a known area with both antipassback and
            // antipassback logging enabled.
            if (!model.AreaConfigurations.TryGetValue(relationEvent.AreaOID, out AreaConfigurationModel area))
            {
                return;
            }
            if (!area.AreaConfiguration.AntipassbackEnabled)
            {
                return;
            }
            if (!area.AreaConfiguration.AntipassbackLogging)
            {
                return;
            }
            dbLogEntry logEntry = new dbLogEntry(PollingLogNumber.AreaMonitoringPersonPassbackEvent) //20018
            {
                ControlPointDateTime = relationEvent.EventTime,
                PersonOid = relationEvent.PersonOID,
                PersonName = relationEvent.PersonName,
                PersonGuid = relationEvent.PersonGuid,
                AreaOid = area.AreaConfiguration.OID,
                AreaName = area.AreaConfiguration.ObjectName,
                AreaGuid = area.AreaConfiguration.Guid,
                ControlPointOid = relationEvent.EventCauseOID,
                ControlPointName = relationEvent.EventCauseName,
                ControlPointGuid = relationEvent.EventCauseGuid,
            };
            // The entry is raised as an area-monitoring alarm only when the area also has
            // AntipassbackAlarm set.
            if (area.AreaConfiguration.AntipassbackAlarm)
            {
                logEntry.AlarmType = AlarmTypes.AreaMonitoring;
            }
           
            m_logCreator?.SaveAndSendLog(logEntry);
            model.LastProcessedLogId = logEntry.Oid; 
        }

        private void ChangeDasStateForModifiedAreas(ModelContainer model)
        {
            foreach (var changedArea in m_ModelChangeHelper.ChangedAreas)
            {
                // Computed once per changed area, before any DAS is checked; if even one person's
                // AreaRelations holds this area OID, it is false.
                var noMorePersonInArea = model.PersonDictionary.Values.All(p => !p.AreaRelations.ContainsKey(changedArea.AreaConfiguration.OID));

                // Keys are local DAS control point OIDs and values are area OIDs, so several local
                // DASs can belong to the same area.
                var relatedLocalDasEntries = model.LocalDASAreaDictionary.Where(kvp => kvp.Value == changedArea.AreaConfiguration.OID);
                foreach (var localDASKvp in relatedLocalDasEntries)
                {
                    // Only a control point that is online, is a local DAS and has its alarm output
                    // active gets a message.
                    LDControlPoint das = m_PollerFactor.GetPollerObjects().Controlpoints.FirstOrDefault(cp => cp.OID == localDASKvp.Key
                        && cp.IsOnline()
                        && cp.DasKind == DASType.LocalDAS
                        && cp.AlarmOutputActive);

                    if (das != null)
                    {
                        // Example: the area is now empty and this DAS is not the known-armed one,
                        // so an arm is scheduled. If the area is still occupied and this DAS is
                        // passedControlPointOID, no message is sent unless the ignore flag is set.
                        if (noMorePersonInArea && localDASKvp.Key != knowArmedDasControlPointOID)
                        {
                            SendDelayedDasArm(model, changedArea, das.OID);
                        }
                        else if (localDASKvp.Key != passedControlPointOID || ignoreDasDisarmControlPointFilter)
                        {
                            SendDasMessage(changedArea, das.OID, false);
                        }
                    }
                }

                // Keys here are DAS group OIDs, matched against each control point's DASGruppeOID,
                // not control point OIDs.
                var relatedGroupDasEntries = model.GroupDasAreaDictionary.Where(kvp => kvp.Value == changedArea.AreaConfiguration.OID);
                foreach (var groupDASKvp in relatedGroupDasEntries)
                {
                    // Collects every member of the group, including offline ones, so the filters
                    // below check the whole group.
                    var groupDASs = m_PollerFactor
                        .GetPollerObjects()
                        .Controlpoints
                        .Where(cp => cp.DasKind == DASType.GroupDAS && cp.DASGruppeOID == groupDASKvp.Key)
                        .ToList();

                    // Only the first online member with an active alarm output receives the
                    // message.
                    var das = groupDASs.FirstOrDefault(k => k.IsOnline() && k.AlarmOutputActive);

                    if (das != null)
                    {
                        // If any member of the group is the known-armed DAS, the arm is skipped
                        // for the whole group; the disarm filter works the same way with the
                        // passed DAS.
                        if (noMorePersonInArea && groupDASs.All(cp => cp.OID != knowArmedDasControlPointOID))
                        {
                            SendDelayedDasArm(model, changedArea, das.OID);
                        }
                        else if (groupDASs.All(cp => cp.OID != passedControlPointOID) || ignoreDasDisarmControlPointFilter)
                        {
                            SendDasMessage(changedArea, das.OID, false);
                        }
                    }
                }
            }
        }

        private void SendDasMessage(AreaConfigurationModel area, long controlPointOID, bool armDAS)
        {
            ClientToServerMessageType _type = armDAS
                ? ClientToServerMessageType.CTSMsgSwitch_Area_Monitoring_DAS_Armed
                : ClientToServerMessageType.CTSMsgSwitch_Area_Monitoring_DAS_Disarmed;
            var sessionInfo = new dbSessionInfo(
                AreaMonitoringOperator.Instance,
                BuiltInOperatorGroup.Instance,
                area.AreaConfiguration.ObjectName,
                SoftwareNumber.LogicOperatorServer);
            // SingleOrDefault throws if more than one thread reports this control point; if none
            // does, no message is sent.
            var pollerThread = m_PollerFactor.GetPollerObjects().ThreadList.SingleOrDefault(t => t.ThreadHasKPunkt(controlPointOID));
            pollerThread?.HandleMessageFromClientToPollerThread(
                sessionInfo,
                _type,
                controlPointOID,
                0);
        }

        private void SendDelayedDasArm(ModelContainer model, AreaConfigurationModel area, long controlPointOID)
        {
            // The delay comes from the passed control point's DoorUnlockTime, not from the DAS
            // being armed; it is zero when no control point has that OID.
            var doorUnlockTime = m_PollerFactor.GetPollerObjects().Controlpoints.Where(cp => cp.OID == passedControlPointOID).Select(cp => cp.DoorUnlockTime).SingleOrDefault();
            Task.Delay(TimeSpan.FromSeconds(doorUnlockTime)).ContinueWith(t =>
            {
                // Checks again after the delay, so a person who entered the area in the meantime
                // stops the arm; example: with DoorUnlockTime 10, the check runs after 10 seconds.
                if (model.PersonDictionary.Values.All(p => !p.AreaRelations.ContainsKey(area.AreaConfiguration.OID)))
                {
                    SendDasMessage(area, controlPointOID, true);
                }
            });
        }

        public abstract void CoreProcessing(ModelContainer model);
    }
}
