using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using PollerCommunication.Communication.LogEntryFactory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogEntryFactory
{
    /// <summary>
    /// The activity log entries the server writes itself (poller events and low system resources).
    /// Saving goes through the activity log handler, which also tells the clients.
    /// </summary>
    public class ActivityLogPCFactory : IActivityLogPCFactory
    {
        private readonly IActivityLogHandler m_ActivityLogHandler;

        public ActivityLogPCFactory(IDataManipulationHandler dataManipulation, IActivityLogHandler activityLogHandler)
        {
            m_ActivityLogHandler = activityLogHandler;
        }

        public void SaveAndSendLog(dbLogEntry logEntry)
        {
            m_ActivityLogHandler.AddLog(logEntry);
        }

        public dbLogEntry CreatePollerLog(PollingLogNumber logNumber, LDControlPoint controlPoint = null, LDPerson person = null, bool saveLog = true, bool sendLog = false, AlarmTypes alarmType = 0)
        {
            dbLogEntry log = new dbLogEntry(logNumber) { AlarmType = alarmType };

            if (controlPoint != null)
            {
                log.ControlPointOid = controlPoint.OID;
                log.ControlPointName = controlPoint.Name;
                log.ControlPointGuid = controlPoint.Guid;
            }

            if (person != null)
            {
                log.PersonOid = person.OID;
                log.PersonName = person.Name;
                log.PersonGuid = person.Guid;
            }

            // The activity log handler tells the clients of every entry it saves, so an entry to
            // be sent is saved as well.
            if (saveLog || sendLog)
                SaveAndSendLog(log);

            return log;
        }

        public dbLogEntry CreateLogSystemResourcesLowDrive(double spaceAvailable, string driveName)
        {
            return CreateSpaceLog(PollingLogNumber.SystemResourcesLowDrive, UniLockFormatUtils.FileSize((long)spaceAvailable), driveName);
        }

        public dbLogEntry CreateLogSystemResourcesLowDataDB(double spaceAvailable)
        {
            return CreateSpaceLog(PollingLogNumber.SystemResourcesLowDataDB, string.Format("{0:0.#} %", spaceAvailable), null);
        }

        public dbLogEntry CreateLogSystemResourcesLowLogDB(double spaceAvailable)
        {
            return CreateSpaceLog(PollingLogNumber.SystemResourcesLowLogDB, string.Format("{0:0.#} %", spaceAvailable), null);
        }

        public dbLogEntry CreateLogSystemResourcesLowBackupSourceDrive(double spaceAvailable, string driveName)
        {
            return CreateSpaceLog(PollingLogNumber.SystemResourcesLowBackupSourceDrive, UniLockFormatUtils.FileSize((long)spaceAvailable), driveName);
        }

        public dbLogEntry CreateLogSystemResourcesLowBackupTargetDrive(double spaceAvailable, string driveName)
        {
            return CreateSpaceLog(PollingLogNumber.SystemResourcesLowBackupTargetDrive, UniLockFormatUtils.FileSize((long)spaceAvailable), driveName);
        }

        private static dbLogEntry CreateSpaceLog(PollingLogNumber logNumber, string spaceAvailable, string driveName)
        {
            dbLogEntry log = new dbLogEntry(logNumber);
            log.SetStringValue(ElementStringValues.MemorySpace, spaceAvailable);
            if (driveName != null)
                log.DriveLetter = driveName;
            return log;
        }
    }

    /// <summary>
    /// Hands out the server's activity log factory.
    /// </summary>
    public class ActivityLogFactoryHandler : IActivityLogFactoryHandler
    {
        public ActivityLogFactoryHandler(IDataManipulationHandler dataManipulation, IActivityLogHandler activityLogHandler)
        {
            PCLog = new ActivityLogPCFactory(dataManipulation, activityLogHandler);
        }

        public IActivityLogPCFactory PCLog { get; }
    }
}
