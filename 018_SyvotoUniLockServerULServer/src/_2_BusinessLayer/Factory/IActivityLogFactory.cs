/*
 * Hands out the activity-log handler, the log-entry factory handler and the alarm-log factory, and
 * offers Stop to end the factory's work.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm;
using PollerCommunication.Communication.LogEntryFactory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory
{
    public interface IActivityLogFactory
    {
        IActivityLogHandler GetActivityLogHandler();
        IActivityLogFactoryHandler GetActivityLogFactoryHandler();
        IAlarmLogFactory GetAlarmLogFactory();

        void Stop();
    }
}
