/*
 * Declares only Start and Stop for the alarm checking component.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm
{
    public interface IAlarmChecker
    {
        void Start();

        void Stop();
    }
}
