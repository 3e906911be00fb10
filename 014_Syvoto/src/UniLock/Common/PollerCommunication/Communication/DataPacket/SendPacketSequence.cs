/*
 * Stages of sending one packet: ready, initialised, waiting for a response, response received, or
 * aborted.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum SendPacketSequence
    {
        Ready = 0,
        Initialized = 1,
        WaitingForResponse = 2,
        ResponseReceived = 3,
        SendAborted = 4,
        ConnectionAborted = 5
    }
}
