/**
 * http://msdn.microsoft.com/en-us/library/ms144259.aspx
 * http://technet.microsoft.com/en-us/library/ee210664(v=sql.105).aspx
 * 
 *  Property Name                       Description
 ---------------------------            -------------------------------------
 ACTION:                                Indicates the action workflow that will be invoked. Install | Upgrade | Edition (used for community technology upgrade). The default value is Install.
 FEATURES:                              Comma-separated values list to indicate the product features that will be installed or upgraded. Features parameter will also invoke any shared features that are associated with any of the listed instance level features. See table below for the product features that are supported.
 HELP:                                  Displays usage for all command line parameters
 INDICATEPROGRESS:                      Specifies that the verbose Setup log file is piped to the console. By default, this information is not sent to the console (stdout).
 INSTANCEDIR:                           Specifies a nondefault installation directory for instance-aware components.

The drive and directory are resolved to an absolute path as demonstrated in the following table:

Value specified by the user for INSTANCEDIR                  Resolved path (x86 OS)
 -----------------------------------------                 ---------------------------------------------
INSTANCEDIR=test                                             C:\Program Files (x86)\Microsoft SQL Server\test\

INSTANCEDIR="test"                                           C:\Program Files (x86)\Microsoft SQL Server\test\

INSTANCEDIR=".\test"                                         C:\Program Files (x86)\Microsoft SQL Server\test\

INSTANCEDIR="C:\Windows\test"                                C:\Windows\test\

INSTANCEDIR="F:\Data"                                        F:\Data\

INSTANCENAME                                                 For default instance /INSTANCENAME="MSSQLSERVER"
For named instance you can specify /INSTANCENAME="TESTINST"
INSTANCEID:                                              Specifies the SQL Server instance ID instead of using the default instance ID. For the default instance, this is automatically set to the default instance name (MSSQLSERVER). Named instances can use any user-specified instance ID. 
You can retype the same instance name, but it is optional to set the instance ID.
QUIETSIMPLE:                                             Turns on the quiet parameter and shows a simple dialog that indicates that progress is happening.
QUIET:                                                   Specifies a silent mode of installation that does not require any user interaction. Setup statup dialog is blocked, but Setup progress dialog is visible. For automated installations use both QS and QUIET.
 UIMODE:                       Specifies a partial UI mode of installation in which only certain parts of the installation can be viewed. 
QUIETSIMPLE, QUIET and UIMODE are mutually exclusive.
 ERRORREPORTING:              Specify whether error and usage reports is sent to Microsoft. 0 No or 1 , which is the default Yes.
  INSTALLSQLDATADIR:            Specifies the data directory for SQL Server data files. By default it is <drive>:\Program Files\Microsoft SQL Server\. 
 FTSVCACCOUNT:                    Specifies the account for the Full-Text Filter Launcher service. Errors if the account is not provided during setup, but Full Text components are installed. 
FTSVCPASSWORD:                    A password for the Full Text service account. Errors if the account is not provided during setup, but Full-Text components are installed. If the password is not provided for an account that requires a password, the call will fail.
NPENABLED:                       Specify 1 to enable the Named Pipes protocol for SQL Server Express. 0 to disable this protocol. The default value is 0.
SQMREPORTING:                    Specify 1 to enable feature usage data collection. 0 to disable feature usage data collection. The default for Setup is enabled (1).
TCPENABLED:                      Specify 1 to enable the TCP protocol for SQL Server Express. 0 to disable this protocol. The default value is 0.
AGTSVCPASSWORD:                         The password for SQL Server Agent service account.
ASSVCPASSWORD:                          The password for Analysis Services service account.
ISSVCPASSWORD:                          The password for Integration Services service account.
ISSVCACCOUNT:                           The Account for integration Services service.
RSSVCPASSWORD:                          The password for the Reporting Extensions service account.
SQLCOLLATION:                           Specifies SQL database Engine Collation system. For Example SQLCOLLATION="SQL_Croatian_CP1250_CI_AS"
SQLSVCPASSWORD:                         A password for the SQL Database service account.
SQLSYSADMINACCOUNTS:                    Specifies the SQL Database engine Sysadmin users.
RSSVCACCOUNT:                           Specifies the Reporting service Account.
ASSVCACCOUNT:                           Specifies the Analysis Server Service Account.
ASSYSADMINACCOUNTS:                     Specifies the Account to add to Analysis Server Service.
ASCOLLATION:                            Specifies Analysis Service collation. 
NPENABLED:                              Specify 1 to enable the Named Pipes protocol for SQL Server Express. 0 to disable this protocol. The default value is 0.
PIDKEY:                                 Specifies the PID. For evaluation editions you cannot set this parameter. You can use the PID argument to pass a PIDKey as demonstrated in the following examples: 
/PID=22222-00000-00000-00000-00000 
Coms @that in setup , by default they uses PID.txt file for
http://technet.microsoft.com/en-us/library/ee210664.aspx
 *
 * 
 sqlsvc.exe /q /QUIET /QS /IACCEPTSQLSERVERLICENSETERMS 
 /ACTION=INSTALL /FEATURES=SQLENGINE,AS,IS,RS /ROLE=AllFeatures_WithDefaults /INSTANCENAME=INST01
 * /SQMREPORTING=TRUE /INSTANCEDIR="D:\MyFolder" 
 * /ERRORREPORTING=TRUE /INDICATEPROGRESS=TRUE 
 * /INSTANCEID="INST01" /RSSVCSTARTUPTYPE=Disabled /INSTALLSQLDATADIR="C:\data\db"
 *  /AGTSVCACCOUNT="DOMAIN\myaccount" /AGTSVCSTARTUPTYPE=Manual
 * /FTSVCACCOUNT="NT Service/MSSQLFDLauncher$INST01" /FTSVCSTARTUPTYPE=Disabled 
 * /ISSVCACCOUNT="DOMAIN\myaccount" /ISSVCSTARTUPTYPE=Disabled
 * /SQLSYSADMINACCOUNTS="DOMAIN\myaccount" /ADDCURRENTUSERASSQLADMIN="FalSE"
 * /BROWSERSVCSTARTUPTYPE=Disabled 
 * /ASSERVERMODE="MULTIDIMENSIONAL" 
 * /ASSVCACCOUNT="NT AUTHORITY\LocalService" /ASSVCSTARTUPTYPE=Disabled 
 * /ASSYSADMINACCOUNTS="DOMAIN\myaccount" 
 * /ASCOLLATION="LATIN1_GENERAL_CI_AS"  
 * /ASDATADIR="data\OLAP\Data"
 * /ASTEMPDIR="data\OLAP\Temp" /ASBACKUPDIR="data\OLAP\Backup"
 * /ASCONFIGDIR="data\OLAP\Config"
 * /RSSVCACCOUNT="DOMAIN\myaccount" /RSSVCSTARTUPTYPE=Disabled /RSINSTALLMODE="FilesOnlyMode"
 * /INSTALLSQLSHAREDDIR="D:\SharedDir"
 *  /INSTALLASSHAREDDIR="C:\ASShared"
 *  /SQLCOLLATION="SQL_Latin1_General_CP1_CI_AS"
 *  /SQLSVCACCOUNT="Domain\Myaccount" /SQLSVCPASSWORD="MyPassword"
 *  /SQLSVCSTARTUPTYPE=Disabled
 *  /NPENABLED=1 /TCPENABLED=1

*/

using System.Text;

namespace Syvoto.UniLock.Common.CommonClassLib.Deployment
{
    /// <summary>
    /// Instancierer SQL 2008 EXPRESS med specificerede indstillinger (eks.: DOT NET 3.5 - bliver tjekket ind - den følger ikke med ellers..)
    /// Command line parametre:
    /// http://msdn.microsoft.com/en-us/library/ms144259(v=sql.130).aspx
    /// Configuration file:
    /// https://msdn.microsoft.com/en-us/library/ms144259(v=sql.130).aspx#ConfigurationFile
    /// </summary>
    public class SQL2008R2Installer : SqlServerInstallerBase
    {
        /// <summary>
        ///  For at udføre en silent installation
        /// </summary>
        private const string ArgSilent = "/QS";

        /// <summary>
        /// På den specificrete instans.. eks.: "/ACTION=\"Install\"";
        /// </summary>
        private const string ArgAction = "/ACTION=\"Install\"";

        /// <summary>
        /// Til indstalation af SQLENGINE,REPLICATION,SNAC_SDK
        /// </summary>
        private const string ArgFeatures = "/FEATURES=SQLENGINE,REPLICATION,SNAC_SDK";

        /// <summary>
        /// Argumentnavnet til rollebeskrivelse
        /// </summary>
        private const string ArgRole = "/ROLE=\"AllFeatures_WithDefaults\"";

        /// <summary>
        /// Argumentnavnet til at sætte instans ID
        /// </summary>
        private const string ArgInstanceId = "/INSTANCEID=";

        /// <summary>
        /// Argumentnavnet til at sætte instans navn
        /// </summary>
        private const string ArgInstanceName = "/INSTANCENAME=";

        /// <summary>
        /// Argumentnavnet til agenten
        /// </summary>
        private const string ArgAgtSvcAccount = "/AGTSVCACCOUNT=";

        /// <summary>
        /// Argumentnavnet til SSIS
        /// </summary>
        private const string ArgIsSvcAccount = "/ISSVCACCOUNT=";

        /// <summary>
        /// Argumentnavnet til SQL engine
        /// </summary>
        private const string ArgSqlSvcAccount = "/SQLSVCACCOUNT=";

        /// <summary>
        /// Argumentnavnet til SQL administratorer
        /// </summary>
        private const string ArgSqlSysadminAccounts = "/SQLSYSADMINACCOUNTS=";

        /// <summary>
        /// Argumentnavnet til at tilføje den aktuelle bruger som 
        /// sql administrator, også selvom systeadminaccounts er sat ovenover
        /// </summary>
        private const string ArgAddCurrentUserAsSqlAdmin = "/ADDCURRENTUSERASSQLADMIN=\"True\"";

        /// <summary>
        /// Installer/start sqlbrowseren
        /// </summary>
        private const string ArgBrowserSvcStartupType = "/BROWSERSVCSTARTUPTYPE=\"Automatic\"";

        /// <summary>
        /// Opsætningen af srs (reportingservices) kan ikke indsluttes
        /// </summary>
        private const string ArgRsSvcAccount = "/RSSVCACCOUNT=";

        /// <summary>
        /// Accepterer slutbrugerlicenserne
        /// </summary>
        private const string ArgIAcceptSqlServerLicenseTerms = "/IAcceptSQLServerLicenseTerms";

       
        /// <summary>
        /// The instance name is kept as given; it is quoted only when the arguments are built.
        /// </summary>
        public SQL2008R2Installer(string instanceName) : base(instanceName)
        {
        }

        /// <summary>
        /// Everything goes on the command line and no configuration file is written. Each argument
        /// is followed by one space, so the result ends with a trailing space.
        /// </summary>
        public override string ArgumentString()
        {
            // For instance X the result starts with /QS /ACTION="Install"
            // /FEATURES=SQLENGINE,REPLICATION,SNAC_SDK /ROLE="AllFeatures_WithDefaults"
            // /INSTANCEID="X" /INSTANCENAME="X".
            var sb = new StringBuilder();
            
            // Instans navnene eks.: INSTANCENAME="MSSQLSERVER"  
            var instanceName = AddQuotes(InstanceName);
            // One quoted account is reused for the agent, integration, engine, sysadmin and
            // reporting arguments. No password argument is written for it.
            var svcAccount = AddQuotes(SQLServiceAccount);

            // Write silent property...
            sb.AppendFormat(ArgFormat, ArgSilent);

            // /QS is the only UI switch. InstallMode is not read here, so the mode set on the base
            // does not change this installer's UI.
            sb.AppendFormat(ArgFormat, ArgAction);
            // The feature list is fixed. InstallComponents and RemoveComponents are not used by
            // this installer.
            sb.AppendFormat(ArgFormat, ArgFeatures);
            sb.AppendFormat(ArgFormat, ArgRole);

            // ID and name get the same value, for the same reason as in the configuration-file
            // installers.
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgInstanceId, instanceName));
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgInstanceName, instanceName));

            // setting account names 
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgAgtSvcAccount, svcAccount));
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgIsSvcAccount, svcAccount));
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlSvcAccount, svcAccount));
            // The sysadmin argument takes the service account. The current user is added as
            // administrator two arguments later as well.
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgSqlSysadminAccounts, svcAccount));

            sb.AppendFormat(ArgFormat, ArgAddCurrentUserAsSqlAdmin);
            // The browser startup type is always Automatic; AutoStartSQLBrowser is not read here.
            sb.AppendFormat(ArgFormat, ArgBrowserSvcStartupType);

            // The reporting services account is written whatever the feature list contains.
            sb.AppendFormat(ArgFormat, CreateStringArgument(ArgRsSvcAccount, svcAccount));

            // Setup needs licence acceptance on the command line for a quiet install, or it stops.
            sb.AppendFormat(ArgFormat, ArgIAcceptSqlServerLicenseTerms);

            return sb.ToString();
        }
       
    }
}
