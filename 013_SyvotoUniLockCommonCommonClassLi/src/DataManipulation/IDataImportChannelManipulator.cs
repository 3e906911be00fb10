/*
 * Declares saving and loading of import driver setups as a list, plus an Updated event that
 * carries such a list. Three logging members cover an import per ImportDriverSetup: a start entry
 * with its path, a summary of totals, warnings and errors, and single dbLogEntry records.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDataImportChannelManipulator
    {
        event Action<List<ImportDriverSetup>> Updated;

        UniLockDBResult Save(List<ImportDriverSetup> importDriverSetups, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out List<ImportDriverSetup> importSetups);

        /// <summary>
        /// Callers that omit createSystemLog pass false. Unlike Save, this member has no saveToLog
        /// or showLog flags.
        /// </summary>
        UniLockDBResult SaveLogStarted(ImportDriverSetup importDriverSetup, string importPath, dbSessionInfo sessionInfo, bool createSystemLog = false);

        /// <summary>
        /// importTotal, importWarnings and importErrors are uint, so none of them can be negative.
        /// </summary>
        UniLockDBResult SaveLogSummary(ImportDriverSetup importDriverSetup, uint importTotal, uint importWarnings, uint importErrors);

        UniLockDBResult SaveLog(ImportDriverSetup importDriverSetup, dbLogEntry logEntry);
    }
}
