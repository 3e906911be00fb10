/*
 * Runs one NOX conversion write into a CSV file under a fresh temporary folder and checks that the
 * writer's result, passed to ExportResultLogger, becomes exactly one ExchangeExportWriteOk entry.
 * A faked activity log handler records the log number of each AddLog call. The converter's
 * ActionPerformed event is wired to the logger by hand, and the folder is removed in finally.
 */
using System.Collections.Generic;
using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ActionLogger;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ExportWriteLogTests
    {
        [Fact]
        public void ASuccessfulExportWriteIsLogged()
        {
            // A random name under the temp path keeps runs apart; the folder is not created here.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // The file receiver targets persons.csv inside that folder.
                var receiver = new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, folder, "persons.csv"), null);
                var converter = new TaskConverterNox(
                    new ExportDataCreaterNox(null, new List<ExportDriverSetupNoxOperatorProfile>(), null, false, false),
                    new OutputWriterCsv(receiver, ';', false, true));
                var logs = new List<PollingLogNumber>();
                // Only AddLog calls are recorded, taking the dbLogEntry from their first argument;
                // every call returns null.
                var logger = new ExportResultLogger(InterfaceFake<IActivityLogHandler>.Create((name, args) =>
                {
                    if (name == "AddLog") logs.Add(((dbLogEntry)args[0]).LogNumber);
                    return null;
                }));
                // As the export driver engine passes its writer's results on to the export result logger.
                converter.ActionPerformed += (description, code, oid) => logger.OnActionPerformed(folder, description, code, oid, 1, "Nox");

                // An empty queue: the write runs with no tasks, and the queue is passed by ref as
                // Write's signature requires.
                ITaskQueue tasks = new TaskQueue();
                Assert.True(converter.Write(ref tasks, out _));

                // Assert.Single demands exactly one log entry, not one per action.
                Assert.Equal(PollingLogNumber.ExchangeExportWriteOk, Assert.Single(logs));
            }
            finally
            {
                // Runs even when an assertion fails; the existence check covers a write that never
                // created the folder.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }
    }
}
