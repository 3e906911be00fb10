/*
 * Callback signature for a chunk of received bytes and its count.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public delegate void HandleReceivedDataDelegate(byte[] bytesReceived, int noOfBytes);
}
