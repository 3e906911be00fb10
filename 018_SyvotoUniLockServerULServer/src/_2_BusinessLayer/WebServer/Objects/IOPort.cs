/*
 * Serializable view of one I/O port: its number, its description, and a state string of 0, 1 or -1
 * derived from the poller's port status.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using Common.Types.DataContracts.Enums;
    using Common.Types.PollerClientCommunication;
    using Common.Types.Web;

    [DataContract(Name = @"IOPort", Namespace = "")]
    public class IOPort
    {
        public IOPort()
        {
            this.Description = string.Empty;
            this.State = string.Empty;
        }

        /// <summary>
        /// Numbered placeholder whose description and state stay empty.
        /// </summary>
        public IOPort(int portNo)
            : this()
        {
            this.PortNo = WebUtils.SetValidString(portNo.ToString());
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so every member is set here from the
        /// poller port.
        /// </summary>
        public IOPort(Common.Types.PollerClientCommunication.IOPort ioPort)
        {
            this.PortNo = ioPort.PortNo.ToString();
            this.Description = WebUtils.SetValidString(ioPort.Description);
            this.State = WebUtils.SetValidString(this.GetState(ioPort.Status));
        }

        [XmlAttribute(AttributeName = @"PortNo")]
        [DataMember(Name = @"PortNo", Order = 1)]
        public string PortNo { get; set; }

        [DataMember(Name = @"Description", Order = 2)]
        public string Description { get; set; }

        [DataMember(Name = @"State", Order = 3)]
        public string State { get; set; }

        /// <summary>
        /// Only On reports 1. Off, Unknown and NotPossible all report 0, and any other status
        /// reports -1.
        /// </summary>
        private string GetState(IOPortStatus status)
        {
            switch (status)
            {
                case IOPortStatus.Off: return "0";
                case IOPortStatus.On: return "1";
                case IOPortStatus.Unknown: return "0";
                case IOPortStatus.NotPossible: return "0";
                default: return "-1";
            }
        }
    }
}
