using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Oid log element ids, from 1 upward and matching the oid element table. 12 is unused; the
    /// next new value is 17.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementOidValues
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        ControlPoint = 1,

        [EnumMember]
        Person = 2,

        [EnumMember]
        Group = 3,

        [EnumMember]
        TimeTable = 4,

        [EnumMember]
        SecurityLevelTimeTable = 5,

        [EnumMember]
        SpecialDayCalendar = 6,

        [EnumMember]
        SharedExceptionPeriod = 7,

        [EnumMember]
        Operator = 8,

        [EnumMember]
        ExchangeChannelOID = 9,

        [EnumMember]
        Locality = 10,

        [EnumMember]
        AlarmDisarmOperator = 11,

        [EnumMember]
        ObjectOid = 13,

        [EnumMember]
        Area = 14,

        [EnumMember]
        OperatorGroup = 15,

        [EnumMember]
        Task = 16,

        // Values  (and the same number in BEE_LOG_STATID_ElementOid table)
        // in 00xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        Unknown = UnKnown,
        // Other spellings that callers use for the members above.
        Controlpoint = ControlPoint,
        // Values that callers use and the list above lacks.
        AffectedObject = ObjectOid,
        [EnumMember]
        AskingOperator = 18,
        [EnumMember]
        Building = 19,
        [EnumMember]
        CodeList = 20,
        CpnOID = ControlPoint,
        [EnumMember]
        Department = 22,
        ExchangeChannel = ExchangeChannelOID,
        Gateway = Locality,
        [EnumMember]
        Individual = 25,
        ObjID = ObjectOid,
        OpSrcOID = Operator,
        PersonGroup = Group,
        [EnumMember]
        RoomGroup = 29,
        [EnumMember]
        SecondaryOperator = 30,
        SgSrcGrpOID = Group,
        SgSrcOID = Person,
        [EnumMember]
        SpecialDayItem = 33,
        [EnumMember]
        System = 34,
        [EnumMember]
        Udi = 35,
        // Other spellings that callers use for the members above.
        AlarmDisarmededBy = AlarmDisarmOperator,
        // Values that callers use and the list above lacks.
        [EnumMember]
        Stat_StandByOid = 36,
        [EnumMember]
        LIC_OidRLicenseLog = 37,
    }
}
