using System;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.CalendarIntegration
{
    /// <summary>
    /// Wyjątek rzucany w przypadku nieudpanej próby załadowania listy sal konferencyjnych.
    /// </summary>
    class RoomsException : Exception
    {
        /// <summary>
        /// With no message given, the base Exception supplies its default text.
        /// </summary>
        public RoomsException()
        {
        }

        public RoomsException(string message)
            :base(message)
        {
        }

        /// <summary>
        /// Keeps the original failure as InnerException, so its cause and stack trace stay
        /// available.
        /// </summary>
        public RoomsException(string message, Exception inner)
            :base(message, inner)
        {
        }
    }
}
