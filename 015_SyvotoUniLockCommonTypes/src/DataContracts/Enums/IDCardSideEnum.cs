/*
 * Tells which side of an ID card is meant. Because Front is 0, a default-initialised value reads
 * as Front.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum IDCardSideEnum
    {
        [EnumMember]
        Front = 0,
        
        [EnumMember]
        Back = 1
    }
}
