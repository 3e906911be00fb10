/*
 * Serializable event data for one log file write. It bundles the setup, a LogFileToken, a numeric
 * Index and the LogFileItem, and all four cross the data contract.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class LogFileWriteMessage : IPollerEventDataContainer {
        [DataMember]
        public LogFileSetupBase LogFileSetup { get; set; }

        [DataMember]
        public LogFileToken LogFileToken { get; set; }

        [DataMember]
        public long Index { get; set; }

        [DataMember]
        public LogFileItem LogFileItem { get; set; }
    }
}
