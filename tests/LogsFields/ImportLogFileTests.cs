/*
 * Writes an import log through the server's log file handler and reads it back. StartNew opens a
 * log and hands out a token. Write then adds a created-person item and a persistence summary, and
 * Finish closes the log before Read opens it again. The handler is disposed by using, and the
 * folder reported by GetFolderPath is deleted at the end.
 */
using System;
using System.IO;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class ImportLogFileTests
    {
        // An import writes its person results and summary through the server's log file handler,
        // as ImportLoggingHandler.WriteLog does (GetItem makes the log items), and reads them back.
        [Fact]
        public void ImportResultsAreWrittenAndReadBack()
        {
            using (var handler = new LogFileWriteHandler(null))
            {
                var setup = new LogFileSetupImport(LogFileSubFolderId.Conversion);
                // The token ties the later Write, Finish, Read and GetFolderPath calls to this one
                // log, and each of them is also given the same setup.
                Assert.True(handler.StartNew(out var token, setup, LogFileType.Xml));

                Assert.True(handler.Write(setup, token, LogFileItemData.ObjectCreateOk(1, DateTime.Now, UniLockObjectType.Person, "Hansen", "XML")));
                Assert.True(handler.Write(setup, token, LogFileItemData.ObjectPersistenceSummary(DateTime.Now, UniLockObjectType.Person, 1, 0, 0)));
                Assert.True(handler.Finish(setup, token));

                Assert.True(handler.Read(out LogFileRoot root, setup, token));
                // The read-back results must appear in the order the items were written.
                Assert.Equal(new[] { LogFileItemResult.OkObjectCreate, LogFileItemResult.SummaryObjectPersistence },
                    root.ToEnumerable().Select(i => i.Result.Value).ToArray());
                Assert.True(handler.GetFolderPath(out var folder, setup, token));
                // The folder is deleted recursively because it still holds the written log file.
                Directory.Delete(folder, true);
            }
        }
    }
}
