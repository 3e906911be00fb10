/*
 * Serializable poller object event data that pairs an OID and a parent OID with an integer
 * DasStatus. All three are data members.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class DASStatusCompactCheck : IPollerObjectEventData {
        [DataMember]
        public long OID { get; set; }

        [DataMember]
        public long ParentOID { get; set; }

        [DataMember]
        public int DasStatus { get; set; }
    }
}
