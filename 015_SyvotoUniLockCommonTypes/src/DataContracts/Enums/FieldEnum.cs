/*
 * Indexes record fields: Photo at 0, then Stamdata1 to Stamdata13 counted on from 1, so each
 * StamdataN member has the value N.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum FieldEnum
    {
        /// <summary>
        /// Because Photo is 0, it is the value of a default-initialised field.
        /// </summary>
        [EnumMember]
        Photo = 0,

        [EnumMember]
        Stamdata1,

        [EnumMember]
        Stamdata2,

        [EnumMember]
        Stamdata3,

        [EnumMember]
        Stamdata4,

        [EnumMember]
        Stamdata5,

        [EnumMember]
        Stamdata6,

        [EnumMember]
        Stamdata7,

        [EnumMember]
        Stamdata8,

        [EnumMember]
        Stamdata9,

        [EnumMember]
        Stamdata10,

        [EnumMember]
        Stamdata11,

        [EnumMember]
        Stamdata12,

        [EnumMember]
        Stamdata13
    }
}
