/*
 * An internal exception type that adds nothing to Exception and only forwards an optional message
 * and inner exception to the base constructors.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.CalendarIntegration
{
    internal class AppointmentsException : Exception
    {
        public AppointmentsException()
        {
            // Constructor
        }

        public AppointmentsException(string message) : base(message)
        {
            // Constructor
        }

        /// <summary>
        /// Keeps the causing exception as InnerException, so its stack trace survives the rethrow.
        /// </summary>
        public AppointmentsException(string message, Exception inner) : base(message, inner)
        {
            // Constructor
        }
    }
}
