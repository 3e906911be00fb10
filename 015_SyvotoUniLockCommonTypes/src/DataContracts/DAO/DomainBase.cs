/*
 * Root of the DAO hierarchy. It carries only the object type, which has a protected setter and is
 * set by the shown subclasses in their constructors.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// The KnownType entries let the data contract serializer accept these derived classes wherever
    /// a DomainBase is declared.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [KnownType(typeof(DomainBaseId))]
    [KnownType(typeof(DomGeneralElement))]
    [KnownType(typeof(DomLanguage))]
    [KnownType(typeof(DomTaskCondition))]
    [KnownType(typeof(DomTaskConditionControlPointInput))]
    [KnownType(typeof(DomTaskAction))]
    [KnownType(typeof(DomTaskActionSharedExceptionPeriod))]
    public class DomainBase : IObjectType, IBaseType
    {
        [DataMember]
        public UniLockObjectType ObjectType { get; protected set; }
    }
}
