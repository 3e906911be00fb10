/*
 * Builds the setup arguments for an unattended SQL Server 2019 install by writing most settings to
 * an INI configuration file and passing only a few switches plus that file's path on the command
 * line. ArgumentString also recreates the file, so the file on disk reflects the properties as
 * they stood at the last call; the base Install calls it just before it starts the setup process.
 * The instance name serves as both instance ID and instance name. The single service account goes
 * to the agent, integration, engine, reporting services and sysadmin settings. The two nested
 * classes hold the fixed switch and key strings for each form.
 */
namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    using System;
    using System.IO;
    using System.Text;
    using Types;

    /// <summary>
    /// Instancierer SQL 2019 werkstation edition
    /// Command line parametre:
    /// http://msdn.microsoft.com/en-us/library/ms144259(v=sql.130).aspx
    /// Configuration file:
    /// https://msdn.microsoft.com/en-us/library/ms144259(v=sql.140).aspx#ConfigurationFile
    /// </summary>
    public class SQL2019Installer : SqlServerInstallerBase
    {
        /// <summary>
        /// Navnet på det midlertidige ini-fil
        /// </summary>
        private const string ConfigurationFileName = "SQL2019ConfigurationFile.ini";

        /// <summary>
        /// Only forwards the instance name; every other setting comes from the base defaults or
        /// from properties set after construction.
        /// </summary>
        public SQL2019Installer(string instanceName)
            : base(instanceName)
        {
        }

        public override string ArgumentString()
        {
            // The file sits in the AppManager folder, joined with a forward slash, as in
            // <folder>/SQL2019ConfigurationFile.ini; the same string is written to and quoted into
            // /CONFIGURATIONFILE, so the two always match.
            var configurationFilePath = string.Concat(UnilockFolders.GetFolder(FolderType.AppManager), "/", ConfigurationFileName);
            CreateConfigurationFile(configurationFilePath);

            var args = new StringBuilder();

            // Each switch passes through ArgFormat "{0} ", giving /Q /ACTION="Install" /ENU
            // /IACCEPTSQLSERVERLICENSETERMS /CONFIGURATIONFILE="<path>" followed by a trailing
            // space.
            args.AppendFormat(base.ArgFormat, CommandLineArguments.Quiet);
            args.AppendFormat(base.ArgFormat, CommandLineArguments.Action);
            args.AppendFormat(base.ArgFormat, CommandLineArguments.Enu);
            args.AppendFormat(base.ArgFormat, CommandLineArguments.IAcceptSqlServerLicenseTerms);
            args.AppendFormat(base.ArgFormat, CreateStringArgument(CommandLineArguments.CfgFile, AddQuotes(configurationFilePath)));

            return args.ToString();
        }

        /// <summary>
        /// Opretter en ny konfigurationsfil med installationsparametrene for 
        /// ikke interaktive installationer.
        /// </summary>
        private void CreateConfigurationFile(string configurationFilePath)
        {
            // Clears a read-only attribute first because File.Delete throws on a read-only file;
            // deleting the file means the append below never adds to content left from an earlier
            // run.
            if (File.Exists(configurationFilePath))
            {
                // hvis filen ikke er skrivebeskyttet vil det ikke
                // være et problem at recreate ved brug af System.IO.File.Delete...
                File.SetAttributes(configurationFilePath, FileAttributes.Normal);

                // slet den eksisterende fil.
                File.Delete(configurationFilePath);
            }

            // opret filen og tilføj start tekst.
            using (var writer = File.AppendText(configurationFilePath))
            {
                writer.AutoFlush = true;

                // Quotes are added here so that values with spaces or backslashes, such as
                // .\account, stay a single INI value.
                string instanceName = AddQuotes(InstanceName);
                string svcAccount = AddQuotes(SQLServiceAccount);

                // Lines are collected first and written in one Write call; if building them
                // throws, the file is left created but empty.
                var stream = new StringBuilder();

                // The [OPTIONS] section header has to come first; the keys below it use the
                // configuration file form, without leading slashes.
                stream.AppendLine(ConfigurationFileArguments.Options);
                stream.AppendLine(ConfigurationFileArguments.Enu);
                stream.AppendLine(ConfigurationFileArguments.Action);
                stream.AppendLine(ConfigurationFileArguments.Features);
                stream.AppendLine(ConfigurationFileArguments.Role);

                // Identifikationsargumenter
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.InstanceId, instanceName));
                // The same quoted name fills both INSTANCEID and INSTANCENAME, so the instance ID
                // always equals the instance name.
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.InstanceName, instanceName));

                // Servie accounts
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.AgtSvcAccount, svcAccount));
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.IsSvcAccount, svcAccount));
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.SqlSvcAccount, svcAccount));
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.SqlSysadminAccounts, svcAccount));
                stream.AppendLine(CreateStringArgument(ConfigurationFileArguments.RsSvcAccount, svcAccount));

                // miscelleneous
                stream.AppendLine(ConfigurationFileArguments.AddCurrentUserAsSqlAdmin);
                stream.AppendLine(ConfigurationFileArguments.BrowserSvcStartupType);
                stream.AppendLine(ConfigurationFileArguments.IAcceptSqlServerLicenseTerms);
                stream.AppendLine(ConfigurationFileArguments.SuppressPrivacyStatementNotice);

                writer.Write(stream.ToString());
            }
        }

        /// <summary>
        /// The set of command line parameters. Also known as Feature-parameters.
        /// See more about possible parameters in <seealso href="https://docs.microsoft.com/en-us/sql/database-engine/install-windows/install-sql-server-from-the-command-prompt#Examples"/>.
        /// </summary>
        private static class CommandLineArguments
        {
            /// <summary>
            /// Command-line switches keep their leading slash, unlike the keys in
            /// ConfigurationFileArguments; CfgFile ends in "=" so CreateStringArgument can append
            /// the quoted path.
            /// </summary>
            public const string Quiet = "/Q";
            public const string Enu = "/ENU";
            public const string Action = "/ACTION=\"Install\"";
            public const string CfgFile = "/CONFIGURATIONFILE=";
            public const string IAcceptSqlServerLicenseTerms = "/IACCEPTSQLSERVERLICENSETERMS";

        }

        /// <summary>
        /// The set of configuration-file parameters.
        /// See more about possible parameters in <seealso href="https://docs.microsoft.com/en-us/sql/database-engine/install-windows/install-sql-server-using-a-configuration-file"/>.
        /// </summary>
        private static class ConfigurationFileArguments
        {
            /// <summary>
            /// Keys written one per line by CreateConfigurationFile; the entries that end in "="
            /// get a quoted value appended by CreateStringArgument, and the others are complete
            /// lines.
            /// </summary>
            public const string Options = "[OPTIONS]";
            public const string Action = "ACTION=\"Install\"";
            public const string Enu = "ENU=\"True\"";
            public const string Features = "FEATURES=SQLENGINE,REPLICATION,SNAC_SDK";
            public const string Role = "ROLE=\"AllFeatures_WithDefaults\"";

            public const string InstanceId = "INSTANCEID=";
            public const string InstanceName = "INSTANCENAME=";
            public const string AgtSvcAccount = "AGTSVCACCOUNT=";
            public const string IsSvcAccount = "ISSVCACCOUNT=";
            public const string SqlSvcAccount = "SQLSVCACCOUNT=";
            public const string SqlSysadminAccounts = "SQLSYSADMINACCOUNTS=";
            public const string RsSvcAccount = "RSSVCACCOUNT=";

            public const string AddCurrentUserAsSqlAdmin = "ADDCURRENTUSERASSQLADMIN=\"True\"";
            public const string BrowserSvcStartupType = "BROWSERSVCSTARTUPTYPE=\"Automatic\"";
            public const string IAcceptSqlServerLicenseTerms = "IACCEPTSQLSERVERLICENSETERMS=\"True\"";
            public const string SuppressPrivacyStatementNotice = "SUPPRESSPRIVACYSTATEMENTNOTICE=\"True\"";
        }
    }
}
