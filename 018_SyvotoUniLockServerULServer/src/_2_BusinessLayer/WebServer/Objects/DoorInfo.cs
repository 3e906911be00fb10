/*
 * Holds the short per-door record the web server returns: hex id, name, online status, locked and
 * open state, and optionally locality details. All of it is derived from a poller control point
 * and its locality. DoorInfos is the serializable list of these records, filled for example by
 * DASBase.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServer.Objects
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using Common.Types.PollerClientCommunication;
    using Common.Types.Web;

    using RequestResults;

    [DataContract(Name = @"DoorInfo", Namespace = "")]
    public class DoorInfo : IStatusObject
    {
        /// <summary>
        /// Locality info is attached only when a locality is given. With a null lc the property
        /// stays null, unlike in the parameterless constructor, which always creates an empty
        /// LocalityInfo.
        /// </summary>
        public DoorInfo(PLControlPoint cp, PLLocality lc, bool pollingActiveOfAllTimePolledLocalitys)
        {
            this.Name = WebUtils.SetValidString(cp.Name);
            this.LID = WebUtils.SetValidString(cp.IdNumberHexString);
            this.OnlineStatus = new OnlineStatus(cp.PLOnlineStatus, cp.PLOnlineStatus.OnlineColor);
            this.DoorState = new DoorState(cp);

            if (lc != null)
            {
                this.LocalityInfo = new LocalityInfo(lc, pollingActiveOfAllTimePolledLocalitys);
            }
        }

        public DoorInfo()
        {
            this.Name = string.Empty;
            this.LID = string.Empty;
            this.OnlineStatus = new OnlineStatus();
            this.DoorState = new DoorState();
            this.LocalityInfo = new LocalityInfo(null, false);
        }

        /// <summary>
        /// XmlAttribute affects only XmlSerializer output. The data contract serializer still
        /// writes ID as an element.
        /// </summary>
        [XmlAttribute(AttributeName = @"ID")]
        [DataMember(Name = @"ID", Order = 1)]
        public string LID { get; set; }

        [DataMember(Name = @"Name", Order = 2)]
        public string Name { get; set; }

        [DataMember(Name = @"Status", Order = 3)]
        public OnlineStatus OnlineStatus { get; set; }

        [DataMember(Name = @"DoorState", Order = 4)]
        public DoorState DoorState { get; set; }

        [DataMember(Name = @"LocalityInfo", Order = 5)]
        public LocalityInfo LocalityInfo { get; set; }
    }

    [CollectionDataContract(Name = @"DoorInfos", Namespace = "")]
    public class DoorInfos : List<DoorInfo>, IStatusObject
    {
    }
}
