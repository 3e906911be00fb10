using System;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class DomOperatorRight : DomainBase
    {
        public DomOperatorRight()
        {
            this.ObjectType = UniLockObjectType.OperatorGroupRight;
        }

        /// <summary>
        /// The id of the operator group this right belongs to.
        /// </summary>
        [DataMember]
        public Guid OperatorGroupId { get; set; }

        /// <summary>
        /// The right object type: e.g. UniLockObjectType.Tidstabel, UniLockObjectType.Personalesag
        /// </summary>
        [DataMember]
        public UniLockObjectType RightObjectType { get; set; }

        /// <summary>
        /// The sub right object type, e.g. UniLockObjectType.Skabelon or UniLockOID.AllButReserved
        /// </summary>
        [DataMember]
        public UniLockObjectType SubRightObjectType { get; set; }

        /// <summary>
        /// The access right as defined by the enum in AccessRight.cs
        /// </summary>
        [DataMember]
        public AccessRight AccessRight { get; set; }

        /// <summary>
        /// Packs both types into one 64-bit key with Converter.Mk_QWord; it is computed on each
        /// read and is not serialized.
        /// </summary>
        public UInt64 AccessRightType => Converter.Mk_QWord((UInt32)this.RightObjectType, (UInt32)this.SubRightObjectType);
    }
}
