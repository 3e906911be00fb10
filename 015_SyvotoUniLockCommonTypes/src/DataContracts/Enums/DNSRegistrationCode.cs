namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Unknown (0) is the default; NoError (1) is success.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    public enum DNSRegistrationCode
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        NoError = 1,

        [EnumMember]
        RegistrationOngoing = 2,

        [EnumMember]
        DomainNameError = 3,

        [EnumMember]
        Rejected = 4,

        [EnumMember]
        NoDomain = 5,

        [EnumMember]
        Timeout = 6
    }
}
