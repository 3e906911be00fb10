/*
 * Defines an internal Exception subclass whose one constructor passes its message to the base
 * Exception.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    using System;

    internal class UnableToDecryptPacketException : Exception
    {
        public UnableToDecryptPacketException(string message)
            : base(message)
        {
        }
    }
}
