/*
 * Poller event tied to an object and its ancestors, identified by a numeric event ID, with a flag
 * telling whether the object is offline.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct PollingEvent : IPollerEventDataContainer, IObjectAndParent
    {
        [DataMember]
        public long ObjectOID { get; set; }

        [DataMember]
        public long ParentOID { get; set; }

        [DataMember]
        public long GrandParentOID { get; set; }

        /// <summary>
        /// Stored as a raw uint and read as PollerEventNumber only for display.
        /// </summary>
        [DataMember]
        public uint EventID { get; set; }

        [DataMember]
        public bool IsOffline { get; set; }

        public override string ToString()
        {
            // Casting to the enum gives its member name. If the value is not a defined member,
            // enum formatting prints the number instead.
            return string.Format(
                "{0} '{1}'",
                (PollerEventNumber)this.EventID,
                this.ObjectOID);
        }
    }
}
