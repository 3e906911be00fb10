namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// This enum has no DataContract attribute, though its members carry EnumMember.
    /// </summary>
    public enum AlarmTypes
    {
        [System.Runtime.Serialization.EnumMember]
        NotAlarm = 0, // Not an Alarm

        /// <summary>
        /// Never stored in the database, so it must not be used as a persisted key.
        /// </summary>
        [System.Runtime.Serialization.EnumMember]
        GenericScreenAlarm = 1, // Generic ScreenAlarm - not stored in Database

        [System.Runtime.Serialization.EnumMember]
        ControlPointAlarm = 2, // ControlPoint Alarm

        [System.Runtime.Serialization.EnumMember]
        SystemAlarm = 3, // System Alarm

        [System.Runtime.Serialization.EnumMember]
        OperatorAlarm = 4, // Operator Alarm
        None = NotAlarm,
        // Values that callers use and the list above lacks.
        Alarm = 5,
        AlarmTypeNone = NotAlarm,
        AlarmTypeWarning = 7,
        AreaMonitoring = 8,
        BurglaryAlert = 9,
        GroundAlarm = 10,
        Message = 11,
        NONE = None,
        New = 13,
        NoPlayBackOvertime = 14,
        Normal = NotAlarm,
        ServeLight = 17,
        Severe = 18,
        SystemIntervention = 19,
        Technical = 20,
        Unsatisfied = 21,
        Wait = 22,
        WebserverAlarm = 23,
        Yellow = 24,
        system = 25,
    }
}
