/*
 * Checks that an export whose CSV file cannot be written keeps running. A task converter is built
 * on a file receiver whose folder lies under an existing temporary file, and it is written twice.
 * Each call returns false, and the WriteFailed event reports a growing count each time. The
 * blocking file is created first and deleted in finally, so the broken path exists only while the
 * test runs.
 */
using System.Collections.Generic;
using System.IO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.Receiver.File;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.TaskConverter;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class ExportWriteRetryTests
    {
        // The Nox export's CSV file cannot be written (its folder would lie under a file): the write
        // fails without stopping the engine, and the next round tries again.
        [Fact]
        public void FailedCsvWriteIsCountedAndTriedAgain()
        {
            // GetTempFileName creates an empty file, so no directory can ever be created beneath
            // this path; that is what makes every write fail.
            string blocker = Path.GetTempFileName();
            try
            {
                // Only the folder argument matters here: it joins the blocker file with a
                // subfolder name, so the target folder can never exist.
                var receiver = new ReceiverFile(new ExchangeDriverSetupFilePath(false, string.Empty, Path.Combine(blocker, "nox"), "persons.csv"), null);
                var converter = new TaskConverterNox(
                    new ExportDataCreaterNox(null, new List<ExportDriverSetupNoxOperatorProfile>(), null, false, false),
                    new OutputWriterCsv(receiver, ';', false, true));
                var failures = new List<int>();
                // Each reported number is recorded. The assertion expects 1 and then 2, so the
                // count carries over from one Write call to the next rather than starting again.
                converter.WriteFailed += failures.Add;

                ITaskQueue tasks = new TaskQueue();
                // Write reports the failed write by returning false instead of throwing, and
                // calling it again with the same queue shows the converter tries once more.
                Assert.False(converter.Write(ref tasks, out _));
                Assert.False(converter.Write(ref tasks, out _));

                Assert.Equal(new[] { 1, 2 }, failures);
            }
            finally
            {
                File.Delete(blocker);
            }
        }
    }
}
