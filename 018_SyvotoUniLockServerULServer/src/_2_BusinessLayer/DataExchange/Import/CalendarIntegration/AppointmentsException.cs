/*
 * Declares an internal exception type that adds nothing to Exception; its constructors just
 * forward an optional message and cause.
 */
using System;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    class AppointmentsException : Exception
    {
        public AppointmentsException()
        {
        }

        public AppointmentsException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The caught exception becomes InnerException, so its original error survives the rewrap.
        /// </summary>
        public AppointmentsException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
