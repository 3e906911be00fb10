/*
 * Message kinds start at 1, so the default value 0 matches no member.
 */
namespace Syvoto.UniLock.Common.Types
{
    public enum AppMessageType
    {
        DbStoragePath = 1,
        DbServer = 2,
        DbSettingsReset = 3
    }
}
