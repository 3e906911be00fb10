/*
 * Lists the reasons that can accompany a Web API status. The contract members run from 0 to 8,
 * plus NoCertificateAvailable at 20. Every other name is an alias: it has the value of a member
 * above and no EnumMember attribute, so it adds no name to the data contract and compares equal to
 * its target.
 */
using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum WebAPIStatusReason
    {
        [EnumMember]
        CertificateExpiresSoon = 0,
        [EnumMember]
        CertificateExpired = 1,
        [EnumMember]
        CertificateMissing = 2,
        [EnumMember]
        LicenseModuleNotActivated = 3,
        [EnumMember]
        DemoRoundActive = 4,
        [EnumMember]
        DemoRoundEnded = 5,
        [EnumMember]
        PortAlreadyInUse = 6,
        [EnumMember]
        Operator = 7,
        [EnumMember]
        UnknownError = 8,
        // Values that callers use and the list above lacks.
        AlreadyStarted = PortAlreadyInUse,
        CertificateNotFound = CertificateMissing,
        CertificatePrivateKeyMissing = CertificateMissing,
        DemoLimitReached = DemoRoundEnded,
        DemoMode = DemoRoundActive,
        DemoRunning = DemoRoundActive,
        ExpiredCertificate = CertificateExpired,
        GeneralException = UnknownError,
        LicenseFeatureNotActive = LicenseModuleNotActivated,
        LincenseMissing = LicenseModuleNotActivated,
        /// <summary>
        /// NoCertificateAvailable is the only member outside 0 to 8. It is distinct from
        /// CertificateMissing, so a check for CertificateMissing does not match it.
        /// </summary>
        [EnumMember]
        NoCertificateAvailable = 20,
        PortUnavailable = PortAlreadyInUse,
        certificate_about_to_expire = CertificateExpiresSoon,
        certificate_is_expired = CertificateExpired,
        /// <summary>
        /// license_expired, online_demo_round_ended and DemoLimitReached all equal DemoRoundEnded,
        /// 5.
        /// </summary>
        license_expired = DemoRoundEnded,
        online_demo_round_ended = DemoRoundEnded,
        // Other spellings that callers use for the members above: the editor shows ManualShutdown as
        // stopped by the operator.
        ManualShutdown = Operator,
    }
}
