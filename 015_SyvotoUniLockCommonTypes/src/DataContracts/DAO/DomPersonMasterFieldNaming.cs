/*
 * Holds one field-naming entry: a display name for a master-data field number under a culture,
 * carried over the data contract. The copy constructor chains to the default one so ObjectType is
 * set, then copies Culture, FieldNumber and FieldName from the source, which must not be null.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    using System.Runtime.Serialization;

    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    [DataContract(Namespace = DataContractNamespace.Namespace)]
    public class DomPersonMasterFieldNaming : DomainBase
    {
        public DomPersonMasterFieldNaming()
        {
            this.FieldName = string.Empty;
            this.Culture = FieldNameCulture.FieldShowCultureDK;
            this.ObjectType = UniLockObjectType.PersonMasterFieldNaming;
        }

        public DomPersonMasterFieldNaming(DomPersonMasterFieldNaming other)
            : this()
        {
            this.Culture = other.Culture;
            this.FieldNumber = other.FieldNumber;
            this.FieldName = other.FieldName;
        }
        [DataMember]
        public FieldNameCulture Culture { get; set; }

        [DataMember]
        public MasterDataFieldNumber FieldNumber { get; set; }

        [DataMember]
        public string FieldName { get; set; }
    }
}
