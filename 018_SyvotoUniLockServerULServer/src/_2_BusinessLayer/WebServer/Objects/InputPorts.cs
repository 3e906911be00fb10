/*
 * Fixed list of eight input ports. It is either numbered 1 to 8 with empty placeholders or built
 * from the first eight poller ports with their counters.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Common.Types.PollerClientCommunication;

    [CollectionDataContract(Name = @"InputPorts", Namespace = "")]
    public class InputPorts : List<InputPort>
    {
        public InputPorts()
        {
            int i = 1;

            while(i <= 8)
            {
                this.Add(new InputPort(i));
                i++;
            }
        }

        /// <summary>
        /// Needs at least eight ports, because fewer makes the indexer throw. Extra ports are
        /// ignored.
        /// </summary>
        public InputPorts(List<Common.Types.PollerClientCommunication.IOPort> ports)
        {
            int i = 1;

            while(i <= 8)
            {
                this.Add(new InputPort(ports[i - 1]));
                i++;
            }
        }
    }
}
