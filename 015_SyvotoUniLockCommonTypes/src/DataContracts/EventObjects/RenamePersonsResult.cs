/*
 * Result data for an asynchronous task. It carries two counts: the persons already converted and
 * the total number of persons to convert. Both are serialized.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects {
    [DataContract(Namespace = DatacontractNameSpaces.DataContractNamespaceRoot)]
    public class RenamePersonsResult : IAsyncTaskData {
        [DataMember]
        public int NumberOfPersonsConverted { get; set; }

        [DataMember]
        public int TotalNumberOfPersonsToConvert { get; set; }
    }
}
