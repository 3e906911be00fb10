/*
 * Exercises two failure paths of the server's alarm handling with faked collaborators. In the
 * first, an alarm reset's database call returns Error. In the second, an AlarmChecker's only alarm
 * throws on its first Check.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Alarm;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The server's alarms: an operator's alarm reset that the database refuses, and the alarm
    /// checker after one check failed.
    /// </summary>
    public class AlarmTests
    {
        [Fact]
        public void AnAlarmResetTheDatabaseRefusesIsNotReportedAsDone()
        {
            // Only AlarmReset is answered, with Error; ResetAlarmLogs must carry that into a
            // result that is not OK.
            var handler = new ActivityLogHandler(InterfaceFake<ILogEntryManipulator>.Create((name, args) =>
                name == "AlarmReset" ? UniLockDBResult.Error : null), null);

            var result = handler.ResetAlarmLogs(new List<long> { 1001, 1002 }, null);

            Assert.False(result.IsOk);
        }

        [Fact]
        public void TheAlarmCheckerGoesOnAfterACheckFailed()
        {
            int checks = 0;
            var checkedAgain = new ManualResetEventSlim();
            // The fake alarm asks to be checked again one second later, so a second Check can
            // follow the failed first one.
            var alarm = InterfaceFake<IAlarm>.Create((name, args) =>
            {
                if (name == "Check")
                {
                    // The first check fails once, e.g. a lookup that is briefly unavailable.
                    if (Interlocked.Increment(ref checks) == 1) throw new InvalidOperationException("lookup failed");
                    // Signals only from the second Check on, which proves the checker survived the
                    // exception.
                    checkedAgain.Set();
                }
                if (name == "GetNextCheckTime") return DateTime.UtcNow.AddSeconds(1);
                return null;
            });
            var alarms = new SynchronizedCollection<IAlarm> { alarm };
            // GetAlarms returns the synchronized list holding the one fake alarm.
            var checker = new AlarmChecker(InterfaceFake<IAlarmLogList>.Create((name, args) => name == "GetAlarms" ? alarms : null));

            checker.Start();
            try
            {
                // Waits up to ten seconds, well past the one-second next check time.
                Assert.True(checkedAgain.Wait(10000));
            }
            finally
            {
                // Stop runs in finally, so the checker is stopped even when the wait fails.
                checker.Stop();
            }
        }
    }
}
