/*
 * Serializable name and online status of a polled locality. Time-polled localities are reported as
 * Unknown while polling of all time-polled localities is inactive.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.Web;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    [DataContract(Name = "LocalityInfo", Namespace = "")]
    public class LocalityInfo
    {
        [DataMember(Name = "Name", Order = 1)]
        public string Name { get; set; }

        [DataMember(Name = "Status", Order = 2)]
        public OnlineStatus Status { get; set; }

        /// <summary>
        /// A null locality yields an empty name and NotDefined status; the status colour is always
        /// black.
        /// </summary>
        public LocalityInfo(PLLocality lc, bool pollingActiveOfAllTimePolledLocalitys)
        {
            if (lc != null)
            {
                Name = lc.Name.SetValidString();
                Status = new OnlineStatus(GetLocalityOnlineStatus(lc, pollingActiveOfAllTimePolledLocalitys), System.Drawing.Color.Black);
            }
            else
            {
                this.Clear();
            }
        }

        /// <summary>
        /// Only time-polled localities depend on the flag; all others always report their own
        /// OnlineStatus.
        /// </summary>
        private ULNodeStatus GetLocalityOnlineStatus(PLLocality lc, bool pollingActiveOfAllTimePolledLocalitys)
        {
            if (lc.IsTimePolled == true)
            {
                if (pollingActiveOfAllTimePolledLocalitys == false)
                {
                    return ULNodeStatus.Unknown;
                }
                return lc.OnlineStatus;
            }
            return lc.OnlineStatus;
        }

        private void Clear()
        {
            Name = String.Empty;
            Status = new OnlineStatus(ULNodeStatus.NotDefined, System.Drawing.Color.Black);

        }


    }
}
