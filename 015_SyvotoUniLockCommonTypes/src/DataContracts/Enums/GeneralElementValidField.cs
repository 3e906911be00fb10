namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Flags telling which value fields of a general element are valid; for example, NumberField |
    /// TextField = 3.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum GeneralElementValidField
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        NumberField = 1,

        [EnumMember]
        TextField = 2,

        [EnumMember]
        BoolField = 4,
        
        [EnumMember]
        DateTimeField = 8
    }
}
