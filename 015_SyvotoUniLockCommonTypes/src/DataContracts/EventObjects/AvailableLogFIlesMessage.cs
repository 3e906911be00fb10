/*
 * Serializable poller event data that carries one log file setup. It is the only member, and it
 * crosses the data contract.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class AvailableLogFilesMessage : IPollerEventDataContainer {
        [DataMember]
        public LogFileSetupBase LogFileSetup { get; set; }
    }
}
