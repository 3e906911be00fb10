/*
 * Input port view that adds the poller's counter value, as text, to the fields of IOPort.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Runtime.Serialization;

    using Common.Types.PollerClientCommunication;

    [DataContract(Name = @"InputPort", Namespace = "")]
    public class InputPort : IOPort
    {
        /// <summary>
        /// Counter stays null in both placeholder constructors. Only the poller-port constructor
        /// sets it.
        /// </summary>
        public InputPort()
        {
        }

        public InputPort(int portNo)
            : base(portNo)
        {
        }

        public InputPort(Common.Types.PollerClientCommunication.IOPort ioPort)
            : base(ioPort)
        {
            this.Counter = ioPort.Counter.ToString();
        }

        [DataMember(Name = @"Counter", Order = 4)]
        public string Counter { get; set; }
    }
}
