/*
 * Runs one import from the Pronestor booking service. Execute resolves the setup and logs a manual
 * synchronization when the import was invoked. It then creates the web service connection if there
 * is none yet and fetches bookings for every configured room resource id. The bookings are parsed
 * into a SortedList and handed to ImportEditSharedExceptionPeriodPronestor, which produces the
 * shared exception periods to process. m_ResponseBookings holds the raw response text across these
 * steps, so it can be written to the data file after an error or a started import. Web errors are
 * mapped to a log number from their HTTP status, and ImportFinished runs on every path.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.PronestorIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
    using Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration;
    using Syvoto.UniLock.Common.Types.DataExchange.PronestorIntegration.Api;
    using Syvoto.UniLock.Common.Types.LogFile;
    using Syvoto.UniLock.Common.UnilockCommonResources;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Json;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

    public class ImportPronestor : ImportBase
    {
        /// <summary>
        /// Name of the data file that receives the raw bookings response through NotifyWriteData.
        /// </summary>
        private const string IMPORT_DATA_FILE = "PronestorData.txt";
        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetupPronestor m_ImportDriverSetup;
        /// <summary>
        /// Largest PreMinutes over the configured rooms. It is computed once in the constructor and
        /// used to open the fetch window earlier.
        /// </summary>
        private readonly uint m_MaxPreMinutes;
        private readonly JsonObjectFactory m_JsonObjectFactory;
        
        /// <summary>
        /// Created on the first Execute and reused by later runs of the same instance.
        /// </summary>
        private IWebServiceConnectionPronestor m_WebServiceConnection;
        /// <summary>
        /// Raw JSON returned by the last bookings request. It stays empty if a run fails before the
        /// response arrives.
        /// </summary>
        private string m_ResponseBookings;

        public ImportPronestor(
            IBusinessLayerFactory bizLayerFactory, 
            ImportDriverSetupPronestor importDriverSetup, 
            long operatorOid, string operatorName, 
            bool saveToLog, 
            bool showLog) 
            : 
            base(
                ImportSource.Pronestor, 
                bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(),
                operatorOid, 
                operatorName, 
                UnilockResources.DEFAULT_TEXT_ALWAYS, 
                saveToLog, 
                showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
            m_MaxPreMinutes = GetMaxPreMinutes();
            m_JsonObjectFactory = new JsonObjectFactory();

            m_WebServiceConnection = null;
        }
        
        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                var importSetupPronestor = GetImportSetup<ImportSetupPronestor>(importSetup);

                if (importSetupPronestor.Invoked)
                {
                    ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);
                }

                // Cleared at the start of each run, so an error dump never shows the previous
                // run's response.
                m_ResponseBookings = String.Empty;

                InitWebServiceConnection();
              
                LoadApiBookings(out SortedList<int, PronestorJsonBooking> jsonBookings,  importSetupPronestor);
                ProcessSharedExceptionPeriods(jsonBookings);
            }
            catch (WebException wex)
            {
                SyvotoTrace.Tracer.TraceError("ImportPronestor::Execute  WebException  {0}", wex.ToString());
                // The response is null when the exception carries no HTTP response; the log number
                // then falls back to a11035.
                ImportError(wex, GetErrorLogNumberFromWebresponse(wex.Response as HttpWebResponse));
                base.NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportPronestor::Execute  Exception  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.a11035);
                base.NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);
            }
            finally
            {
                // The raw response is also written whenever the import was started, including on
                // success.
                if (IsImportStarted())
                {
                    base.NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);
                }

                // Called on the success path and on both error paths.
                ImportFinished();
            }
        }


        /// <summary>
        /// Returns 0 when there are no rooms. For example, rooms with PreMinutes 10, 30 and 15 give
        /// 30.
        /// </summary>
        private uint GetMaxPreMinutes()
        {
            uint maxPreMinutes = 0;

            foreach (var importPronestorRoom in m_ImportDriverSetup.BookingRooms)
            {
                if (maxPreMinutes < importPronestorRoom.PreMinutes)
                {
                    maxPreMinutes = importPronestorRoom.PreMinutes;
                }
            }

            return maxPreMinutes;
        }

        private void LoadApiBookings(out SortedList<int, PronestorJsonBooking> jsonBookings, ImportSetupPronestor importSetupPronestor)
        {
            jsonBookings = new SortedList<int, PronestorJsonBooking>();
            var resourceIds = m_ImportDriverSetup.BookingRooms.Select(r => r.ResourceId).ToList();
            
            // The window opens m_MaxPreMinutes before StartTime. For example, StartTime 08:00 with
            // a largest margin of 30 minutes requests bookings from 07:30 until EndTime.
            m_ResponseBookings = m_WebServiceConnection.GetBookings(
                resourceIds, 
                importSetupPronestor.StartTime.AddMinutes(-m_MaxPreMinutes), 
                importSetupPronestor.EndTime, 
                importSetupPronestor.ExcludeCombinedRoomBookings);

            var jsonItems = m_JsonObjectFactory.GetList<PronestorJsonBooking>(m_ResponseBookings, m_ResponseBookings.Length);

            // Keys are 0, 1, 2 and so on in the order the items were parsed, so the sorted list
            // keeps response order.
            var i = 0;
            foreach (var jsonItem in jsonItems)
            {
                jsonBookings.Add(i++, jsonItem);
            }
        }

        private void ProcessSharedExceptionPeriods(SortedList<int, PronestorJsonBooking> jsonBookings)
        {
            // Arguments by position: at most 50 periods, only valid periods, and existing periods
            // are not preserved.
            var importEditSharedExceptionPeriod = 
                new ImportEditSharedExceptionPeriodPronestor(m_ImportDriverSetup, 50, true, false);
            
            var validPeriods = importEditSharedExceptionPeriod.GetValidPeriods(jsonBookings);

            // Overload from the base class that applies the computed periods.
            ProcessSharedExceptionPeriods(importEditSharedExceptionPeriod, validPeriods);
        }

        private void InitWebServiceConnection()
        {
            if (m_WebServiceConnection == null)
            {
                m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory()
                    .GetPronestorWebserviceConnection(m_ImportDriverSetup.ChannelNumber);
            }
        }

        /// <summary>
        /// Calculates correct log number
        /// </summary>
        private PollingLogNumber GetErrorLogNumberFromWebresponse(HttpWebResponse response)
        {
            if (response == null)
            {
                return PollingLogNumber.a11035;
            }

            var httpStatusCode = response.StatusCode;

            // Forbidden maps to a11042, and every other status maps to a11041.
            switch (httpStatusCode)
            {
                case HttpStatusCode.Forbidden:
                    return PollingLogNumber.a11042;

                default:
                    return PollingLogNumber.a11041;
            }
        }
    }
}
