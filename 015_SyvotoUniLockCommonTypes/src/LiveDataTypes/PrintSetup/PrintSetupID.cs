/*
 * Defines the DataContract enums behind print setup: filter modes for control points and for
 * persons, form length, and PrintSetupItemId, which numbers setup item kinds from 1 to 9. Each
 * member listed after a comment is an alias holding an existing value, so it compares equal to
 * that member, one switch can't list both as case labels, and Enum.ToString on the value may
 * return either name.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup
{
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
        AllItems = All,
        SelectItem = Specific,
        Selected = Specific,
        SelectedItem = Specific,
        ShowAll = All,
        /// <summary>
        /// ShowSelected equals Specific (2), so a member added below it without an initializer
        /// would get 3.
        /// </summary>
        ShowSelected = Specific,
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
        PrintSetupFilterModePersonAll = All,
        PrintSetupFilterModePersonSelected = Specific,
        PrintSetupFilterModePersonWithDoor = FilterOnControlpoint,
        PrintSetupFilterModePersonWithGroup = FilterOnGroup,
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
        PrintSetupFormLong = Long,
        PrintSetupFormShort = Short,
    }

    /// <summary>
    /// Numbering starts at 1, so default(PrintSetupItemId), which is 0, matches no member.
    /// </summary>
    [DataContract(Namespace = DataContractDefinitions.NAMESPACE)]
    public enum PrintSetupItemId
    {
        [EnumMember]
        FilterMode = 1,
        [EnumMember]
        FormMode = 2,
        [EnumMember]
        FieldList = 3,
        [EnumMember]
        FieldDictionary = 4,
        [EnumMember]
        SpecificGroup = 5,
        [EnumMember]
        SpecificControlpoint = 6,
        [EnumMember]
        AdditionalFieldsEnabling = 7,
        [EnumMember]
        FileName = 8,
        [EnumMember]
        OneObjectPrPage = 9,
        // Values that callers use and the list above lacks.
        AdditionalFieldId = FieldDictionary,
    }
}
