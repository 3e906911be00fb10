/*
 * Picks the ILogSearchPrint implementation that matches the kind of log search in the given log
 * info. It passes every argument on to that implementation's constructor unchanged, so callers get
 * a printer for polling, operator, rarely-used-key or unused-key results through one entry point.
 */
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.AdgangsEditor.RenbeRix;

namespace Syvoto.UniLock.AdgangsEditor.Print.LogSearch
{
    using System;
    using System.Collections.Generic;

    using Syvoto.UniLock.Common.Types;

    public static class LogSearchPrintFactory
    {
        public static ILogSearchPrint GetLogSearchPrint(
            IPrintWriterFormatted printWriter,
            IPrintCalculator printCalculator,
            ref ULLogInfo logInfo,
            List<IPrintableLog> logs,
            int logsDeleted,
            PrintGridColumnsInfo columnHeaders)
        {
            switch (logInfo.Kind)
            {
                case LogSearchKind.POLLING:
                    return new PollingLogSearchPrint(printWriter, printCalculator, ref logInfo, logs, logsDeleted, columnHeaders);
                case LogSearchKind.OPERATOR:
                    return new OperatorLogSearchPrint(printWriter, printCalculator, ref logInfo, logs, logsDeleted, columnHeaders);
                case LogSearchKind.RARELY_USED_KEYS:
                    return new RarelyUsedKeysSearchPrint(printWriter, printCalculator, ref logInfo, logs, logsDeleted, columnHeaders);
                case LogSearchKind.UNUSED_KEYS:
                    return new UnusedKeysSearchPrint(printWriter, printCalculator, ref logInfo, logs, logsDeleted, columnHeaders);
                default:
                    // A kind with no case here fails with an ArgumentException rather than falling
                    // back to a default printer, so a new kind needs its own case and printer
                    // class.
                    throw new ArgumentException("Unsupported log search kind");
            }
        }
    }
}
