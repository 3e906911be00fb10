/*
 * Task action that points to a shared exception period by id and says through Action what to do
 * with it.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomTaskActionSharedExceptionPeriod : DomTaskAction
    {
        /// <summary>
        /// Type is computed, not stored, so it is not serialized and always follows the runtime
        /// class.
        /// </summary>
        public override TaskActionType Type => TaskActionType.SharedExceptionPeriod;

        [DataMember]
        public long SharedExceptionPeriodId { get; set; }

        [DataMember]
        public TaskSharedExceptionPeriodActionType Action { get; set; }
    }
}
