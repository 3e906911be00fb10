/*
 * Runs a cleanup pass for Conventus imports by giving the base class's ProcessPersons a list of
 * operator creators, then reports the import as finished. The constructor fetches the Conventus
 * data cache for the driver setup's channel. Execute reads the computer id from that cache and
 * asks the driver setup for the operator creator of that computer. Any failure is traced and
 * passed to ImportError with a log number that depends on the kind of error, and ImportFinished
 * runs afterwards in every case.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class CleanupConventus : CleanupBase<ImportDriverSetupConventus>
    {
        #region Private members

        /// <summary>
        /// Fetched once in the constructor and read by GetOperatorCreators for the computer id.
        /// </summary>
        private readonly IDataCacheConventus m_DataCache;

        #endregion

        #region Constructors & Finalizers

        public CleanupConventus(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupConventus importDriverSetup,
                                long operatorOid, string operatorName, bool saveToLog, bool showLog)
            : base(ImportSource.Conventus, bizLayerFactory, importDriverSetup,
                   operatorOid, operatorName, UnilockResources.DEFAULT_TEXT_ALWAYS,
                   saveToLog, showLog)
        {
            // The cache is looked up by the driver setup's channel number.
            m_DataCache = m_BizLayerFactory.GetIntegrationFactory().GetConventusDataCache(importDriverSetup.ChannelNumber);
        }

        #endregion
        
        #region CleanupBase members

        /// <summary>
        /// ImportFinished runs once per call, whether processing succeeded or an error was
        /// reported.
        /// </summary>
        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                ProcessPersons(GetOperatorCreators());
            }
            catch (System.Net.WebException webEx)
            {
                SyvotoTrace.Tracer.TraceError("CleanupConventus::Execute  WebException  {0}", webEx.ToString());
                System.Net.HttpWebResponse res = webEx.Response as System.Net.HttpWebResponse;
                // A 400 Bad Request response is logged as a free-format polling error. Any other
                // WebException, including one with no HTTP response at all, is logged as a
                // connection problem.
                PollingLogNumber logNumber = (res != null && res.StatusCode == System.Net.HttpStatusCode.BadRequest) ? PollingLogNumber.PollingOtherFreeFormat : PollingLogNumber.PollingConnectionProblem;
                ImportError(webEx, logNumber);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("CleanupConventus::Execute  Exception  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.PollingException);
            }
            finally
            {
                ImportFinished();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Returns a list with exactly one entry: the operator creator that the driver setup gives
        /// for the computer id held in the cache.
        /// </summary>
        private List<long> GetOperatorCreators()
        {
            int computerId = m_DataCache.GetComputerId();
            return new List<long>() { m_ImportDriverSetup.GetOperatorCreator(computerId) };
        }

        #endregion
    }
}
