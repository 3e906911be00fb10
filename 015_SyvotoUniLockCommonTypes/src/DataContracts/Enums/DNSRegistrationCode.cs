/*
 * Reports the outcome of a DNS name registration: Unknown (0), NoError (1), an ongoing
 * registration, a domain error, rejection, no domain and timeout (2 to 6), and three
 * NOT_REGISTERED_ error kinds (7 to 9).
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System.Runtime.Serialization;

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
        Timeout = 6,
        [EnumMember]
        NOT_REGISTERED_APPLICATION_ERROR = 7,
        [EnumMember]
        NOT_REGISTERED_SERVER_ERROR = 8,
        [EnumMember]
        NOT_REGISTERED_SERVER_NOT_RESONSIBLE = 9,
        /// <summary>
        /// OK, Registered, NameRegistered and NoErrorDNSMatches are all 1, so a success test
        /// against NoError covers every one of them.
        /// </summary>
        NameRegistered = NoError,
        NOT_REGISTERED_IN_PROGRESS = RegistrationOngoing,
        NOT_REGISTERED_TIMEOUT = Timeout,
        OK = NoError,
        Registered = NoError,
        NoErrorDNSMatches = NoError,
        REGINPROGRESS = RegistrationOngoing,
        DOMAINERROR = DomainNameError,
        REJECTED = Rejected,
        NODOMAIN = NoDomain,
        TIMEDOUT = Timeout,
        UNKNOWN = Unknown
    }
}
