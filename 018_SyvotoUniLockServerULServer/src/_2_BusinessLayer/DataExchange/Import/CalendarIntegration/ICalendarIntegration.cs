/*
 * Connects to an Exchange Web Services server using login info and a separate password. It lists
 * rooms and fetches Appointment lists per configured room, capped by a maximum count.
 */
using System;
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    public interface ICalendarIntegration
    {
        Uri ServiceUri { get; }
        string ServiceUriString { get; }

        void UpdateLoginInfo(IMsExchangeServerLoginInfo loginInfo, string password);
        bool ConnectToServer();
        IEnumerable<IIntegrationRoom> GetRoomList();
        Dictionary<IIntegrationRoom, List<Appointment>> GetAppointments(int maxNumberOfAppointments,
            IEnumerable<IIntegrationRoom> configuredRooms);

        /// <summary>
        /// This overload adds an explicit from and to time window, which the other overload does
        /// not take.
        /// </summary>
        Dictionary<IIntegrationRoom, List<Appointment>> GetAppointments(int maxNumberOfAppointments, 
            DateTime fromDateTime, DateTime toDateTime,
            IEnumerable<IIntegrationRoom> configuredRooms);
    }
}
