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
        DateTimeField = 8,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Boolean = 16,
        [EnumMember]
        DateTime = 32,
        [EnumMember]
        DateTimeValue = 64,
        [EnumMember]
        DateTimeValueValid = 128,
        [EnumMember]
        Description = 256,
        [EnumMember]
        Flag08 = 512,
        [EnumMember]
        Number = 1024,
        [EnumMember]
        NumberValue = 2048,
        [EnumMember]
        NumberValueValid = 4096,
        [EnumMember]
        Text = 8192,
        [EnumMember]
        TextValue = 16384,
        [EnumMember]
        ValueDateTime = 32768,
    }
}
