using System.Configuration;

namespace Syvoto.UniLock.Server.ULServer
{
    /// <summary>
    /// The server's own settings kept beside its program (user.config): whether the poller was
    /// last left polling. The poller status manipulator writes it with each saved status and reads
    /// it back, so a server started after a stop does not report polling.
    /// </summary>
    internal sealed class ServerSettings : ApplicationSettingsBase
    {
        public static ServerSettings Default { get; } = (ServerSettings)Synchronized(new ServerSettings());

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool PollingActive
        {
            get { return (bool)this[nameof(PollingActive)]; }
            set { this[nameof(PollingActive)] = value; }
        }
    }
}
