/*
 * Reads the appointments of the booking rooms from Exchange and stores them as shared exception
 * periods. Each kind of failure is logged under its own polling log number. Execute resolves the
 * per-run setup and opens the channel's connection from the integration factory. It then asks that
 * connection for up to the period limit of appointments per room and hands the result, grouped by
 * room, to ProcessSharedExceptionPeriods. That method filters the appointments and passes them on
 * to the base import. Every run ends with ImportFinished, whether it succeeded or failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Runs one calendar import pass: reads the appointments of the configured booking rooms from
    /// the channel's Exchange connection and turns them into the rooms' shared exception periods.
    /// </summary>
    public class ImportMsExchangeServer : ImportBase
    {
        // At most 50 appointments are read per room, as many periods as a shared exception keeps.
        private const int MaxNumberOfPeriods = 50;

        private readonly IBusinessLayerFactory m_BizLayerFactory;
        private readonly ImportDriverSetupMsExchangeServer m_ImportDriverSetup;

        /// <summary>
        /// The base import logs under the Exchange data storage type and writes through the
        /// database factory's data manipulation factory. The business layer factory is kept so that
        /// each run can open the calendar connection.
        /// </summary>
        public ImportMsExchangeServer(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupMsExchangeServer importDriverSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
            : base(new LogFileObjectDescriptionDataStorage(DataStorageType.MsExchangeServer), bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
        {
            m_BizLayerFactory = bizLayerFactory;
            m_ImportDriverSetup = importDriverSetup;
        }

        public override void Execute(IImportSetup importSetup = null)
        {
            try
            {
                var importSetupMsExchangeServer = GetImportSetup<ImportSetupMsExchangeServer>(importSetup);
                // A run invoked by hand is logged as a manual synchronization before anything is
                // read from the server.
                if (importSetupMsExchangeServer.Invoked)
                    ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);

                // Throws ServiceLocalException when the server can't be reached or the login fails.
                var calendarIntegration = m_BizLayerFactory.GetIntegrationFactory().GetMsExchangeServerConnection(m_ImportDriverSetup.Info.Id.ChannelNumber);

                // Each configured booking resource is wrapped as an OutlookRoom so the connection
                // can read its calendar. The appointments come back as a dictionary keyed by room.
                var rooms = m_ImportDriverSetup.BookingResources.Select(r => (IIntegrationRoom)new OutlookRoom(r)).ToList();
                var appointments = calendarIntegration.GetAppointments(MaxNumberOfPeriods, rooms);

                ProcessSharedExceptionPeriods(appointments);
            }
            catch (ServiceLocalException ex)
            {
                // The catch order matters: the two specific exceptions come before Exception, so
                // each gets its own log number instead of the generic import error.
                SyvotoTrace.Tracer.TraceError("ImportMsExchangeServer::Execute  ServiceLocalException  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.ExchangeWebServiceNoConnection);
            }
            catch (AppointmentsException ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportMsExchangeServer::Execute  AppointmentsException  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.ExchangeWebServiceAppointmentsNotLoaded);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ImportMsExchangeServer::Execute  Exception  {0}", ex.ToString());
                ImportError(ex, PollingLogNumber.DataExchangeImportError);
            }
            finally
            {
                // This sits in finally, so it runs after a successful pass and after each caught
                // error, and the run is always closed.
                ImportFinished();
            }
        }

        private void ProcessSharedExceptionPeriods(Dictionary<IIntegrationRoom, List<Appointment>> appointments)
        {
            // Only valid periods; the rooms' calendars replace the periods stored before.
            var impEditPeriod = new ImportEditSharedExceptionPeriodtMsExchange(m_ImportDriverSetup, MaxNumberOfPeriods, true, false);
            // The appointments are filtered first, so the base import only sees the periods
            // GetValidPeriods keeps.
            var validPeriods = impEditPeriod.GetValidPeriods(appointments);
            base.ProcessSharedExceptionPeriods(impEditPeriod, validPeriods);
        }
    }
}
