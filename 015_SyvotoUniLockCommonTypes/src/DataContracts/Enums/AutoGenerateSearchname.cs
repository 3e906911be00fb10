namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Starts at 1, so a default 0 is not a named member.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum AutoGenerateSearchname
    {
        [EnumMember]
        None = 1,

        [EnumMember]
        FirstnameSurname = 2,

        [EnumMember]
        SurnameFirstname = 3,

        /// <summary>
        /// The search name is entered by the user rather than built from the names.
        /// </summary>
        [EnumMember]
        Userdefined = 4,
        // Other spellings that callers use for the members above.
        UserDefined = Userdefined,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Inactive = 7,
        // Other spellings that callers use for the members above: the editor's search name setup and
        // the Conventus import ask the generator factory for these orders under the names above.
        FirstLast = FirstnameSurname,
        ForeNameLastName = FirstnameSurname,
        WinkasKeyValue = FirstnameSurname,
        LastFirst = SurnameFirstname,
    }
}
