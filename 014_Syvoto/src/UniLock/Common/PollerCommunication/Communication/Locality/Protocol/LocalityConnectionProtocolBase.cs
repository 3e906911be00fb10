/*
 * Base for locality connection protocols that lets subclasses publish relayed bytes through one
 * event, and by default reports no packet as a communication failure.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public abstract class LocalityConnectionProtocolBase
    {
        public event Action<byte[], int, ushort, DateTime> RelayedDataReceived;

        /// <summary>
        /// When localityTime is omitted, subscribers receive DateTime.MinValue.
        /// </summary>
        protected void OnRelayedDataReceived(byte[] data, int length, ushort elapsedMilliSeconds, DateTime localityTime = default(DateTime))
        {
            RelayedDataReceived?.Invoke(data, length, elapsedMilliSeconds, localityTime);
        }

        public virtual bool IsCommunicationFailed(IDataPacket packet)
        {
            return false;
        }
    }
}
