/*
 * Receive-side protocol contract. HandleReceivedData takes a raw byte chunk with its count, the
 * elapsed milliseconds and the locality time. Results come out only as events: parsed packets,
 * packets waiting for handling, relayed data, checksum errors, polling results, modem responses,
 * interruptions and the end of receiving.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface IDataReceiveProtocol
    {
        event Action<byte[], int, ushort, DateTime> RelayedDataReceived;
        event Action<ILiveData> ConnectionInterrupted;
        event Action<IDataPacketReceiver> WaitingForPacketHandling;
        event Action<IDataPacketReceiver> PacketReceived;
        event Action<string> ReceiveDataFinished; //Triggers end of receiving, e.g. Closes buffer.
        event Action PacketWithChecksumErrorReceived;
        void HandleReceivedData(byte[] bytesreceived, int noofbytes, ushort elapsedMilliSeconds, DateTime localityTime);
        event Action<IPollerEventDataContainer> PollingResult;
        event Action<ModemResponse> ModemResponseReceived;

    }
}
