/*
 * Runs one synchronization of Pronestor bookings into UniLock shared exception periods. Execute
 * resolves the setup and opens the web service connection on first use. It then fetches bookings
 * for all configured rooms over the setup's window and passes them to
 * ImportEditSharedExceptionPeriodPronestor, whose result the base class applies. The raw response
 * is kept in a field so that it can be written to the data file after a run or on failure. Errors
 * are mapped to polling log numbers. The connection and the largest room pre-minutes are kept for
 * the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.PronestorIntegration.Api;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Json;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.PronestorIntegration
{
	public class ImportPronestor : ImportBase
	{
		private const string IMPORT_DATA_FILE = "PronestorData.txt";

		private readonly IBusinessLayerFactory m_BizLayerFactory;
		private readonly ImportDriverSetupPronestor m_ImportDriverSetup;
		private readonly uint m_MaxPreMinutes;
		private readonly JsonObjectFactory m_JsonObjectFactory;

		private IWebServiceConnectionPronestor m_WebServiceConnection;
		private string m_ResponseBookings;

		public ImportPronestor(IBusinessLayerFactory bizLayerFactory, ImportDriverSetupPronestor importDriverSetup, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) :
			base(new LogFileObjectDescriptionDataStorage(DataStorageType.DataExchangePronestor), bizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory(), sessionInfo, UnilockResources.DEFAULT_TEXT_ALWAYS, saveToLog, showLog)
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
					ImportSourceStart(false, UnilockResources.IMPORT_MANUAL_SYNCHRONIZATION);

				// Cleared at the start of every run, so a run that fails before fetching does not
				// write the previous run's response.
				m_ResponseBookings = string.Empty;
				InitWebServiceConnection();

				LoadApiBookings(out SortedList<int, PronestorJsonBooking> jsonBookings, importSetupPronestor);
				ProcessSharedExceptionPeriods(jsonBookings);
			}
			catch (WebException ex)
			{
				SyvotoTrace.Tracer.TraceError("ImportPronestor::Execute  WebException  {0}", ex.ToString());
				// For a WebException, the log number is chosen from the HTTP response. Any other
				// exception is logged as scheduling not executed.
				ImportError(ex, GetErrorLogNumberFromWebResponse(ex.Response as HttpWebResponse));
				NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);
			}
			catch (Exception ex)
			{
				SyvotoTrace.Tracer.TraceError("ImportPronestor::Execute  Exception  {0}", ex.ToString());
				ImportError(ex, PollingLogNumber.BookingSchedulingNotExecuted);
				NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);
			}
			finally
			{
				if (IsImportStarted())
					NotifyWriteData(IMPORT_DATA_FILE, m_ResponseBookings);

				ImportFinished();
			}
		}

		/// <summary>
		/// Returns the largest PreMinutes over all booking rooms; for example, rooms with 10, 30
		/// and 5 give 30, and no rooms give 0. It is computed once in the constructor, so later
		/// room changes need a new instance.
		/// </summary>
		private uint GetMaxPreMinutes()
		{
			uint maxPreMinutes = 0;
			foreach (var room in m_ImportDriverSetup.BookingRooms)
			{
				if (maxPreMinutes < room.PreMinutes)
					maxPreMinutes = room.PreMinutes;
			}

			return maxPreMinutes;
		}

		private void LoadApiBookings(out SortedList<int, PronestorJsonBooking> jsonBookings, ImportSetupPronestor importSetupPronestor)
		{
			jsonBookings = new SortedList<int, PronestorJsonBooking>();

			var resourceIds = m_ImportDriverSetup.BookingRooms.Select(r => r.ResourceId).ToList();
			// The query starts m_MaxPreMinutes before the setup start and ends at the setup end.
			// For example, a start of 08:00 with a largest lead of 30 becomes 07:30.
			m_ResponseBookings = m_WebServiceConnection.GetBookings(resourceIds, importSetupPronestor.StartTime.AddMinutes(-m_MaxPreMinutes), importSetupPronestor.EndTime, importSetupPronestor.ExcludeCombinedRoomBookings);
			var parsedBookings = m_JsonObjectFactory.GetList<PronestorJsonBooking>(m_ResponseBookings, m_ResponseBookings.Length);

			// Keys 0, 1, 2 and so on follow parse order, so the sorted list keeps the bookings in
			// the order of the response.
			var index = 0;
			foreach (var booking in parsedBookings)
			{
				jsonBookings.Add(index++, booking);
			}
		}

		private void ProcessSharedExceptionPeriods(SortedList<int, PronestorJsonBooking> jsonBookings)
		{
			var impEditPeriod = new ImportEditSharedExceptionPeriodPronestor(m_ImportDriverSetup, 50, true, false);
			// Get the dictionary with valid periods for the shared exceptions
			var validPeriods = impEditPeriod.GetValidPeriods(jsonBookings);
			base.ProcessSharedExceptionPeriods(impEditPeriod, validPeriods);
		}

		private void InitWebServiceConnection()
		{
			// The connection is created on the first Execute and reused by later runs on this
			// instance.
			if (m_WebServiceConnection != null)
				return;

			m_WebServiceConnection = m_BizLayerFactory.GetIntegrationFactory().GetPronestorWebserviceConnection(m_ImportDriverSetup.Info.Id.ChannelNumber);
		}

		private PollingLogNumber GetErrorLogNumberFromWebResponse(HttpWebResponse response)
		{
			// No response at all maps to scheduling not executed, HTTP 403 maps to invalid API
			// permissions, and any other status maps to an invalid response.
			if (response == null)
				return PollingLogNumber.BookingSchedulingNotExecuted;
			return response.StatusCode == HttpStatusCode.Forbidden ? PollingLogNumber.BookingApiPermissionsInvalid : PollingLogNumber.BookingSchedulingInvalidResponse;
		}
	}
}
