/*
 * Runs one XML maintenance log through LogFileWriteHandler. It starts under a new token, writes
 * one update, finishes, reads the log back, lists the tokens and removes the log's folder. Update
 * builds a person update item with an OK result for a given index.
 */
using System;
using System.IO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;
using Xunit;

namespace UniLock.Tests.Server
{
    public class LogFileWriteHandlerTests
    {
        private static LogFileItem Update(int index)
            => new LogFileItem(index, DateTime.Now, new LogFileFieldObject(UniLockObjectType.Person, "Hansen"), "Hansen",
                new LogFileFieldFunction(LogFileItemFunction.Update, "Update"), new LogFileFieldResult(LogFileItemResult.Ok, "Ok", string.Empty));

        [Fact]
        public void AnXmlMaintenanceLogWrittenUnderItsTokenIsReadBack()
        {
            using (var handler = new LogFileWriteHandler(null))
            {
                var setup = new LogFileSetupMaintenance();
                Assert.True(handler.StartNew(out var token, setup, LogFileType.Xml));
                Assert.True(handler.IsStarted(setup, token));

                Assert.True(handler.Write(setup, token, Update(1)));
                Assert.True(handler.Finish(setup, token));
                // A write after Finish is refused, so the log read back holds only the first item.
                Assert.False(handler.Write(setup, token, Update(2)));

                Assert.True(handler.Read(out LogFileRoot root, setup, token));
                Assert.Equal(1, root.Count);
                Assert.True(handler.GetAvailableTokens(out var tokens, setup));
                Assert.Contains(token, tokens);

                // The log is written to a folder on disk; deleting that folder recursively removes
                // what the test wrote.
                Assert.True(handler.GetFolderPath(out var folder, setup, token));
                Directory.Delete(folder, true);
            }
        }
    }
}
