namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Flags with no zero member; a result can combine bits, for example Valid | Demo = 5.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum LicenseFlags
    {
        [EnumMember]
        Valid = 1,

        [EnumMember]
        InvalidLicenseCode = 2,

        [EnumMember]
        Demo = 4,

        [EnumMember]
        LicenceUpdateViolation = 8,

        [EnumMember]
        DemoLicenceExpired = 16,
        // Values that callers use and the list above lacks.
        [EnumMember]
        DialogNotShown = 64,
        [EnumMember]
        Expired = 128,
        [EnumMember]
        Full = 256,
        [EnumMember]
        Imperfect = 512,
        [EnumMember]
        OutOfDays = 1024,
        [EnumMember]
        SoftwareStopped = 2048,
        [EnumMember]
        Upgradable = 4096,
        [EnumMember]
        Web_Suite = 8192,
        // Other spelling that callers use for a member above: the licence reader sets DemoMode for a
        // demo licence, which the server's demo checks and the licence printout read as Demo.
        DemoMode = Demo,
    }
}
