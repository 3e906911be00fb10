using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// The connection to one Exchange server (Exchange Web Services): its room lists and the rooms'
    /// calendars. ServiceUri is set once a connect has succeeded and cleared by new login info.
    /// </summary>
    public class OutlookIntegration : ICalendarIntegration
    {
        // Without a window from the caller, the appointments of the next 24 hours are read, as the
        // other booking imports do.
        private static readonly TimeSpan DefaultAppointmentWindow = TimeSpan.FromHours(24);

        private readonly ExchangeService m_Service;
        private IMsExchangeServerLoginInfo m_LoginInfo;

        public OutlookIntegration(ExchangeVersion exchangeVersion, IActivityLogHandler activityLogHandler)
        {
            m_Service = new ExchangeService(exchangeVersion);
        }

        public Uri ServiceUri => m_Service.Url;

        public string ServiceUriString => ServiceUri?.ToString() ?? string.Empty;

        public void UpdateLoginInfo(IMsExchangeServerLoginInfo loginInfo, string password)
        {
            m_LoginInfo = loginInfo;
            m_Service.Credentials = new WebCredentials(loginInfo?.Username, password);
            m_Service.Url = null;
        }

        /// <summary>
        /// Uses the configured server uri, else the one autodiscover finds for the user's mailbox,
        /// and reads the room lists once to check the login; false (and no ServiceUri) on failure.
        /// </summary>
        public bool ConnectToServer()
        {
            try
            {
                if (!string.IsNullOrEmpty(m_LoginInfo?.ServerUri))
                {
                    m_Service.Url = new Uri(m_LoginInfo.ServerUri);
                }
                else
                {
                    m_Service.AutodiscoverUrl(m_LoginInfo?.Username);
                }

                m_Service.GetRoomLists().ToList();
                return true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("OutlookIntegration::ConnectToServer  Exception  {0}", ex.ToString());
                m_Service.Url = null;
                return false;
            }
        }

        public IEnumerable<IIntegrationRoom> GetRoomList()
        {
            try
            {
                var rooms = new List<IIntegrationRoom>();
                foreach (var roomList in m_Service.GetRoomLists())
                {
                    foreach (var room in m_Service.GetRooms(roomList))
                    {
                        rooms.Add(new OutlookRoom(room.Address, room.Name) { MailAddress = room.Address });
                    }
                }
                rooms.Sort();
                return rooms;
            }
            catch (Exception ex)
            {
                throw new RoomsException(ex.Message, ex);
            }
        }

        public Dictionary<IIntegrationRoom, List<Appointment>> GetAppointments(int maxNumberOfAppointments, IEnumerable<IIntegrationRoom> configuredRooms)
        {
            var now = DateTime.Now;
            return GetAppointments(maxNumberOfAppointments, now, now.Add(DefaultAppointmentWindow), configuredRooms);
        }

        /// <summary>
        /// The appointments overlapping the window, per room; a room is read from its mail address,
        /// else its identifier.
        /// </summary>
        public Dictionary<IIntegrationRoom, List<Appointment>> GetAppointments(int maxNumberOfAppointments, DateTime fromDateTime, DateTime toDateTime, IEnumerable<IIntegrationRoom> configuredRooms)
        {
            var appointments = new Dictionary<IIntegrationRoom, List<Appointment>>();
            try
            {
                foreach (var room in configuredRooms)
                {
                    var mailbox = new Mailbox(string.IsNullOrEmpty(room.MailAddress) ? room.IdentifierString : room.MailAddress);
                    var found = m_Service.FindAppointments(new FolderId(WellKnownFolderName.Calendar, mailbox), new CalendarView(fromDateTime, toDateTime, maxNumberOfAppointments));
                    appointments[room] = found.Items.ToList();
                }
            }
            catch (Exception ex)
            {
                throw new AppointmentsException(ex.Message, ex);
            }
            return appointments;
        }
    }
}
