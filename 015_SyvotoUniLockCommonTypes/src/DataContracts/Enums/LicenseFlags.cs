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
        DemoLicenceExpired = 16
    }
}
