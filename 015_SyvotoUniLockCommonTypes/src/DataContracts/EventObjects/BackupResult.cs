/*
 * Holds the outcome of one backup as a serializable data contract: the kind of source, the
 * backup's name and its result. It can be sent either as a poller event payload or as async task
 * data.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using static Syvoto.UniLock.Common.Types.DbTypes.DatabaseOperation;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ProgressEvents;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class BackupResult : IPollerEventDataContainer, IAsyncTaskData
    {
        [DataMember]
        public BackupSource Kind { get; set; }

        [DataMember]
        public string BackupName { get; set; }

        [DataMember]
        public Result Result { get; set; }

    }
}
