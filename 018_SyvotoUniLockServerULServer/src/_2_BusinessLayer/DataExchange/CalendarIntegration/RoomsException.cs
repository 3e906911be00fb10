/*
 * Declares an internal exception type whose constructors only forward to Exception, so callers can
 * catch it by type.
 */
using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.CalendarIntegration
{
    class RoomsException : Exception
    {
        public RoomsException()
        {
        }

        public RoomsException(string message) : base(message)
        {
        }

        /// <summary>
        /// The cause stays reachable through InnerException.
        /// </summary>
        public RoomsException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
