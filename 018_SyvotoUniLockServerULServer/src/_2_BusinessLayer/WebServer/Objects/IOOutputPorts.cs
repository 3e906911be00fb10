/*
 * Fixed list of eight output ports. It is either numbered 1 to 8 with empty placeholders or copied
 * from the first eight poller ports.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Common.Types.PollerClientCommunication;

    [CollectionDataContract(Name = @"OutputPorts", Namespace = "")]
    public class IOOutputPorts : List<OutputPort>
    {
        public IOOutputPorts()
        {
            int i = 1;

            while (i <= 8)
            {
                this.Add(new OutputPort(i));
                i++;
            }
        }

        /// <summary>
        /// ports needs at least eight entries, because the List indexer throws on fewer. Entries
        /// beyond the eighth are ignored.
        /// </summary>
        public IOOutputPorts(List<Common.Types.PollerClientCommunication.IOPort> ports)
        {
            int i = 1;

            while (i <= 8)
            {
                this.Add(new OutputPort(ports[i - 1]));
                i++;
            }
        }
    }
}
