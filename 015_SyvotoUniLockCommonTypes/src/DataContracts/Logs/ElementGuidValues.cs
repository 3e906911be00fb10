using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Logs
{
    /// <summary>
    /// Guid log element ids, kept in the 50xxx range to match the guid element table; new entries
    /// take the next free number, 50016.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum ElementGuidValues
    {
        [EnumMember]
        UnKnown = 0,

        [EnumMember]
        ControlPoint = 50001,

        [EnumMember]
        Person = 50002,

        [EnumMember]
        PersonGroup = 50003,

        [EnumMember]
        TimeTable = 50004,

        [EnumMember]
        SecurityLevelTimeTable = 50005,

        [EnumMember]
        SpecialDayCalendar = 50006,

        [EnumMember]
        SharedExceptionPeriod = 50007,

        [EnumMember]
        Operator = 50008,

        [EnumMember]
        ExchangeChannel = 50009,

        [EnumMember]
        Gateway = 50010,

        [EnumMember]
        AlarmDisarmOperator = 50011,

        [EnumMember]
        AffectedObject = 50012,

        [EnumMember]
        Area = 50013,

        [EnumMember]
        OperatorGroup = 50014,

        [EnumMember]
        Task = 50015,

        // Values  (and the same number in BEE_LOG_STATID_ElementGuid table)
        // in 50xxx range
        // Other spellings that callers use for the members above.
        None = UnKnown,
        Unknown = UnKnown,
        // Other spellings that callers use for the members above.
        Controlpoint = ControlPoint,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AskingOperator = 50017,
        [EnumMember]
        Building = 50018,
        [EnumMember]
        CodeList = 50019,
        [EnumMember]
        Department = 50020,
        [EnumMember]
        Individual = 50021,
        [EnumMember]
        RoomGroup = 50023,
        [EnumMember]
        SecondaryOperator = 50024,
        [EnumMember]
        Udi = 50025,
        // Other spellings that callers use for the members above: saving a log entry stores the
        // operator's Guid under Operator; the area monitoring reads it as OperatorGuid.
        OperatorGuid = Operator,
        // An operator action's log keeps the Guid of the object acted on as AntiEntry; the log
        // entry and the Web API read that object as AffectedObject.
        AntiEntry = AffectedObject,
    }
}
