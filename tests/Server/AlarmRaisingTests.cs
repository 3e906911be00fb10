/*
 * Routes the activity-log writes of a backup and an import into a real AlarmLogBuffer through
 * faked log interfaces. Each test then checks that exactly one log was written and that the buffer
 * holds no alarm.
 */
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DbTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.Types.UniqueIndex;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The logs of a successful backup and of an error-free import reach the server's alarm buffer
    /// (which holds the alarms the alarm overview shows) without being held there as alarms.
    /// </summary>
    public class AlarmRaisingTests
    {
        /// <summary>
        /// The buffer's checker is a fake that answers null to every call.
        /// </summary>
        private readonly AlarmLogBuffer m_Alarms = new AlarmLogBuffer(InterfaceFake<IActivityLogChecker>.Create((name, args) => null));
        private readonly UniqueIdFactory m_Ids = new UniqueIdFactory();
        private int m_Logged;

        /// <summary>
        /// Serves as the answer function for the faked interfaces. Only AddLog has an effect: it
        /// counts the entry and adds it to the buffer with an id from m_Ids, keyed on the entry's
        /// PC time. Any other call returns null.
        /// </summary>
        private object Log(string name, object[] args)
        {
            if (name == "AddLog")
            {
                m_Logged++;
                // Passing the entry through Add lets the buffer itself decide whether to hold it
                // as an alarm, which is what the Count assertions check.
                m_Alarms.Add(new LDLogEntryId(m_Ids.Get(((dbLogEntry)args[0]).PcDateTime), (dbLogEntry)args[0]));
            }
            return null;
        }

        [Fact]
        public void ASuccessfulBackupIsNoAlarm()
        {
            var backup = new BackupManipulatorOperation(null, InterfaceFake<IActivityLogHandler>.Create(Log));
            bool logResult = true, startLogged = true;

            // Reports an OK result with the backup file as the user message, as for a finished
            // backup; logResult and startLogged both go in as true.
            backup.SaveProgress(ref logResult, ref startLogged, "UniLockData", new ProgressEvent { ProgressResult = DatabaseOperation.Result.OK, UserMessage = "UniLockData.bak" });

            Assert.Equal(1, m_Logged);
            Assert.Equal(0, m_Alarms.Count);
        }

        [Fact]
        public void AnErrorFreeImportIsNoAlarm()
        {
            // Log is also the factory's answer function, so an AddLog call reached through the
            // factory is counted in m_Logged.
            var imports = new DataImportChannelManipulator(InterfaceFake<IBusinessLayerFactory>.Create(Log), null, null);

            // Channel A, an empty string and the file name import.xml; the counts 12, 0, 0 are the
            // summary this test treats as error-free.
            imports.SaveLogSummary(new ImportDriverSetupFile(DataExchangeChannelNumber.ChannelA, true, true, string.Empty, "import.xml"), 12, 0, 0);

            Assert.Equal(1, m_Logged);
            Assert.Equal(0, m_Alarms.Count);
        }
    }
}
