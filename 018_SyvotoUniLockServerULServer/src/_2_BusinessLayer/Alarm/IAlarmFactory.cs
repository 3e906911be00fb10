/*
 * Takes log entries in and publishes IAlarm instances through the NewAlarm event.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public interface IAlarmFactory
    {
        event Action<IAlarm> NewAlarm;

        void AddLogEntry(dbLogEntry log);
        
    }
}
