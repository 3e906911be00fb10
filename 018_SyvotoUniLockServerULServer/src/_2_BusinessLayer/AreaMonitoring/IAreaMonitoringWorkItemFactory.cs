/*
 * Builds one IWorkItem for each kind of area monitoring change, from area and person updates and
 * log entries to model loading, state saving and license updates. Each change then runs through
 * the shared ProcessModelChange call.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring
{
    public interface IAreaMonitoringWorkItemFactory
    {
        IWorkItem GetUpdateAreaWorkItem(dbArea area, List<dbAreaBoundary> areaBoundaries);
        IWorkItem GetUpdatePersonWorkItem(dbPerson person);
        IWorkItem GetLogEntryProcessor(dbLogEntry logEntry);
        IWorkItem GetObjectDeleteWorkItem(long oid);
        IWorkItem GetUpdateControlPointAlarmSetupWorkItem(dbAlarmSetup alarmSetup);
        IWorkItem GetUpdateDasGroupAlarmSetupWorkItem(long oid, dbAlarmSetup alarmSetup);
        IWorkItem GetLoadModelWorkItem();
        IWorkItem GetLoadMonitoringStateWorkItem();
        IWorkItem GetLoadAndProcessLogDatabaseWorkItem();
        /// <summary>
        /// Takes the same people, target areas, source areas and session as
        /// IAreaMonitoringLogic.MovePeople.
        /// </summary>
        IWorkItem GetMovePeopleWorkItem(List<long> personList, List<long> addToAreaList, List<long> removeFromAreaList, dbSessionInfo sessionInfo);
        IWorkItem GetEmptyAreaWorkItem(List<long> areasToEmpty, dbSessionInfo sessionInfo);
        IWorkItem GetCheckExpiredAreaRelationsWorkItem();
        IWorkItem GetTimetableRelatedChangeWorkItem();
        IWorkItem GetHandelLicenseUpdateWorkItem();
        /// <summary>
        /// forceStateSave defaults to false, so the save is unforced unless the caller passes true.
        /// </summary>
        IWorkItem GetSaveMonitoringStateWorkItem(bool forceStateSave = false);
        IWorkItem GetModelLoadCompleteWorkItem();
    }
}
