/*
 * A log entry element holding a Guid plus a serialized UniLockObjectType. The constructor accepts
 * only a LogElementTypeGuid and sets the element type, value and object type together.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.Helper;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    [DataContract(Namespace = Constants.SYVOTO_NAMESPACE)]
    public class LogEntryElementGuid : LogEntryElement<Guid>
    {
        public LogEntryElementGuid(LogElementTypeGuid elementType, Guid value, UniLockObjectType objectType)
        {
            ElementType = elementType;
            Value = value;
            ObjectType = objectType;
        }

        [DataMember]
        public UniLockObjectType ObjectType { get; set; }
    }
}
