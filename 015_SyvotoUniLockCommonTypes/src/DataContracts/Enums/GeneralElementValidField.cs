/*
 * Marks which value fields are valid, as bit flags: NumberField (1), TextField (2), BoolField (4)
 * and DateTimeField (8), with Description at 256. Flags combine; for example, NumberField |
 * DateTimeField is 9. Each unmarked name is an alias of a single bit.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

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
        Boolean = BoolField,
        DateTime = DateTimeField,
        DateTimeValue = DateTimeField,
        DateTimeValueValid = DateTimeField,
        [EnumMember]
        Description = 256,
        Flag08 = DateTimeField,
        Number = NumberField,
        NumberValue = NumberField,
        NumberValueValid = NumberField,
        Text = TextField,
        TextValue = TextField,
        ValueDateTime = DateTimeField,
    }
}
