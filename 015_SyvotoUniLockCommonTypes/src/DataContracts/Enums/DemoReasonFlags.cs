namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Flags: several reasons can apply at once, for example TooManyGateways | NoLicenseNumber =
    /// 12. Zero means no known reason.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum DemoReasonFlags
    {
        /// <summary>
        /// Zero carries no reason bit, so it must not be tested with HasFlag.
        /// </summary>
        [EnumMember]
        UnknownReason = 0,

        [EnumMember]
        UserChoseDemo = 1,

        [EnumMember]
        TooManyControlPoints = 2,

        [EnumMember]
        TooManyGateways = 4,

        [EnumMember]
        NoLicenseNumber = 8,

        [EnumMember]
        TooManyWorkstations = 16,

        [EnumMember]
        InvalidCfgFile = 32,

        [EnumMember]
        TooManySpecialDayCalendars = 64,

        [EnumMember]
        TooManyOperators = 128
    }
}
