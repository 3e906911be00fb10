using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    ///     Describes alarm triggers
    /// </summary>
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public enum ScreenAlarmTrigger
    {
        /// <summary>An undefined alarm trigger</summary>
        [EnumMember] Unknown = 0,

        /// <summary>Wrong pin code alarm</summary>
        [EnumMember] WrongPinCode = 1,

        /// <summary>Key rejected alarm</summary>
        [EnumMember] KeyRejected = 2,

        /// <summary>Door not closed alarm</summary>
        [EnumMember] DoorNotclosed = 3,

        /// <summary>Door is forced open</summary>
        [EnumMember] DoorForcedOpen = 4,

        /// <summary>Batteryfallback has occured</summary>
        [EnumMember] ChangeAcDc = 5,

        /// <summary>Five wrong pincodes has been entered</summary>
        [EnumMember] WrongPinCodeMultiple = 6,
        // Other spellings that callers use for the members above.
        DoorNotClosed = DoorNotclosed,
        // Values that callers use and the list above lacks.
        LogHaendelseAAES = DoorForcedOpen,
        LogHaendelseALRM = KeyRejected,
        LogHaendelseBSBA = DoorNotclosed,
        LogHaendelseDINF = WrongPinCodeMultiple,
        LogHaendelseEKTI = ChangeAcDc,
        LogHaendelseLDINDB = WrongPinCode,
        None = Unknown,
        // Other spellings that callers use for the members above: the editor's screen alarm boxes and
        // the Web API log setting mapper store and read the triggers under these names.
        WrongPIN = WrongPinCode,
        WrongPin = WrongPinCode,
        MultipleWrongPIN = WrongPinCodeMultiple,
        WrongPinMultiple = WrongPinCodeMultiple,
        RejectedPDKey = KeyRejected,
        AcDcChangeAlarmShunt = ChangeAcDc,
    }
}
