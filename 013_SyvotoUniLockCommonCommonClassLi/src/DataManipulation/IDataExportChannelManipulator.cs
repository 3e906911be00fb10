/*
 * Declares how export driver setups are saved and loaded as one list. It also exposes an Updated
 * event whose handlers receive a list of ExportDriverSetup.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IDataExportChannelManipulator
    {
        event Action<List<ExportDriverSetup>> Updated;

        /// <summary>
        /// Takes the full list of setups in one call, the same List type that Load fills.
        /// </summary>
        UniLockDBResult Save(List<ExportDriverSetup> exportDriverSetups, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out List<ExportDriverSetup> exportDriverSetups);
    }
}
