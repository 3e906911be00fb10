/*
 * Identifies the maker or protocol of a component: None (0), Milestone (1) or Onvif (2). Each is
 * marked EnumMember so the data contract carries all three, and a default value reads as None.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum ComponentManufacturer
    {
        [System.Runtime.Serialization.EnumMember]
        None = 0,

        [System.Runtime.Serialization.EnumMember]
        Milestone = 1,

        [System.Runtime.Serialization.EnumMember]
        Onvif = 2,
    }
}
