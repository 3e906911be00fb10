using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    /// <summary>
    /// Cleanup run for one import channel: the persons this channel's imports created (one
    /// operator creator per licence number) are kept while recent or still entitled, the rest deleted.
    /// </summary>
    public class CleanupWinkas : CleanupBase<ImportDriverSetupWinkas>
    {
        public CleanupWinkas(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupWinkas importDriverSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : base(new LogFileObjectDescriptionDataStorage(DataStorageType.SqlLog), bizLayerFactory, importDriverSetup, sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
        }

        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                ProcessPersons(new List<long> { ImportDriverSetup.GetOperatorCreator() });
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("CleanupWinkas::Execute  Exception  {0}", ex.ToString());

                ImportError(ex, PollingLogNumber.PollingErrUnknown);
            }
            finally
            {
                // Runs on success and on failure so the run is always reported as finished.
                ImportFinished();
            }
        }
    }
}
