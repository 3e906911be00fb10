/*
 * Turns a control point's lock output and door input into two serializable text and colour nodes.
 * Locked comes from output port 1 and Open from input port 2. Each node carries a numeric state of
 * 1, 0 or -1 together with the text and colour the control point already holds.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Drawing;
    using System.Runtime.Serialization;

    using Common.Types.DataContracts.Enums;
    using Common.Types.PollerClientCommunication;
    using Common.Types.Web;

    [DataContract(Name = @"DoorStatus", Namespace = "")]
    public class DoorState
    {
        /// <summary>
        /// Unknown placeholder: value -1, no text, black.
        /// </summary>
        public DoorState()
        {
            this.Locked = new TextColorNode(-1, string.Empty, Color.Black);
            this.Open = new TextColorNode(-1, string.Empty, Color.Black);
        }

        public DoorState(PLControlPoint cp)
        {
            this.Locked = new TextColorNode((int)this.GetDoorState(cp.OutputPort1.Status), cp.DoorLockedStatusText,
                cp.DoorLockedStatusColor);
            this.Open = new TextColorNode((int)this.GetDoorState(cp.InputPort2.Status), cp.DoorStatusText,
                cp.DoorStatusColor);
        }

        [DataMember(Name = @"Locked", Order = 1)]
        public TextColorNode Locked { get; set; }

        [DataMember(Name = @"Open", Order = 2)]
        public TextColorNode Open { get; set; }

        /// <summary>
        /// Off counts as true here, so Off on output 1 gives Locked 1 and Off on input 2 gives Open
        /// 1. Unknown gives -1, and every other status, including On, gives 0.
        /// </summary>
        private DoorStateEnum GetDoorState(IOPortStatus status)
        {
            switch (status)
            {
                case IOPortStatus.Off:
                    return DoorStateEnum.True;
                case IOPortStatus.Unknown:
                    return DoorStateEnum.Unknown;
                default:
                    return DoorStateEnum.False;
            }
        }

        private enum DoorStateEnum
        {
            Unknown = -1,
            False = 0,
            True = 1
        }
    }
}
