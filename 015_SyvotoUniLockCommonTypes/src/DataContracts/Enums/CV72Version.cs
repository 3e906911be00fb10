namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Selects the pin assignment of a CV72; V2 is implicitly 2.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum CV72Version
    {
        /// <summary>
        /// Unknown CV72 version
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// V1 pin assinment
        /// </summary>
        [EnumMember]
        V1 = 1,

        /// <summary>
        /// V2 pin assingment
        /// </summary>
        [EnumMember]
        V2,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Standard = 7,
        // Other spellings that callers use for the members above: the server's locality verification
        // stores CV72V1/CV72V2, which the editor and the live data read as V1/V2.
        CV72V1 = V1,
        CV72V2 = V2,
        CV72_V1 = CV72V1,
        CV72_V2 = CV72V2,
    }
}
