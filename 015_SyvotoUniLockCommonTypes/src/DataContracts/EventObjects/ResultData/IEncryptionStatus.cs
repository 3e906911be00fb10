/*
 * Gives two read-only EncryptionStatusValue results: one for the access code and one for
 * encryption.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData
{
    public interface IEncryptionStatus
    {
        EncryptionStatusValue AccessCodeStatus { get; }
        EncryptionStatusValue EncryptionStatus { get; }
    }
}
