/*
 * Contract for a transport driver: Open it, send packets and get a CommunicationStatus back, then
 * Close or CancelConnection, and finally Release. Received bytes arrive through DataReceived with
 * a count and a ushort. Separate events report an aborted connection and the end of a data string.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Driver
{
    public interface IPollerDriver
    {
        event Action<byte[], int, ushort> DataReceived;
        event Action ConnectionAborted;
        event Action DataStringEndReached;
        ConnectStatus ConnectionStatus { get; }
        int MaxTimeout { get; }
        void Open();

        /// <summary>
        /// Sends the packet.
        /// </summary>
        /// <param name="packet">The packet to send.</param>
        CommunicationStatus SendPacket(IDataPacketTransmit packet);
        void Close();
        void Release();
        void CancelConnection();
    }
}
