/*
 * Describes a task record: an enabled flag, a list of actions, conditions keyed by integer, and
 * nullable last start and stop times.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public class DomTask : DomainBaseNote
    {
        public DomTask()
        {
            ObjectType = UniLockObjectType.Task;
            // Both collections are created here and have private setters, so callers fill them in
            // place instead of replacing them.
            Actions = new List<DomTaskAction>();
            Conditions = new Dictionary<int, DomTaskCondition>();
        }

        [DataMember]
        public bool Enabled { get; set; }

        [DataMember]
        public List<DomTaskAction> Actions { get; private set; }

        [DataMember]
        public Dictionary<int, DomTaskCondition> Conditions { get; private set; }

        [DataMember]
        public DateTime? LastStarted { get; set; }

        [DataMember]
        public DateTime? LastStopped { get; set; }
    }
}
