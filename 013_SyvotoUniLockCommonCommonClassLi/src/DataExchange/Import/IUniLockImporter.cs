using System;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.LogFile;

namespace Syvoto.UniLock
{
    /// <summary>
    /// An import of a file into the UniLock database: it runs, writes its log items to the
    /// subscriber of WriteLog and sums up what it did.
    /// </summary>
    public interface IUniLockImporter
    {
        event Func<LogFileItemData, bool> WriteLog;

        void Execute(IImportSetup importSetup = null);

        void GetImportSummary(out uint totalObjects, out uint totalWarnings, out uint totalErrors);
    }
}
