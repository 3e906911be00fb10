/*
 * Base class for task actions. It links an action to its task through TaskId and reports Unknown
 * as its Type, which subclasses override.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomTaskAction : DomainBase
    {
        public virtual TaskActionType Type => TaskActionType.Unknown;

        [DataMember]
        public long TaskId { get; set; }
    }
}
