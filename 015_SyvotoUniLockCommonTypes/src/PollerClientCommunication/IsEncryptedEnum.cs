/*
 * Yes is 0, so default(IsEncryptedEnum) reads as encrypted, not Unknown (3).
 */
namespace Syvoto.UniLock.Common.Types.PollerClientCommunication {
    public enum IsEncryptedEnum {
        Yes,
        No,
        WrongEncryptionKey,
        Unknown,
    }
}
