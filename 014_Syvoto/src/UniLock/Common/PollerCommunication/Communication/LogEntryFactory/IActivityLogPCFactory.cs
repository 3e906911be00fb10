/*
 * Declares a factory contract for activity log entries. A general method builds a poller log from
 * a log number, with an optional control point, person and alarm type. Five more methods build
 * low-resource entries from an available-space value, some with a drive name.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory
{
  public interface IActivityLogPCFactory
  {
    void SaveAndSendLog(dbLogEntry logEntry);
    /// <summary>
    /// By default the entry is saved and not sent, and alarm type 0 is used when none is given.
    /// </summary>
    dbLogEntry CreatePollerLog(PollingLogNumber logNumber, LDControlPoint controlPoint = null, LDPerson person = null, bool saveLog = true, bool sendLog = false, AlarmTypes alarmType = 0);

    dbLogEntry CreateLogSystemResourcesLowDrive(double spaceAvailable, string driveName);
    dbLogEntry CreateLogSystemResourcesLowDataDB(double spaceAvailable);
    dbLogEntry CreateLogSystemResourcesLowLogDB(double spaceAvailable);
    dbLogEntry CreateLogSystemResourcesLowBackupSourceDrive(double spaceAvailable, string driveName);
    dbLogEntry CreateLogSystemResourcesLowBackupTargetDrive(double spaceAvailable, string driveName);
  }
}
