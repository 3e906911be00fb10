// Stand-in for the Exchange Web Services Managed API types the calendar integration uses. No Exchange
// server is reachable here, so no appointment is ever read from one.
using System;
using System.Collections.Generic;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// The Exchange server versions a service can be made for.
    /// </summary>
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013,
        Exchange2013_SP1
    }

    /// <summary>
    /// A calendar item of a room's calendar.
    /// </summary>
    public class Appointment
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Subject { get; set; }
        public bool IsCancelled { get; set; }
    }

    /// <summary>
    /// Receives the trace of the requests and responses.
    /// </summary>
    public interface ITraceListener
    {
        void Trace(string traceType, string traceMessage);
    }

    /// <summary>
    /// A failure on the client's side, before or without a server answer.
    /// </summary>
    public class ServiceLocalException : Exception
    {
        public ServiceLocalException()
        {
        }

        public ServiceLocalException(string message)
            : base(message)
        {
        }

        public ServiceLocalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A request that reached no server (here: always, as no Exchange server is reachable).
    /// </summary>
    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message)
            : base(message)
        {
        }
    }

    public abstract class ExchangeCredentials
    {
    }

    /// <summary>
    /// User name, password and optional domain sent with each request.
    /// </summary>
    public class WebCredentials : ExchangeCredentials
    {
        public WebCredentials(string username, string password)
            : this(username, password, null)
        {
        }

        public WebCredentials(string username, string password, string domain)
        {
            Username = username;
            Password = password;
            Domain = domain;
        }

        public string Username { get; }
        public string Password { get; }
        public string Domain { get; }
    }

    public class EmailAddress
    {
        public EmailAddress(string address)
        {
            Address = address;
        }

        public string Name { get; set; }
        public string Address { get; set; }
    }

    public class Mailbox
    {
        public Mailbox(string address)
        {
            Address = address;
        }

        public string Address { get; }
    }

    public enum WellKnownFolderName
    {
        Calendar
    }

    public class FolderId
    {
        public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        public WellKnownFolderName FolderName { get; }
        public Mailbox Mailbox { get; }
    }

    /// <summary>
    /// The appointments of a calendar that overlap a time window, at most MaxItemsReturned.
    /// </summary>
    public class CalendarView
    {
        public CalendarView(DateTime startDate, DateTime endDate, int maxItemsReturned)
        {
            StartDate = startDate;
            EndDate = endDate;
            MaxItemsReturned = maxItemsReturned;
        }

        public DateTime StartDate { get; }
        public DateTime EndDate { get; }
        public int MaxItemsReturned { get; }
    }

    public class FindItemsResults<TItem>
    {
        public FindItemsResults(IEnumerable<TItem> items)
        {
            Items = new List<TItem>(items);
        }

        public IList<TItem> Items { get; }
    }

    /// <summary>
    /// The client of one Exchange server. Every request fails as when the server can't be
    /// reached: there is none here.
    /// </summary>
    public class ExchangeService
    {
        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            RequestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion { get; }
        public ExchangeCredentials Credentials { get; set; }
        public Uri Url { get; set; }
        public ITraceListener TraceListener { get; set; }
        public bool TraceEnabled { get; set; }

        /// <summary>
        /// Finds the service url of the mailbox's server; fails, as no server answers.
        /// </summary>
        public void AutodiscoverUrl(string emailAddress)
        {
            throw new ServiceLocalException(string.Format("The Autodiscover service couldn't be located for {0}.", emailAddress));
        }

        public IEnumerable<EmailAddress> GetRoomLists()
        {
            throw NoServer();
        }

        public IEnumerable<EmailAddress> GetRooms(EmailAddress emailAddress)
        {
            throw NoServer();
        }

        public FindItemsResults<Appointment> FindAppointments(FolderId parentFolderId, CalendarView calendarView)
        {
            throw NoServer();
        }

        private Exception NoServer()
        {
            if (Url == null)
            {
                return new ServiceLocalException("The Url property on the ExchangeService object must be set.");
            }
            return new ServiceRequestException(string.Format("The request failed. Unable to connect to the remote server {0}.", Url));
        }
    }
}
