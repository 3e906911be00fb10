/*
 * Builds the command line for an unattended SQL Server 2014 setup run. ArgumentString joins fixed
 * switches and name=value switches in a fixed order, passing each through the inherited ArgFormat
 * pattern. The instance name and service account come from SqlServerInstallerBase, which receives
 * the name through the constructor, and each is quoted once before use.
 */
using System.Text;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    public class SQL2014Installer : SqlServerInstallerBase
    {
        /// <summary>
        /// /QS runs setup in quiet-simple mode, which shows progress but asks for no input.
        /// </summary>
        private const string ArgSilent = "/QS";
        private const string ArgAction = "/ACTION=\"Install\"";
        private const string ArgFeatures = "/FEATURES=SQLENGINE,REPLICATION,SNAC_SDK";
        private const string ArgRole = "/ROLE=\"AllFeatures_WithDefaults\"";

        private const string ArgInstanceId = "/INSTANCEID=";
        private const string ArgInstanceName = "/INSTANCENAME=";

        private const string ArgAgtSvcAccount = "/AGTSVCACCOUNT=";
        private const string ArgIsSvcAccount = "/ISSVCACCOUNT=";
        private const string ArgSqlSvcAccount = "/SQLSVCACCOUNT=";
        private const string ArgSqlSysadminAccounts = "/SQLSYSADMINACCOUNTS=";

        /// <summary>
        /// Besides the configured service account, the user running setup is also made a SQL Server
        /// administrator.
        /// </summary>
        private const string ArgAddCurrentUserAsSqlAdmin = "/ADDCURRENTUSERASSQLADMIN=\"True\"";
        private const string ArgBrowserSvcStartupType = "/BROWSERSVCSTARTUPTYPE=\"Automatic\"";
        private const string ArgRsSvcAccount = "/RSSVCACCOUNT=";

        /// <summary>
        /// SQL Server setup refuses an unattended install unless the license terms are accepted on
        /// the command line.
        /// </summary>
        private const string ArgIAcceptSqlServerLicenseTerms = "/IAcceptSQLServerLicenseTerms";

        public SQL2014Installer(string instanceName) : base(instanceName)
        {
        }

        public override string ArgumentString()
        {
            var args = new StringBuilder();
            // The same quoted instance name fills both /INSTANCEID and /INSTANCENAME, so the
            // instance ID always equals the instance name.
            var argInstanceName = AddQuotes(InstanceName);
            // One quoted account is reused for the Agent, Integration Services, engine, sysadmin
            // and Reporting Services switches below.
            var argSqlServiceAccount = AddQuotes(SQLServiceAccount);

            args.AppendFormat(ArgFormat, ArgSilent);
            args.AppendFormat(ArgFormat, ArgAction);
            args.AppendFormat(ArgFormat, ArgFeatures);
            args.AppendFormat(ArgFormat, ArgRole);
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgInstanceId, argInstanceName));
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgInstanceName, argInstanceName));
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgAgtSvcAccount, argSqlServiceAccount));
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgIsSvcAccount, argSqlServiceAccount));
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlSvcAccount, argSqlServiceAccount));
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlSysadminAccounts, argSqlServiceAccount));
            args.AppendFormat(ArgFormat, ArgAddCurrentUserAsSqlAdmin);
            args.AppendFormat(ArgFormat, ArgBrowserSvcStartupType);
            args.AppendFormat(ArgFormat, CreateStringArgument(ArgRsSvcAccount, argSqlServiceAccount));
            args.AppendFormat(ArgFormat, ArgIAcceptSqlServerLicenseTerms);

            return args.ToString();
        }
    } 
}
