/*
 * Reads named values from the application's configuration file and derives version figures from
 * the running assembly's version. A missing app setting or connection string returns an empty
 * string, not null. Every version method reads the same assembly version.
 */
using System;
using System.Configuration;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public static class ConfigUtils
    {
        public static string GetStringValueFromAppSetting(string key)
        {
            if (ConfigurationManager.AppSettings[key] != null)
                return ConfigurationManager.AppSettings[key];
            else
                return string.Empty;
        }

        public static string GetConnectionString(string connectionName)
        {
            ConnectionStringSettings connectionSetting = ConfigurationManager.ConnectionStrings[connectionName];
            if (connectionSetting != null)
                return connectionSetting.ConnectionString;
            else
                return string.Empty;
        }

        public static Version GetProgramVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }

        public static string GetProgramMajorAndMinorVersion()
        {
            var version = GetProgramVersion();
            return String.Format("{0}.{1}", version.Major, version.Minor);
        }

        public static int GetProgramBuildNumber()
        {
            return GetProgramVersion().Build;
        }

        public static int GetProgramVersionForDatabase()
        {
            var version = ConfigUtils.GetProgramVersion();
            // Packs major into the upper byte and minor into the low byte: version 3.12 gives 3 *
            // 256 + 12 = 780. The result can be read back uniquely only while Minor stays below
            // 256.
            return version.Major * 0x100 + version.Minor;
        }

        public static DateTime GetProgramRevision()
        {
            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            DateTime lastUpdated = new DateTime(2000, 1, 1);
            // The revision part is read as a day count from the base date. A revision of 100 gives
            // the date 100 days after it.
            lastUpdated = lastUpdated.AddDays(version.Revision);

            return lastUpdated;
        }
    }
}
