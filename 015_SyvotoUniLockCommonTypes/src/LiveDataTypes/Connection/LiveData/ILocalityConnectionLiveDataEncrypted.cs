using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
    /// <summary>
    /// Live data of a connection that encrypts its data: the state of its encryption key and of
    /// its access code.
    /// </summary>
    public interface ILocalityConnectionLiveDataEncrypted
    {
        EncryptionStatusValue AccessCodeStatus { get; set; }
        EncryptionStatusValue EncryptionKeyStatus { get; set; }
    }
}
