/*
 * Exception type whose constructor just hands the message to the base Exception, adding no other
 * state.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class VerifyConnectionFailedException : Exception
    {
        public VerifyConnectionFailedException(string message)
            : base(message)
        {
        }
    }
}
