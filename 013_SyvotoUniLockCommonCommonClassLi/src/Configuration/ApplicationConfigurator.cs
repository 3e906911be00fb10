/*
 * Stores and reads application settings. AddConfigurationOption writes a name/value pair either
 * through an app-config writer or into the registry, depending on the mode fixed at construction.
 * The service-host members use app settings in either mode, and the data-path members ask the
 * admin service client. Both factory methods build the registry mode and differ only in the
 * interface they return.
 */
using Syvoto.SharedLibrary.Configuration;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.Common.CommonClassLib.Configuration
{
    public class ApplicationConfigurator : IApplicationConfiguration,
                                           IApplicationDbConfiguration
    {
        internal enum ConfigurationType
        {
            AppSetting,
            Registry
        }

        /// <summary>
        /// Fixed at construction, and only AddConfigurationOption reads it.
        /// </summary>
        readonly ConfigurationType m_ConfigType;
        const string ServicehostKey = "servicehost";

        internal ApplicationConfigurator(ConfigurationType configType)
        {
            m_ConfigType = configType;
        }

        public static IApplicationConfiguration CreateForRegistry()
        {
            return new ApplicationConfigurator(ConfigurationType.Registry);
        }

        public static IApplicationDbConfiguration CreateForDbConfig()
        {
            return new ApplicationConfigurator(ConfigurationType.Registry);
        }

        public void AddConfigurationOption(string name, string value)
        {
            switch(m_ConfigType)
            {
                case ConfigurationType.AppSetting:
                {
                    AppConfigFactory.CreateAppConfigWriter(name).UpdateConfiguration(value);
                }
                break;
                case ConfigurationType.Registry:
                {
                    // Each call builds a new RegistrySettings for the fixed key path and writes
                    // the value through its indexer.
                    RegistrySettings registry = new RegistrySettings("Syvoto", "UniLock\\2.0");
                    registry[name] = value;
                }
                break;
            }
        }

        public bool IsSvcHostConfigured => AppConfigFactory.IsAppSettingConfigured(ServicehostKey);

        public void ConfigureSvcHostInfo(string serviceHost)
        {
            AppConfigFactory.CreateAppConfigWriter(ServicehostKey).UpdateConfiguration(serviceHost);
        }

        public string ServiceHost => AppConfigFactory.GetApplicationSetting(ServicehostKey);

        public string DataPath
        {
            get
            {
                // Fetched through the admin service client on every access rather than from local
                // app settings.
                return ULServiceAdmin.Instance.Admin.GetRegistrySetting("DataPath");
            }
        }
        public string DataInstance
        {
            get
            {
                return ULServiceAdmin.Instance.Admin.GetRegistrySetting("DataInstance");
            }
        }
    }
}
