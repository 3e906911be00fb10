using System.Runtime.Serialization;

namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects
{
    /// <summary>
    /// Selects which secret is meant: the access code or the encryption key.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    public enum EncryptionTypeValue
    {
        [EnumMember]
        AccessCode = 0,
        [EnumMember]
        EncryptionKey = 1,
        // Other spellings that callers use for the members above: the dialup modem panel passes
        // AccessCode, the status text (013) asks for EncryptionByAccessCode.
        EncryptionByAccessCode = AccessCode,
    }
}
