/*
 * Maps SqlServerVersion values to what the deployment code needs: download info, installer
 * instances, product and instance names, and the setup summary log path. The default version
 * depends on the OS major version and the current culture's language. GetVersion reduces the enum
 * to a major.minor Version that feeds the name and path lookups. GetSubVersion derives the
 * RTM/SP/CU suffix from the enum's numeric value. GetInfo and GetInstaller throw
 * NotSupportedSqlServerException for versions they have no branch for, while GetVersion falls back
 * to 9.0.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.ServiceModel;
    using System.Windows.Forms;
    using General.Management.SqlServer;
    using static Syvoto.General.Management.SystemInfo.Hardware;
    using SharedLibrary.Tracing;
    using SharedLibrary.TypeExtensions;
    using SharedLibrary.Win32.API;
    using UnilockCommonResources;

    public static class SqlServerInstallerFactory
    {
        /// <summary>
        /// Fallback root that EnsurePathRoot puts in front of a Program Files path that has no
        /// root.
        /// </summary>
        private const string DriveLetterC = "C:\\";
        /// <summary>
        /// Placeholders, in order: the Program Files root, the version's compatibility level, and
        /// the log file name.
        /// </summary>
        private const string DefaultSetupLogFolder = @"{0}\Microsoft SQL Server\{1}\Setup Bootstrap\Log\{2}";
        private const string DefaultSetupLogFile = "Summary.txt";
        
        /// <summary>
        /// Returns SQL2019_RTM only when the OS major version is 10 or higher and the current
        /// culture's language is English; for example, Windows 10 with a Danish culture gives
        /// SQL2014_SP1.
        /// </summary>
        public static SqlServerVersion GetDefaultSqlServerVersion()
        {
            return IsOsWindows10(GetOsVersion()) && IsCurrentLanguageEnglish()
                        ? SqlServerVersion.SQL2019_RTM
                        : SqlServerVersion.SQL2014_SP1;
        }

        /// <summary>
        /// Only these four versions have download info; any other value, including other service
        /// packs of the same releases, throws.
        /// </summary>
        public static SqlServerInfoBase GetInfo(SqlServerVersion version)
        {
            switch (version)
            {
                case SqlServerVersion.SQL2019_RTM:
                    return new SQL2019RtmInfo();
                case SqlServerVersion.SQL2014_SP1:
                    return new SQL2014Sp1Info();
                case SqlServerVersion.SQL2008_R2_RTM:
                    return new SQL2008R2RtmInfo();
                case SqlServerVersion.SQL2005_SP4:
                    return new SQL2005Sp4Info();
            }

            throw new NotSupportedSqlServerException(version);
        }

        /// <summary>
        /// Example: SQL2019_RTM on x64 gives &lt;%ProgramW6432%&gt;\Microsoft SQL
        /// Server\&lt;compatibility level of 15.0&gt;\Setup Bootstrap\Log\Summary.txt.
        /// </summary>
        public static string GetSummaryPath(SqlServerVersion version, OSBit osBit)
        {
            return string.Format(DefaultSetupLogFolder,
                                 GetProgramFilesPath(osBit),
                                 GetVersion(version).GetCompatibilityLevel(),
                                 DefaultSetupLogFile);
        }

        /// <summary>
        /// Creates an instance of SQL-Installer.
        /// </summary>
        /// <param name="version">The SQL-Version to create Installer for</param>
        /// <param name="serviceInstanceName">More-Specifc name for instance</param>
        /// <exception cref="NotSupportedSqlServerException">Thrown when artefact for version of SQL-Server is invalid or unknown/ not supported for the factory</exception>
        /// <returns>An instance of SqlServerInstallerBase-implementation relevant for that making of SQL-Server</returns>
        public static ISqlServerInstaller GetInstaller(SqlServerVersion version,
                                                       string serviceInstanceName)
        {
            // RTM and service-pack values of one release share an installer class; values with no
            // case here, such as the 2012, 2016 and 2017 ones, throw.
            switch (version)
            {
                case SqlServerVersion.SQL2019_RTM:
                    return new SQL2019Installer(serviceInstanceName);
                case SqlServerVersion.SQL2014_RTM:
                case SqlServerVersion.SQL2014_SP1:
                case SqlServerVersion.SQL2014_SP2:
                case SqlServerVersion.SQL2014_SP3:
                    return new SQL2014Installer(serviceInstanceName);
                case SqlServerVersion.SQL2008_R2_RTM:
                case SqlServerVersion.SQL2008_R2_SP1:
                case SqlServerVersion.SQL2008_R2_SP2:
                case SqlServerVersion.SQL2008_R2_SP3:
                    return new SQL2008R2Installer(serviceInstanceName);
                case SqlServerVersion.SQL2005_RTM:
                case SqlServerVersion.SQL2005_SP1:
                case SqlServerVersion.SQL2005_SP2:
                case SqlServerVersion.SQL2005_SP3:
                case SqlServerVersion.SQL2005_SP4:
                    return new SQL2005Installer(serviceInstanceName);
            }

            throw new NotSupportedSqlServerException(version);
        }

        /// <summary>
        /// Creates an instance of SQL-Installer. 
        /// </summary>
        /// <param name="autoStartSqlBrowser">Specifies whether SQL-Browser “Computer Browser” service should be started. 
        /// See more info on http://technet.microsoft.com/en-us/library/dd239405.aspx</param>
        /// <param name="sqlServiceAccount">Service account for account which will run the installation 
        /// this account should be in form mydomain\myaccount or add the .\myaccount for local users. 
        /// See https://msdn.microsoft.com/en-us/library/ms144259(v=sql.130).aspx#SQLSVCACCOUNT </param>
        public static ISqlServerInstaller GetInstaller(SqlServerVersion version,
                                                       string serviceInstanceName, bool autoStartSqlBrowser, string sqlServiceAccount)
        {
            // These two settings overwrite the base defaults (browser auto-start off and no
            // account) after construction, so every installer class receives them the same way.
            var result = GetInstaller(version, serviceInstanceName);
            result.AutoStartSQLBrowser = autoStartSqlBrowser;
            result.SQLServiceAccount = sqlServiceAccount;
            return result;
        }

        /// <summary>
        /// Fills the resource format with the version name derived from the major version and the
        /// RTM/SP/CU suffix from GetSubVersion.
        /// </summary>
        public static string GetSqlServerName(SqlServerVersion version)
        {
            return string.Format(UnilockResources.SQL_SERVER_EXPRESS_NAME_FORMAT,
                                 GetVersion(version).GetVersionName(), GetSubVersion(version));
        }

        public static string GetDefaultInstanceName(SqlServerVersion version)
        {
            return string.Format(UnilockResources.DEFAULT_SQL_SERVER_INSTANCE_NAME_FORMAT,
                                 GetVersion(version).GetServiceInstanceName());
        }

        private static string GetSubVersion(SqlServerVersion sqlServerVersion)
        {
            // Keeps the low three bits of the enum value. Zero means RTM; otherwise values at or
            // above 0x1400 are labelled CU, and lower ones get SP plus the bit value. For example,
            // low bits 3 on a value below 0x1400 give "SP3".
            var subVersion = (int) sqlServerVersion & 0x7;

            if (subVersion == 0)
            {
                return "RTM";
            }

            if ((int) sqlServerVersion >= 0x1400)
            {
                return "CU";
            }

            return string.Format("SP{0}", subVersion);
        }

        private static string GetProgramFilesPath(OSBit osBit)
        {
            return EnsurePathRoot(GetEnvironmentVariables(osBit));
        }

        /// <summary>
        /// Only x64 reads %ProgramW6432%; x86 and any other value fall through to
        /// %ProgramFiles(x86)%.
        /// </summary>
        private static string GetEnvironmentVariables(OSBit osBit)
        {
            switch (osBit)
            {
                case OSBit.x86:
                    break;

                case OSBit.x64:
                    return Environment.ExpandEnvironmentVariables("%ProgramW6432%");
            }

            return Environment.ExpandEnvironmentVariables("%ProgramFiles(x86)%");
        }

        /// <summary>
        /// Guarantees a rooted path: when GetPathRoot returns null or empty, or throws
        /// ArgumentException, the finally block prefixes "C:\". For example, an unexpanded
        /// "%ProgramW6432%" becomes "C:\%ProgramW6432%", while "D:\Program Files" comes back
        /// unchanged.
        /// </summary>
        private static string EnsurePathRoot(string programFilesPath)
        {
            string pathRoot = string.Empty;
            try
            {
                // if the path contains illegal characters an exception will be thrown
                pathRoot = Path.GetPathRoot(programFilesPath);
            }
            catch (ArgumentException)
            {
                // no useable coding for this - it is just to prevent an exception when 
                // path contains illegal character(s)...
            }
            finally
            {
                if (string.IsNullOrEmpty(pathRoot))
                {
                    programFilesPath = DriveLetterC + programFilesPath;
                }
            }

            return programFilesPath;
        }

        /// <summary>
        /// Collapses each release's RTM and service-pack values into one major version; any
        /// unlisted value, the 2005 ones included, yields 9.0.
        /// </summary>
        private static Version GetVersion(SqlServerVersion version)
        {
            switch (version)
            {
                case SqlServerVersion.SQL2019_RTM:
                    return new Version(15, 0);
                case SqlServerVersion.SQL2017_RTM:
                    return new Version(14, 0);
                case SqlServerVersion.SQL2016_RTM:
                case SqlServerVersion.SQL2016_SP1:
                case SqlServerVersion.SQL2016_SP2:
                    return new Version(13, 0);
                case SqlServerVersion.SQL2014_RTM:
                case SqlServerVersion.SQL2014_SP1:
                case SqlServerVersion.SQL2014_SP2:
                case SqlServerVersion.SQL2014_SP3:
                    return new Version(12, 0);
                case SqlServerVersion.SQL2012_RTM:
                case SqlServerVersion.SQL2012_SP1:
                case SqlServerVersion.SQL2012_SP2:
                case SqlServerVersion.SQL2012_SP3:
                case SqlServerVersion.SQL2012_SP4:
                    return new Version(11, 0);
                case SqlServerVersion.SQL2008_RTM:
                case SqlServerVersion.SQL2008_SP1:
                case SqlServerVersion.SQL2008_SP2:
                case SqlServerVersion.SQL2008_SP3:
                case SqlServerVersion.SQL2008_SP4:
                case SqlServerVersion.SQL2008_R2_RTM:
                case SqlServerVersion.SQL2008_R2_SP1:
                case SqlServerVersion.SQL2008_R2_SP2:
                case SqlServerVersion.SQL2008_R2_SP3:
                    return new Version(10, 0);
            }
            // Server 2005 or empty
            return new Version(9, 0);
        }

        private static Version GetOsVersion()
        {
            Version version;
            // Prefers WinOsVersion.Get; if that reports failure, the error is traced and
            // Environment.OSVersion is used instead, so a version is always returned.
            if (WinOsVersion.Get(out version))
                return version;

            SyvotoTrace.Tracer.TraceError("SqlServerInstallerFactory::GetOsVersion " +
                                          " WinOsVersion.Get " +
                                          " did not return valid OS version," +
                                          " try to use less accurate " +
                                          " Environment.OSVersion");
            version = Environment.OSVersion.Version;
            return version;
        }

        /// <summary>
        /// Any major version of 10 or higher counts, so OS versions above 10 also get the SQL 2019
        /// default.
        /// </summary>
        private static bool IsOsWindows10(Version osVersion)
        {
            // Windows 10 and up
            return osVersion.Major >= 10;
        }

        private static bool IsCurrentLanguageEnglish()
        {
            // Compares only the three-letter language code, so any English culture matches
            // whatever its region, for example en-GB as well as en-US.
            return string.Equals(
                CultureInfo.CurrentCulture.ThreeLetterISOLanguageName,
                "eng",
                StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
