/*
 * Exception type that only forwards its message to the base Exception and adds no data of its own.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class LocalityDisconnectionFailedException : Exception
    {
        public LocalityDisconnectionFailedException(string message)
            : base(message)
        {
        }
    }
}
