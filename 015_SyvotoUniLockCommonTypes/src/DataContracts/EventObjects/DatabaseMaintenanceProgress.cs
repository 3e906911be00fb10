/*
 * Serializable event data holding a maintenance date as text. The parameterless constructor stores
 * an empty string instead of leaving it null.
 */
using System;
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class DatabaseMaintenanceProgress : IPollerEventDataContainer {
        public DatabaseMaintenanceProgress() : this(String.Empty) {
        }

        public DatabaseMaintenanceProgress(string maintenanceDate) {
            MaintenanceDate = maintenanceDate;
        }

        [DataMember]
        public string MaintenanceDate { get; set; }
    }
}
