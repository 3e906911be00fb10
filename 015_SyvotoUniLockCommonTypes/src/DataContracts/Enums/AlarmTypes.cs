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
    }
}
