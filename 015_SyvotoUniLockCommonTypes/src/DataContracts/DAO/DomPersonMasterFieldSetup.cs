using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// One entry of the search name layout: FieldNumber orders the fields, and LeadingSeparator is
    /// put in front of this field's content.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class DomPersonMasterFieldSetup : DomainBaseId
    {
        public DomPersonMasterFieldSetup()
        {
            // An empty separator means the field is joined with no gap; it is never null unless it
            // is set to null later.
            this.LeadingSeparator = string.Empty;
            this.ObjectType = UniLockObjectType.PersonSearchNameSetup;
        }

        /// <summary>
        /// Field index in search name.
        /// </summary>
        [DataMember]
        public int FieldNumber { get; set; }

        /// <summary>
        /// Content of the numbered field in the master data.
        /// </summary>
        [DataMember]
        public MasterDataFieldNumber MasterDataFieldNumber { get; set; }

        /// <summary>
        /// Separator that prepends this (numbered) field in the search name.
        /// </summary>
        [DataMember]
        public string LeadingSeparator { get; set; }
    }
}
