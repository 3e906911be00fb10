/*
 * Reacts to a control point log entry that marks a DAS as armed by clearing the area the DAS
 * guards. It finds the area through the local or group DAS map and removes every person still
 * related to it, in name order. Each removal goes through the base class and also writes a
 * forced-remove log entry. It then records the DAS as both passed and known-armed, so the base
 * PostProcessing neither re-arms nor disarms it.
 */
using System;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    internal class ProcessDASArmedLogEntryWorkItem : AreaEventWorkItemBase
    {
        private readonly dbLogEntry m_ControlPointLogEntry;

        public ProcessDASArmedLogEntryWorkItem(
            dbLogEntry controlPointLogEntry,
            IModelChangeHelper modelChangeHelper,
            IPollerFactory pollerFactory,
            IActivityLogPCFactory logCreator = null)
            : base(pollerFactory, modelChangeHelper, logCreator)
        {
            // The log entry is required, while the log creator may be null.
            m_ControlPointLogEntry = controlPointLogEntry ?? throw new ArgumentNullException(nameof(controlPointLogEntry));
        }

        public override void CoreProcessing(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            // Without people or areas there is nothing to remove, and the DAS fields below stay at
            // zero.
            if (model.PersonDictionary.Count == 0 || model.AreaConfigurations.Count == 0)
            {
                return;
            }
            if (!m_ControlPointLogEntry.ControlPointOid.HasValue)
            {
                return;
            }
            if (!m_ControlPointLogEntry.ControlPointDateTime.HasValue)
            {
                return;
            }
            // Only log numbers that LogAreaActions maps to DASArmed are handled; any other entry
            // returns before the DAS fields are set.
            if (LogAreaActions.LogActionList[m_ControlPointLogEntry.LogNumber] != LogAreaActions.ActionType.DASArmed)
            {
                return;
            }
            // Null when the control point is unknown or its DAS is not mapped to an area; the
            // fields are still set below in that case.
            long? areaOid = GetDASArea(model, m_ControlPointLogEntry.ControlPointOid.Value);
            if (areaOid.HasValue && model.AreaConfigurations.TryGetValue(areaOid.Value, out AreaConfigurationModel area))
            {
                // Ordering by name makes removals and their log entries come out alphabetically.
                foreach (var person in model.PersonDictionary.Values.Where(p => p.AreaRelations.ContainsKey(areaOid.Value)).OrderBy(p => p.Name))
                {
                    var relationEvent = new LDAreaRelationEvent
                    {
                        PersonName = person.Name,
                        PersonOID = person.OID,
                        PersonGuid = person.Guid,
                        AreaOID = area.AreaConfiguration.OID,
                        AreaName = area.AreaConfiguration.ObjectName,
                        AreaGuid = area.AreaConfiguration.Guid,
                        EventTime = m_ControlPointLogEntry.ControlPointDateTime ?? m_ControlPointLogEntry.PcDateTime,
                    };

                    // The person named in the DAS log entry is given the control point as the
                    // cause, and everyone else is attributed to the area monitoring operator.
                    if (m_ControlPointLogEntry.PersonOid == person.OID)
                    {
                        relationEvent.EventCauseName = m_ControlPointLogEntry.ControlPointName;
                        relationEvent.EventCauseOID = m_ControlPointLogEntry.ControlPointOid.GetValueOrDefault();
                        relationEvent.EventCauseGuid = m_ControlPointLogEntry.ControlPointGuid;
                    }
                    else
                    {
                        relationEvent.EventCauseName = AreaMonitoringOperator.Instance.ObjectName;
                        relationEvent.EventCauseOID = AreaMonitoringOperator.Instance.OID;
                        relationEvent.EventCauseGuid = AreaMonitoringOperator.Instance.Guid;
                    }

                    relationEvent.EventType = LDAreaRelationEventTypeEnum.Remove;
                    RemovePersonFromArea(model, relationEvent);
                    // Passing a null area name to the session info means the forced-remove entry
                    // carries the area only in its own fields.
                    var sessionInfo = new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.LogicOperatorServer);
                    var logEntry = new dbLogEntry(PollingLogNumber.AreaMonitoringDasForceRemoveEvent, sessionInfo)
                    {
                        PersonOid = person.OID,
                        PersonName = person.Name,
                        PersonGuid = person.Guid,
                        AreaOid = area.AreaConfiguration.OID,
                        AreaName = area.AreaConfiguration.ObjectName,
                        AreaGuid = area.AreaConfiguration.Guid,
                    };
                    m_logCreator?.SaveAndSendLog(logEntry);
                    // Overwritten for each person and then again after the loop, so the armed
                    // entry's Oid is the value that is kept.
                    model.LastProcessedLogId = logEntry.Oid; 
                }
            }
            //store the last passed DAS to get a feedback when the DAS is armed again
            this.passedControlPointOID = m_ControlPointLogEntry.ControlPointOid.Value;
            // Setting both fields to the same OID means that, in PostProcessing, this DAS (or its
            // group) gets no arm, and no disarm unless ignoreDasDisarmControlPointFilter is set.
            this.knowArmedDasControlPointOID = m_ControlPointLogEntry.ControlPointOid.Value;
            model.LastProcessedLogId = m_ControlPointLogEntry.Oid; 
        }

        private long? GetDASArea(ModelContainer model, long controlPointOid)
        {
            long? areaOID = null;
            // cp is null when the poller objects do not know the OID, which gives a null area.
            m_PollerFactor.GetPollerObjects().FindControlPoint(controlPointOid, out var cp);
            if (cp != null)
            {
                if (cp.DasKind == DASType.LocalDAS)
                {
                    if (model.LocalDASAreaDictionary.ContainsKey(cp.OID))
                    {
                        areaOID = model.LocalDASAreaDictionary[cp.OID];
                    }
                }
                else if (cp.DasKind == DASType.GroupDAS)
                {
                    // Group DASs are looked up by their group OID rather than their own control
                    // point OID.
                    if (model.GroupDasAreaDictionary.ContainsKey(cp.DASGruppeOID))
                    {
                        areaOID = model.GroupDasAreaDictionary[cp.DASGruppeOID];
                    }
                }
            }
            return areaOID;
        }
    }
}
