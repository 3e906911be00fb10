/*
 * A flat data contract naming one object related to a timetable by its OID, name and
 * UniLockObjectType. The KnownType attribute registers that enum type with the data contract
 * serializer.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(UniLockObjectType))]
    public class dbTimetableRelatedObjects
    {
        [DataMember]
        public long OID { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public UniLockObjectType ObjectType { get; set; }
    }
}
