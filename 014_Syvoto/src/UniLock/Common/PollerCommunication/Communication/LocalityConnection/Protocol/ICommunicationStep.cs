/*
 * One scripted exchange: a command run before sending, the packet to send, and a command run
 * after. Each command exposes only Execute.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol
{
    public interface ICommunicationStep
    {
        ICommunicationStepCommand PreTransmitCommand { get; }
        IDataPacketTransmit Packet { get;}
        ICommunicationStepCommand PostTransmitCommand { get; }
    }

    public interface ICommunicationStepCommand
    {
        void Execute();
    }
}
