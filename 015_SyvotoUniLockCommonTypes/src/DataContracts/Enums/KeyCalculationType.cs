namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// How a key number is computed from the raw data.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum KeyCalculationType
    {
        [EnumMember]
        HEX = 0,

        [EnumMember]
        ASCII = 1,

        [EnumMember]
        Crosspoint = 2
    }
}
