/*
 * Serializable poller event data holding a version name and a boolean Obsolete flag, both as data
 * members.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class SqlServerInfoMessage : IPollerEventDataContainer {
        [DataMember]
        public bool Obsolete { get; set; }

        [DataMember]
        public string VersionName { get; set; }
    }
}
