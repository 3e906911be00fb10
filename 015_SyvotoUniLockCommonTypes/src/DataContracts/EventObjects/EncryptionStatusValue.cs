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
        [EnumMember]
        Disable = 10,
        [EnumMember]
        Enable = 11,
        [EnumMember]
        Encrypted = 12,
        [EnumMember]
        EncryptionErrors = 13,
        [EnumMember]
        EncryptionOnLocality = 14,
        [EnumMember]
        Invalid = 15,
        [EnumMember]
        NoEncryptionOnLocality = 16,
        [EnumMember]
        None = 17,
        [EnumMember]
        NotAccessible = 18,
        [EnumMember]
        NotApplicable = 19,
        [EnumMember]
        WrongKey = 20,
        invalid = Invalid,
    }
}
