/*
 * Step that sends the given packet with a SleepCommand of 1200 both before and after transmission;
 * ProtocolCV17 uses it to put the modem into command mode.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public class GotoCommandModeStep : CommunicationStep, ICommunicationStep
    {
        public GotoCommandModeStep(IDataPacketTransmit packet)
        {
            PreTransmitCommand = new SleepCommand(1200);
            Packet = packet;
            PostTransmitCommand = new SleepCommand(1200);
        }
    }
}
