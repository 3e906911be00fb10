/*
 * Internal exception carrying a uint OID for the catcher; no message is passed to the base
 * constructor.
 */
using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    internal class LocalityOfflineException : Exception
    {
        public LocalityOfflineException(uint oid)
        {
            OID = oid;
        }

        public uint OID { get; private set; }
    }
}
