using System;
using System.Collections.Generic;
using System.IO;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.LogFile;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    /// <summary>The server's import log for a channel (ImportLoggingHandler over the log file writer).</summary>
    public class ImportLogTests
    {
        private static ImportLoggingHandler Logging(LogFileWriteHandler writer)
            => new ImportLoggingHandler(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>> { ["GetLogFileWriteHandler"] = a => writer }),
                new ImportDriverSetup(DataExchangeChannelNumber.ChannelA));

        /// <summary>
        /// The database-not-attached error the file import (ImportFileTask) and the editor's old-database import
        /// (DatabaseImport) write goes into the import log.
        /// </summary>
        [Fact]
        public void TheImportsDatabaseAttachmentErrorIsLogged()
        {
            using (var writer = new LogFileWriteHandler(null))
            {
                var logging = Logging(writer);
                Assert.True(logging.StartLog(out var token, out var folder));

                Assert.True(logging.WriteLog(token, LogFileItemData.DatabaseAttachmentError(DateTime.Now, string.Empty, LogFileItemFunction.Service)));
                Assert.True(logging.WriteLog(token, LogFileItemData.DatabaseAttachmentError(DateTime.Now, string.Empty, LogFileItemFunction.SYSTEM_DATABASE_ATTACHMENT_ERROR_IMPORT)));

                Directory.Delete(folder, true);
            }
        }

        /// <summary>Received import data with no valid log run is kept in the import history folder.</summary>
        [Fact]
        public void ImportDataWithoutALogRunIsSavedInTheImportHistoryFolder()
        {
            var name = Guid.NewGuid() + ".xml";
            var expected = Path.Combine(UnilockFolders.GetFolder(FolderType.AppDataHistoryImport), name);

            Logging(new LogFileWriteHandler(null)).WriteData(null, name, new MemoryStream(new byte[] { 60, 47, 62 }));

            Assert.True(File.Exists(expected));
            File.Delete(expected);
        }
    }
}
