/*
 * Log text event linked to an object, its parent and its grandparent by OID, with a tick timestamp
 * and a person field, sent as a poller event payload.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public struct LogEventString : IPollerEventDataContainer, IObjectAndParent
    {
        [DataMember]
        public long PC_TimeTick { get; set; }

        [DataMember]
        public string EventString { get; set; }

        [DataMember]
        public long ObjectOID { get; set; }

        [DataMember]
        public long ParentOID { get; set; }

        [DataMember]
        public long GrandParentOID { get; set; }

        [DataMember]
        public string Person { get; set; }

        /// <summary>
        /// String concatenation treats null as empty, so a null EventString gives "LogEvent: ".
        /// </summary>
        public override string ToString()
        {
            return "LogEvent: " + this.EventString;
        }
    }
}
