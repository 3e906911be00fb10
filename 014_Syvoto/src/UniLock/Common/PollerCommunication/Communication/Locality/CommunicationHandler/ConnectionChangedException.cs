/*
 * Message-only exception type that adds no fields or behavior to the base Exception it derives
 * from.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class ConnectionChangedException : Exception
    {
        public ConnectionChangedException(string message)
            : base(message)
        {
        }
    }
}
