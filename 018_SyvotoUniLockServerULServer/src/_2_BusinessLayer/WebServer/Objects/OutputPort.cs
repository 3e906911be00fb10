/*
 * Serializes an output port under the "OutputPort" contract name; every constructor only forwards
 * to the IOPort base, given a port number or a poller-communication IOPort.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "OutputPort", Namespace = "")]
    public class OutputPort : IOPort
    {
        public OutputPort()
        {
        }
        public OutputPort(int portNo) : base(portNo)
        {
        }
        public OutputPort(Syvoto.UniLock.Common.Types.PollerClientCommunication.IOPort ioPort) : base(ioPort)
        {
        }
    }
}
