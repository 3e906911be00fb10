/*
 * Records as bit flags why the system runs in demo mode: the user's choice, too many control
 * points, gateways, workstations, special-day calendars or operators, a missing licence number or
 * an invalid configuration file. Reasons combine with |. For example, TooManyGateways |
 * NoLicenseNumber is 4 + 8 = 12, and UnknownReason (0) means no bit is set.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;
    using System.Runtime.Serialization;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2240:ImplementISerializableCorrectly")]
    [DataContract(Namespace = ContractConstants.ProductionContractNameSpace)]
    [Flags]
    public enum DemoReasonFlags
    {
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
        TooManyOperators = 128,
        // Other spellings that callers use for the members above.
        TooManyWorkStations = TooManyWorkstations,
        // Values that callers use and the list above lacks.
        [EnumMember]
        COMPULOCK_NOT_ACTIVATED = 256,
        [EnumMember]
        DemoNotActivated = 512,
        /// <summary>
        /// The aliases add no bits. ExtraGateways is 4 and ManyControlPoints is 2, the same bits as
        /// their marked members.
        /// </summary>
        ExtraGateways = TooManyGateways,
        ManyControlPoints = TooManyControlPoints,
        [EnumMember]
        MissingLicense = 8192,
        MoreSpecialDayCalendars = TooManySpecialDayCalendars,
        [EnumMember]
        OldHardware = 32768,
        [EnumMember]
        TOO_MANY_ACTIVITY_LOCATIONS = 65536,
        [EnumMember]
        TOO_MANY_IP_WORKSTATIONS = 131072,
        [EnumMember]
        TOO_MANY_LOCATIONS = 262144,
        [EnumMember]
        ViolationDongleNotActivated = 2097152,
        // Other spellings that callers use for the members above.
        TOO_MANY_WORKSTATIONS = TooManyWorkstations,
        INVALID_CFG_FILE = InvalidCfgFile,
        TOO_MANY_OPERATORS = TooManyOperators,
    }
}
