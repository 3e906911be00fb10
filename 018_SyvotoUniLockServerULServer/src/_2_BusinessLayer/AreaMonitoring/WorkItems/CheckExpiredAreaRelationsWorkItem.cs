/*
 * Finds every area relation, across all people in the model, whose stay expiration time is earlier
 * than the current local time. Each match is marked as a stay-expired event caused by the area
 * monitoring operator, the person is removed from that area, and a log entry is written for it.
 * The logic lives in an override of the base class's CoreProcessing and uses the base
 * RemovePersonFromArea.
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
    /// <summary>
    /// Checks if an area relation has passed its stay expiration time
    /// </summary>
    public class CheckExpiredAreaRelationsWorkItem : AreaEventWorkItemBase
    {
        public CheckExpiredAreaRelationsWorkItem(IPollerFactory pollerFactor, IActivityLogPCFactory logCreator, IModelChangeHelper modelChangeHelper) : base(pollerFactor, modelChangeHelper, logCreator)
        {
        }

        /// <summary>
        /// Checks for every person in every area if they have passed their limit.
        /// </summary>
        /// <param name="model"></param>
        public override void CoreProcessing(ModelContainer model)
        {
            // The time is read once, so every relation in this pass is compared against and
            // stamped with the same moment.
            var checkTimer = DateTime.Now;

            // A relation with a null StayExpirationTime is skipped, so it never expires here;
            // ToList materialises the matches before RemovePersonFromArea runs on the model inside
            // the loop.
            foreach (LDAreaRelationEvent rel in model.PersonDictionary.Values.SelectMany(person => person.AreaRelations.Values).Where(rel => rel.StayExpirationTime != null && rel.StayExpirationTime < checkTimer).ToList())
            {
                // The event fields are filled in before RemovePersonFromArea is called, and that
                // call receives this same relation object.
                rel.EventTime = checkTimer;
                rel.EventCauseName = AreaMonitoringOperator.Instance.ObjectName;
                rel.EventCauseOID = AreaMonitoringOperator.Instance.OID;
                rel.EventCauseGuid = AreaMonitoringOperator.Instance.Guid;
                rel.EventType = LDAreaRelationEventTypeEnum.StayExpired;

                RemovePersonFromArea(model, rel, false);
                var sessionInfo = new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.s125UlServer);

                // The relation's area must be present in AreaConfigurations for the indexer below;
                // the alarm type is NoPlayBackOvertime only when that area's
                // MaximumStayTimeExcededAlarm flag is set.
                var areaLog = new dbLogEntry(PollingLogNumber.N20019_PersonNoPlaybackArea, sessionInfo)
                {
                    PersonOid = rel.PersonOID,
                    PersonName = rel.PersonName,
                    PersonGuid = rel.PersonGuid,
                    AreaOid = rel.AreaOID,
                    AreaName = rel.AreaName,
                    AlarmType = model.AreaConfigurations[rel.AreaOID].AreaConfiguration.MaximumStayTimeExcededAlarm ? AlarmTypes.NoPlayBackOvertime : AlarmTypes.None,
                    AreaGuid = rel.AreaGuid
                };

                // The log is saved and sent only when a log creator was supplied.
                m_logCreator?.SaveAndSendLog(areaLog);

                // Each expired relation overwrites this value, so after the loop it holds the Oid
                // of the last log created.
                model.LastProcessedLogId = areaLog.Oid;
            }
        }
    }
}
