// Stand-in for the Exchange Web Services Managed API types the calendar integration uses. No Exchange
// server is reachable here, so no appointment is ever read from one.
using System;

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
}
