/*
 * Runs a cleanup pass for one Conventus channel. It reads the computer id from the channel's data
 * cache and turns it into a single operator creator through the driver setup. That list is handed
 * to ProcessPersons from the base class. Failures are mapped to polling error numbers, and
 * ImportFinished runs whether or not the pass succeeded.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    public class CleanupConventus : CleanupBase<ImportDriverSetupConventus>
    {
        private readonly IDataCacheConventus m_DataCache;

        public CleanupConventus(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupConventus importDriverSetup, Syvoto.UniLock.Common.Types.DataContracts.DAO.dbSessionInfo sessionInfo, bool saveToLog, bool showLog) : base(new LogFileObjectDescriptionDataStorage(DataStorageType.SqlLog), bizLayerFactory, importDriverSetup, sessionInfo, Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            // The cache is chosen by the setup's channel number. GetComputerId on it can reach the
            // web service, which is why Execute has a separate WebException handler.
            m_DataCache = BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(importDriverSetup.Info.Id.ChannelNumber);
        }

        public override void Execute(IImportSetup importSetup = null)
        {
            // Stays PollingErrUnknown for any exception that is not a WebException; only the
            // WebException branch replaces it.
            var errorNumber = PollingLogNumber.PollingErrUnknown;

            try
            {
                var operatorCreatorList = GetOperatorCreators();

                ProcessPersons(operatorCreatorList);
            }
            catch (WebException ex)
            {
                SyvotoTrace.Tracer.TraceError("CleanupConventus::Execute  WebException  {0}", ex.ToString());

                var httpWebResponse = ex.Response as HttpWebResponse;

                // A 400 Bad Request maps to connection rejected. Any other status, or no response
                // at all (Response is null, for example after a timeout), maps to connection not
                // found.
                errorNumber = httpWebResponse?.StatusCode == HttpStatusCode.BadRequest ? PollingLogNumber.PollingErrWebServiceConnectionRejected : PollingLogNumber.PollingErrWebServiceConnectionNotFound;

                ImportError(ex, errorNumber);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("CleanupConventus::Execute  Exception  {0}", ex.ToString());

                ImportError(ex, errorNumber);
            }
            finally
            {
                // Runs after success and after either error path, so the base class gets its
                // finish call in every case.
                ImportFinished();
            }
        }

        private List<long> GetOperatorCreators()
        {
            // GetComputerId goes through the cache's GetComputer, which fetches again when the
            // cached copy is missing, forced, or more than an hour old.
            var cid = m_DataCache.GetComputerId();
            return new List<long> { ImportDriverSetup.GetOperatorCreator(cid) };
        }

    }
}
