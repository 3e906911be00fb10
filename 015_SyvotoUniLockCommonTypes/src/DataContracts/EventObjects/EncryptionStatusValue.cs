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
        InvalidEncryptionKey = Wrong
    }
}
