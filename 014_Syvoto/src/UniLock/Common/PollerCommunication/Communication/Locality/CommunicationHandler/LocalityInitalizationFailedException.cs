/*
 * Exception that stores nothing beyond the message it passes to the base Exception class.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public class LocalityInitalizationFailedException : Exception
    {
        public LocalityInitalizationFailedException(string message)
            : base(message)
        {
        }
    }
}
