/*
 * Reads and writes settings in one shared configuration object. AppConfigFactory opens a config
 * file in the application base directory once and exposes it as TargetConfiguration, which the
 * factory's read helpers and both writer classes use. Writers come from CreateAppConfigWriter,
 * which changes appSettings entries, or CreateDbWriter, which changes connection strings, and each
 * writer saves its change to disk straight away. ChangeConfigTarget swaps the shared object, so
 * every later read and every writer, including ones created earlier, works on the new target.
 */
using System;
using System.Configuration;
using System.Linq;


namespace Syvoto.SharedLibrary.Configuration
{
    /// <summary>
    /// Adds, updates or removes one appSettings entry, matching the stored key without regard to
    /// case.
    /// </summary>
    internal class AppSettingConfigurationWriter : IConfigurationWriter
    {
        public const string SECTION_NAME = "appSettings";

        public AppSettingConfigurationWriter(string AppSettingKey)
        {
            Key = AppSettingKey;
        }

        public void UpdateConfiguration(string Value)
        {
            // Refreshes the cached appSettings section before editing; ForceSave makes the later
            // Save write this section even if nothing in it was marked as changed.
            ConfigurationManager.RefreshSection(SECTION_NAME);
            var configAppSetting = AppConfigFactory.TargetConfiguration;
            configAppSetting.AppSettings.SectionInformation.ForceSave = true;
            // Both sides are lowercased before comparing, so "Port" in the file matches Key
            // "port"; SingleOrDefault throws if the file holds two keys that differ only by case.
            if (!string.IsNullOrEmpty(configAppSetting.AppSettings.Settings.AllKeys.SingleOrDefault(n => n.ToLower() == Key.ToLower())))
            {
                configAppSetting.AppSettings.Settings[Key].Value = Value;
            }
            else
            {
                configAppSetting.AppSettings.Settings.Add(new KeyValueConfigurationElement(Key, Value));
            }
            configAppSetting.Save(ConfigurationSaveMode.Modified);
        }

        public void DeleteConfiguration()
        {
            ConfigurationManager.RefreshSection(SECTION_NAME);
            var configAppSetting = AppConfigFactory.TargetConfiguration;
            configAppSetting.AppSettings.SectionInformation.ForceSave = true;
            // The key is taken with the file's own casing so Remove receives the exact stored
            // name.
            var key = configAppSetting.AppSettings.Settings.AllKeys.SingleOrDefault(n => n.ToLower() == Key.ToLower());
            if (!string.IsNullOrEmpty(key))
            {
                // Any failure while removing is swallowed, and the file is still saved below.
                try
                {
                    configAppSetting.AppSettings.Settings.Remove(key);
                }
                catch (Exception)
                {
                }
            }
            configAppSetting.Save(ConfigurationSaveMode.Modified);
        }

        public string Key { get; protected set; }
    }

    public static class AppConfigFactory
    {
        /// <summary>
        /// Runs once before first use, so TargetConfiguration is set before any writer or getter
        /// reads it.
        /// </summary>
        static AppConfigFactory()
        {
            m_configTarget = ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Unilock.config" }, ConfigurationUserLevel.None);
        }

        private static System.Configuration.Configuration m_configTarget;

        public static void ChangeConfigTarget(System.Configuration.Configuration TargetConfiguration)
        {
            m_configTarget = TargetConfiguration;
        }

        public static System.Configuration.Configuration TargetConfiguration
        {
            get
            {
                return m_configTarget;
            }
        }

        /// <summary>
        /// The key is lowercased here and DbConfigurationWriter uppercases it again, so "MainDb"
        /// becomes "maindb" and is stored as "MAINDB"; a null key throws at ToLower.
        /// </summary>
        public static IConfigurationWriter CreateDbWriter(string configKey)
        {
            return new DbConfigurationWriter(configKey.ToLower());
        }

        public static IConfigurationWriter CreateAppConfigWriter(string configKey)
        {
            return new AppSettingConfigurationWriter(configKey.ToLower());
        }

        /// <summary>
        /// True only when the key exists and its value is non-empty; a missing key and an empty
        /// value both give false.
        /// </summary>
        public static bool IsAppSettingConfigured(string Key)
        {
            var res = TargetConfiguration.AppSettings.Settings[Key] != null;
            if (res)
            {
                return !string.IsNullOrEmpty(TargetConfiguration.AppSettings.Settings[Key].Value);
            }
            return res;
        }

        /// <summary>
        /// The lookup result is used without a null check; IsAppSettingConfigured tells whether the
        /// key is present.
        /// </summary>
        public static string GetApplicationSetting(string Key)
        {
            return TargetConfiguration.AppSettings.Settings[Key].Value;
        }

        public static bool IsDbSettingConfigured(string ConnectionName)
        {
            var res = TargetConfiguration.ConnectionStrings.ConnectionStrings[ConnectionName] != null;
            if (res)
            {
                return !string.IsNullOrEmpty(TargetConfiguration.ConnectionStrings.ConnectionStrings[ConnectionName].ConnectionString);
            }
            return res;
        }

        /// <summary>
        /// Returns string.Empty rather than null when no connection string has that name.
        /// </summary>
        public static string GetDatabaseConnection(string ConnectionName)
        {
            var Settings = TargetConfiguration.ConnectionStrings.ConnectionStrings[ConnectionName];
            if (Settings != null)
            {
                return Settings.ConnectionString;
            }
            return string.Empty;
        }
    }


    /// <summary>
    /// Adds, updates or removes one connection-string entry named by the upper-case form of Key.
    /// </summary>
    internal class DbConfigurationWriter : IConfigurationWriter
    {
        internal DbConfigurationWriter(string ConnectionName)
        {
            Key = ConnectionName;
        }

        public void UpdateConfiguration(string ConnectionStr)
        {
            var entry = new ConnectionStringSettings();
            entry.ConnectionString = ConnectionStr;
            entry.Name = Key.ToUpper();
            var config = AppConfigFactory.TargetConfiguration;
            // An existing entry is edited in place so the collection never gets a second entry
            // with the same name.
            var existing = config.ConnectionStrings.ConnectionStrings[entry.Name];
            if (existing != null)
            {
                existing.ConnectionString = ConnectionStr;
            }
            else
            {
                config.ConnectionStrings.ConnectionStrings.Add(entry);
            }
            config.Save();
        }

        public void DeleteConfiguration()
        {
            var config = AppConfigFactory.TargetConfiguration;
            // Removing an unknown name or failing to save raises nothing, because any exception is
            // swallowed.
            try
            {
                config.ConnectionStrings.ConnectionStrings.Remove(Key.ToUpper());
                config.Save();
            }
            catch (Exception)
            {
            }
        }

        public string Key { get; protected set; }
    }
}
