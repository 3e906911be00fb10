using System;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model.LogAreaActions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    /// <summary>
    /// When an person swipes his card in an input the event is represented as a log in the log table.
    /// In this work item a log record is processed to determine if a person in or removed from an area.
    /// </summary>
    public class ProcessLogEntryWorkItem : AreaEventWorkItemBase
    {
        private readonly dbLogEntry m_ControlPointLogEntry;
        private ActionType m_ActionType;
        private bool m_IgnoreAntiPassback;

        private readonly ActionType[] m_HandledActionTypes =
        {
            ActionType.InReader,
            ActionType.InReaderNoAntiPassback,
            ActionType.OutReader,
            ActionType.OutReaderNoAntiPassback
        };

        public ProcessLogEntryWorkItem(dbLogEntry controlPointLogEntry, IModelChangeHelper modelChangeHelper, IPollerFactory pollerFactor, IActivityLogPCFactory logCreator = null) : base(pollerFactor, modelChangeHelper, logCreator)
        {
            m_ControlPointLogEntry = controlPointLogEntry ?? throw new ArgumentNullException(nameof(controlPointLogEntry));
            // The action type is fixed here from the log number, so CoreProcessing may only remap
            // it for star 255 inputs; an unknown log number throws from the lookup before any
            // processing.
            m_ActionType = LogActionList[m_ControlPointLogEntry.LogNumber];
        }

        /// <summary>
        /// The core processing for this work item
        /// </summary>
        /// <param name="model"></param>
        public override void CoreProcessing(ModelContainer model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));
            // With no people or no areas loaded there is nothing a log entry could change, so the
            // entry is skipped and LastProcessedLogId is left unchanged.
            if (model.PersonDictionary.Count == 0 || model.AreaConfigurations.Count == 0)
                return;

            if (m_ControlPointLogEntry.ControlPointDateTime == null)
                return;
            if (m_ControlPointLogEntry.ControlPointOid == null)
                return;
            if (m_ControlPointLogEntry.PersonOid == 0)
                return;

            // Star 255 on a star input reverses the reader direction, and
            // ignoreDasDisarmControlPointFilter is set so the remapped event bypasses the DAS
            // disarm filter.
            if (m_ActionType == ActionType.StarInputInReader && m_ControlPointLogEntry.StarNumber == 255)
            {
                // This is the case when a star input inreader is triggered with star 255. We would rather see this as an outreader
                // This disarms the controlpoint from being disarmed when bypassing a das.
                ignoreDasDisarmControlPointFilter = true;
                m_ActionType = ActionType.OutReader;
            }

            if (m_ActionType == ActionType.StarInputOutreader && m_ControlPointLogEntry.StarNumber == 255)
            {
                ignoreDasDisarmControlPointFilter = true;
                m_ActionType = ActionType.InReader;
            }

            // If this log entry is not an area log just return without doing anything.
            // Also the person from the log must be in the list of the observed persons else return
            if (!m_HandledActionTypes.Contains(m_ActionType))
                return;
            if (!model.PersonDictionary.TryGetValue(m_ControlPointLogEntry.PersonOid, out LDAreaMonitoringPerson person))
                return;

            // Entries older than the person's last event are dropped so a late log cannot undo a
            // newer state. Seconds are cut from the last event, so 10:15:40 compares as 10:15:00
            // and an entry at 10:15:20 is still processed.
            if (person.LastEvent != null && m_ControlPointLogEntry.ControlPointDateTime < person.LastEvent.EventTime.ResetSeconds())
                return;

            // Process the log /////////////////////////////////
            // Find area relations that is in the current controlpoint and can be affected
            // by the log entry and change them, 
            // Do first the actions that inserts a person into an area
            foreach (var areaConfiguration in model.AreaConfigurations.Values.Where(ac => ac.AreaBoundaries.ContainsKey(m_ControlPointLogEntry.ControlPointOid.Value)).ToList())
            {
                dbAreaBoundary  areaBoundary = areaConfiguration.AreaBoundaries[m_ControlPointLogEntry.ControlPointOid.Value];
                // This is recalculated for every boundary, because each area's boundary decides on
                // its own whether anti-passback applies there.
                CalculateIfAntiPassbackShouldBeIgnored( areaBoundary);

                if (m_ActionType == ActionType.InReader || m_ActionType == ActionType.InReaderNoAntiPassback)
                {
                    ProcessReaderAction(model, person, areaConfiguration, areaBoundary.InReaderAction);
                }
                else if (m_ActionType == ActionType.OutReader || m_ActionType == ActionType.OutReaderNoAntiPassback)
                {
                    ProcessReaderAction(model, person, areaConfiguration, areaBoundary.OutReaderAction);
                }
            }

            // Special case for anti-passback
            // If logentry is an inreader or an outreader and the the person is already in the area, this yould be recorded as an antipassback
            // The solution to this is to remove the person from the allowed areas and insert the person into the outside area. The person
            // cannot get access again until he has pressed an inreader again.
            foreach (var areaConfiguration in model.AreaConfigurations.Values.Where(a => person.AreaRelations.ContainsKey(a.AreaConfiguration.OID) && !a.AreaBoundaries.ContainsKey(m_ControlPointLogEntry.ControlPointOid.Value) && a != model.OutsideAreaView))
            {
                ProcessReaderAction(model, person, areaConfiguration, ReaderAction.NoAction);
            }

            // This is set only when the entry reaches this point, so entries that return early do
            // not advance the id.
            model.LastProcessedLogId = m_ControlPointLogEntry.Oid;
        }

        /// <summary>
        /// If any of the four condition of the below are met, the antipassback exception should be ignored.
        /// The reason is that the relation should not check when the person passed the input.
        /// </summary>
        /// <param name="areaBoundary"></param>
        private void CalculateIfAntiPassbackShouldBeIgnored(dbAreaBoundary   areaBoundary)
        {
            // The flag is reset first because it is a field shared across boundaries; a true value
            // left from an earlier area must not carry over.
            m_IgnoreAntiPassback = false;
            m_IgnoreAntiPassback = m_IgnoreAntiPassback || m_ActionType == ActionType.InReaderNoAntiPassback;
            m_IgnoreAntiPassback = m_IgnoreAntiPassback || m_ActionType == ActionType.OutReaderNoAntiPassback;
            // A boundary whose two readers both add, or both remove, cannot tell entry from exit,
            // so there is no direction to enforce.
            m_IgnoreAntiPassback = m_IgnoreAntiPassback || (areaBoundary.InReaderAction == ReaderAction.CheckAreaStatus && areaBoundary.OutReaderAction == ReaderAction.CheckAreaStatus);
            m_IgnoreAntiPassback = m_IgnoreAntiPassback || (areaBoundary.InReaderAction == ReaderAction.NoAction && areaBoundary.OutReaderAction == ReaderAction.NoAction);
        }

        /// <summary>
        /// Adds or removes a person to/from an relation for each area on a relevant controlpoint
        /// </summary>
        /// <param name="model"></param>
        /// <param name="person"></param>
        /// <param name="area"></param>
        /// <param name="action">The reader action to apply</param>
        private void ProcessReaderAction(ModelContainer model, LDAreaMonitoringPerson person, AreaConfigurationModel area, ReaderAction action)
        {
            var areaRelation = new LDAreaRelationEvent
            {
                PersonName = person.Name,
                PersonOID = person.OID,
                PersonGuid = person.Guid,
                AreaOID = area.AreaConfiguration.OID,
                AreaName = area.AreaConfiguration.ObjectName,
                AreaGuid = area.AreaConfiguration.Guid,
                EventTime = m_ControlPointLogEntry.ControlPointDateTime ?? m_ControlPointLogEntry.PcDateTime,
                EventCauseName = m_ControlPointLogEntry.ControlPointName,
                EventCauseOID = m_ControlPointLogEntry.ControlPointOid ?? 0,
                EventCauseGuid = m_ControlPointLogEntry.ControlPointGuid,
            };

            if (action == ReaderAction.CheckAreaStatus)
            {
                // Insert an relation in the area
                areaRelation.EventType = LDAreaRelationEventTypeEnum.PersonInputAddToArea;
                if (AddPersonToArea(model, areaRelation, m_IgnoreAntiPassback))
                {
                    // Only a real change is logged; when the person is already in the area or the
                    // add is refused, no record is written.
                    LogChange(PollingLogNumber.N20021_EventPersonRelationAdd, areaRelation, model);
                }
                // This is recorded even when the add did nothing, so the base class sees which
                // control point was passed.
                passedControlPointOID = m_ControlPointLogEntry.ControlPointOid ?? 0;
            }
            else if (action == ReaderAction.NoAction)
            {
                // Remove an relation from the area
                areaRelation.EventType = LDAreaRelationEventTypeEnum.PersonInputRemoveFromArea;
                if (RemovePersonFromArea(model, areaRelation, m_IgnoreAntiPassback))
                {
                    LogChange(PollingLogNumber.N20022_EventPersonRelationRemove, areaRelation, model);
                }

                passedControlPointOID = m_ControlPointLogEntry.ControlPointOid ?? 0;
            }
        }

        /// <summary>
        /// Creates an AreaLog record in the log table and a log in the Notepad
        /// </summary>
        private void LogChange(PollingLogNumber action, LDAreaRelationEvent relation, ModelContainer model)
        {
            var areaLog = new dbLogEntry(action)
            {
                PersonOid = relation.PersonOID,
                PersonName = relation.PersonName,
                PersonGuid = relation.PersonGuid,
                AreaOid = relation.AreaOID,
                AreaName = relation.AreaName,
                ControlPointDateTime = m_ControlPointLogEntry.ControlPointDateTime,
                ControlPointOid = m_ControlPointLogEntry.ControlPointOid,
                ControlPointName = m_ControlPointLogEntry.ControlPointName,
                ControlPointGuid = m_ControlPointLogEntry.ControlPointGuid,
                ControlPointLid = m_ControlPointLogEntry.ControlPointLid,
                AreaGuid = relation.AreaGuid,
            };

            // Asyncronous call to save to the log table and to the Notepad
            m_logCreator?.SaveAndSendLog(areaLog);

            // The id of the newly created area log replaces the id of the source entry, so after
            // processing the model holds whichever was written last.
            model.LastProcessedLogId = areaLog.Oid;
        }
    }
}
