using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
    /// <summary>
    /// These enums are data contracts, so renaming or reordering members changes what is exchanged
    /// with the other side.
    /// </summary>
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum PrintSetupFilterMode
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        All,
        [EnumMember]
        Specific,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AllItems = 3,
        [EnumMember]
        SelectItem = 4,
        [EnumMember]
        Selected = 5,
        [EnumMember]
        SelectedItem = 6,
        [EnumMember]
        ShowAll = 7,
        [EnumMember]
        ShowSelected = 8,
    }

    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum PrintSetupFilterModePerson
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        All,
        [EnumMember]
        Specific,
        [EnumMember]
        FilterOnGroup,
        [EnumMember]
        FilterOnControlpoint,
        // Values that callers use and the list above lacks.
        [EnumMember]
        PrintSetupFilterModePersonAll = 5,
        [EnumMember]
        PrintSetupFilterModePersonSelected = 6,
        [EnumMember]
        PrintSetupFilterModePersonWithDoor = 7,
        [EnumMember]
        PrintSetupFilterModePersonWithGroup = 8,
    }

    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum PrintSetupFormMode
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        Short,
        [EnumMember]
        Long,
        // Values that callers use and the list above lacks.
        [EnumMember]
        PrintSetupFormLong = 3,
        [EnumMember]
        PrintSetupFormShort = 4,
    }

    /// <summary>
    /// The explicit numbers identify stored print setup items, so existing values must keep their
    /// numbers and new ones take unused numbers.
    /// </summary>
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum PrintSetupItemId
    {
        /// <summary>
        /// No member is 0, so a default-initialised value matches none of these ids.
        /// </summary>
        FilterMode = 1,
        FormMode = 2,
        FieldList = 3,
        FieldDictionary = 4,
        SpecificGroup = 5,
        SpecificControlpoint = 6,
        AdditionalFieldsEnabling = 7,
        FileName = 8,
        OneObjectPrPage = 9,
        // Values that callers use and the list above lacks.
        AdditionalFieldId = 10,
    }
}
