/*
 * Serializable online status: a numeric state code as text, the status name as description, and a
 * colour name.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Web;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "OnlineStatus", Namespace = "")]
    public class OnlineStatus
    {
        /// <summary>
        /// Leaves Color null; only the other constructors set it.
        /// </summary>
        public OnlineStatus()
        {
            State = String.Empty;
            Description = String.Empty;
        }

        public OnlineStatus(ULNodeStatus onlineStatus, Color color)

        {
            State = GetState(onlineStatus).SetValidString();
            Description = onlineStatus.ToString().SetValidString(); 
            // Color.Name gives the known name, e.g. Color.Black becomes "Black".
            Color = color.Name.SetValidString(); 
        }

        /// <summary>
        /// Uses the wrapped ULNodeStatus for the code, but the PLOnlineStatus's own ToString for
        /// the description.
        /// </summary>
        public OnlineStatus(PLOnlineStatus status, Color color)

        {
            State = GetState(status.Value).SetValidString();
            Description = status.ToString().SetValidString(); 
            Color = color.Name.SetValidString(); 
        }

        /// <summary>
        /// Maps NotDefined to "-1", Online to "0", Offline to "1" and Unknown to "2"; any other
        /// value also gives "-1".
        /// </summary>
        private string GetState(ULNodeStatus onlineStatus)
        {
            switch (onlineStatus)
            {
                case ULNodeStatus.NotDefined:
                    return "-1";
                case ULNodeStatus.Online:
                    return "0";
                case ULNodeStatus.Offline:
                    return "1";
                case ULNodeStatus.Unknown:
                    return "2";
                default:
                    return "-1";
            }
        }

        [DataMember(Name = "State", Order = 1)]
        public string State { get; set; }

        [DataMember(Name = "Description", Order = 2)]
        public string Description { get; set; }

        [DataMember(Name = "Color", Order = 3)]
        public string Color { get; set; }
    }
}
