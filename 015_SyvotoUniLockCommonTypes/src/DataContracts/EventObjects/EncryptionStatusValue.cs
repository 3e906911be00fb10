using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Encryption or access code state reported for a device; zero means not yet known.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum EncryptionStatusValue
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        No = 1,

        [EnumMember]
        Yes = 2,

        [EnumMember]
        Wrong = 3,

        [EnumMember]
        Unavailable = 4,
        InvalidEncryptionKey = Wrong,
        // Values that callers use and the list above lacks.
        [EnumMember]
        AccessCodeDemo = 5,
        [EnumMember]
        AccessCodeNotInstalled = 6,
        [EnumMember]
        AccessCodeOff = 7,
        [EnumMember]
        AccessCodeOn = 8,
        [EnumMember]
        AccessCodeStatusUnknown = 9,
        Invalid = Wrong,
        [EnumMember]
        NotAccessible = 18,
        invalid = Invalid,
        // Other spellings that callers use for the members above: the poller protocols set No, Yes,
        // Wrong and Unavailable; the status text (013) and the Web API mapper read them under these names.
        NoEncryptionOnLocality = No,
        None = No,
        Disable = No,
        EncryptionOnLocality = Yes,
        Encrypted = Yes,
        Enable = Yes,
        EncryptionErrors = Wrong,
        WrongKey = Wrong,
        NotApplicable = Unavailable,
    }
}
