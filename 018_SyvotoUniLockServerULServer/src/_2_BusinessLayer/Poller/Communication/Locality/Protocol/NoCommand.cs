/*
 * Step command whose Execute does nothing, for steps that need no action before or after their
 * packet.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.Protocol
{
    public class NoCommand : ICommunicationStepCommand
    {
        public void Execute()
        {
        }
    }
}
