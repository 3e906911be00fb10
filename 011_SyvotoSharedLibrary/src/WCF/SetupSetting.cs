namespace Syvoto.SharedLibrary.WCF
{
    /// <summary>
    /// IDs of the common setting items a data exchange driver setup is stored as.
    /// </summary>
    public enum SetupSetting : uint
    {
        NetworkCredentialEnabled = 1001,
        NetworkCredentialDomain = 1002,
        NetworkCredentialUsername = 1003,
        NetworkCredentialPassword = 1004,
        AutoSyncEnabled = 1011,
        AutoSyncTime = 1012,
        AutoSyncInterval = 1013
    }
}
