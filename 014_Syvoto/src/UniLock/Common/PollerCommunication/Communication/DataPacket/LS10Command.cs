/*
 * Command numbers of the LS10 protocol, covering Ack and Nak, time, ID, output, area and alarm
 * control, keys, timetables, and poll and check requests and responses.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum LS10Command
    {
        /// <summary>
        /// None and Unknown are both 0, so they compare equal and cannot be told apart at runtime.
        /// </summary>
        None = 0,
        Unknown = 0,
        Ack = 1,
        Nak = 2,
        DateAndTime = 16,
        GetSetId = 19,
        ActivateOutput = 23,
        AreaControl = 72,
        AlarmFeedback = 77,
        DasArm = 78,
        DasUnarm = 79,
        PollRequest = 80,
        KeyAdd = 81,
        KeyDelete = 82,
        Timetable = 83,
        SecuritylevelTimetable = 84,
        Operation = 85,
        CheckRequest = 86,
        SpecialdayCalendar = 87,
        ExceptionTimetable = 91,
        ExceptionSecuritylevel = 92,
        PollResponse = 96,
        CheckResponse = 98
    }
}
