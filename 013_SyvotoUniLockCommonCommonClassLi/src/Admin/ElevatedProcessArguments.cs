/*
 * Defines one argument class per elevated task. Each class passes its task name to the
 * ULElevatedProcessInstallerStartInfo base and fills the shared string dictionary m_ArgumentList,
 * either through SetArgument and SetArguments or by indexing it directly. An instance is handed to
 * ULElevatedProcessInstaller. Its Run puts the task name on the command line first. Then, only for
 * classes that also implement IElevatedProcessArgumentInfo, it appends each pair as key="value",
 * or as the bare key when the value is empty. Typed properties read values back through
 * GetArgumentValue or GetBoolArgument, so a bool is stored as the text "True" or "False".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syvoto.General.Management.SystemInfo;
using Syvoto.SharedLibrary.IO;
using Syvoto.UniLock.Common.CommonClassLib.Deployment;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.Common.CommonClassLib.Admin
{
    /// <summary>
    /// Arguments for the ConfigClientBulk task. RunDeps is put in the list by the constructor with
    /// "False", so the elevated process receives the key even if the property is never set.
    /// </summary>
    public class UACConfigureClientBulk : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_RUNDEPS = "RunDeps";

        public UACConfigureClientBulk()
            : base("ConfigClientBulk")
        {
            m_ArgumentList[UACConfigureClientBulk.ARGUMENT_RUNDEPS] = bool.FalseString;
        }

        /// <summary>
        /// Reads RunDeps through GetBoolArgument, which yields false for a null or empty value. The
        /// setter stores bool.ToString, that is "True" or "False".
        /// </summary>
        public bool InstallDependancies
        {
            get { return GetBoolArgument(ARGUMENT_RUNDEPS); }
            set { m_ArgumentList[ARGUMENT_RUNDEPS] = value.ToString(); }
        }

        /// <summary>
        /// Mirrors InstallDependancies, so this is true exactly when RunDeps reads as true.
        /// </summary>
        public bool IsClientInstallRequired
        {
            get { return this.InstallDependancies; }
        }
    } // class UACConfigureClientBulk

    /// <summary>
    /// Arguments for attaching or detaching a database. The constructor is protected, so callers
    /// outside subclasses get instances only from the two factories, and each factory picks the
    /// task name.
    /// </summary>
    public class UACDatabaseAttachmentManagement : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_SERVER_INSTANCE_NAME = "serverinstancename";
        private const string ARGUMENT_TARGET_DIRECTORY = "targetdirectory";
        private const string ARGUMENT_CURRENT_ACCOUNT_NAME = "currentaccountname";
        private const string ARGUMENT_ACCOUNT_NAME = "accountname";

        /// <summary>
        /// Account names are spread over indexed keys by SetArguments. With accountNames {"a","b"}
        /// the list gains accountname0="a" and accountname1="b"; an empty array adds no account
        /// keys.
        /// </summary>
        public static UACDatabaseAttachmentManagement CreateForAttachDatabase(string serverInstanceName, string databaseFilePath, string currentAccountName, params string[] accountNames)
        {
            UACDatabaseAttachmentManagement thisInfo = new UACDatabaseAttachmentManagement("DatabaseAttach");
            thisInfo.SetArgument(UACDatabaseAttachmentManagement.ARGUMENT_SERVER_INSTANCE_NAME, serverInstanceName);
            // The database file path travels under the targetdirectory key.
            thisInfo.SetArgument(UACDatabaseAttachmentManagement.ARGUMENT_TARGET_DIRECTORY, databaseFilePath);
            thisInfo.SetArgument(UACDatabaseAttachmentManagement.ARGUMENT_CURRENT_ACCOUNT_NAME, currentAccountName);
            thisInfo.SetArguments(UACDatabaseAttachmentManagement.ARGUMENT_ACCOUNT_NAME, accountNames);
            return thisInfo;
        }

        /// <summary>
        /// Same keys as the attach factory except targetdirectory, which is not set, under the
        /// DatabaseDetach task.
        /// </summary>
        public static UACDatabaseAttachmentManagement CreateForDetachDatabase(string serverInstanceName, string currentAccountName, params string[] accountNames)
        {
            UACDatabaseAttachmentManagement thisInfo = new UACDatabaseAttachmentManagement("DatabaseDetach");
            thisInfo.SetArgument(UACDatabaseAttachmentManagement.ARGUMENT_SERVER_INSTANCE_NAME, serverInstanceName);
            thisInfo.SetArgument(UACDatabaseAttachmentManagement.ARGUMENT_CURRENT_ACCOUNT_NAME, currentAccountName);
            thisInfo.SetArguments(UACDatabaseAttachmentManagement.ARGUMENT_ACCOUNT_NAME, accountNames);
            return thisInfo;
        }

        protected UACDatabaseAttachmentManagement(string taskName)
            : base(taskName)
        {
        }
    } // class UACDatabaseAttachmentManagement

    /// <summary>
    /// Arguments for LocalDatabaseCopyAndAttach. The constructor sets all five single-value keys,
    /// so each key is present even when its value is null or empty; in that case the process sees
    /// only the bare key.
    /// </summary>
    public class UACLocalDatabaseCopyAndAttachInfo : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_SQLSERVER = "sqlserver";
        private const string ARGUMENT_SOURCEFILE = "sourcefile";
        private const string ARGUMENT_TARGETFILE = "targetfile";
        private const string ARGUMENT_TARGETDIR = "targetdirectory";
        private const string ARGUMENT_CURRENT_ACCOUNT_NAME = "currentaccountname";
        private const string ARGUMENT_ACCOUNT_NAME = "accountname";

        public UACLocalDatabaseCopyAndAttachInfo(string sqlServerInstance, string sourceDbFile, string targetDbFile, string targetDirectory, string currentAccountName, params string[] accountNames)
            : base("LocalDatabaseCopyAndAttach")
        {
            this.SetArgument(ARGUMENT_SQLSERVER, sqlServerInstance);
            this.SetArgument(ARGUMENT_SOURCEFILE, sourceDbFile);
            this.SetArgument(ARGUMENT_TARGETFILE, targetDbFile);
            this.SetArgument(ARGUMENT_TARGETDIR, targetDirectory);
            this.SetArgument(ARGUMENT_CURRENT_ACCOUNT_NAME, currentAccountName);
            this.SetArguments(ARGUMENT_ACCOUNT_NAME, accountNames);
        }
    } // class UACLocalDatabaseCopyAndAttachInfo

    /// <summary>
    /// Does not implement IElevatedProcessArgumentInfo, so Run sends only the DepInstaller task
    /// name, and nothing placed in its list is passed on.
    /// </summary>
    public class UACDependencyInstaller : ULElevatedProcessInstallerStartInfo
    {
        public UACDependencyInstaller()
            : base("DepInstaller")
        {
        }
    }

    /// <summary>
    /// Arguments for DownloadExternalComponents. The overloads without form text chain to the full
    /// constructor with "|" for the title and both messages, and the single-file overloads wrap the
    /// file in a one-item list.
    /// </summary>
    public class UACExternalComponentsDownloadStarter : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        public const string ARGUMENT_FORM_TITLE = "form_title";
        public const string ARGUMENT_MESSAGE_ON_CANCEL = "message_on_cancel";
        public const string ARGUMENT_MESSAGE_ON_COMPLETE = "message_on_complete";
        public const string ARGUMENT_URI_PATH = "uri_path";
        public const string ARGUMENT_TARGET_PATH = "target_path";
        public const string ARGUMENT_FILE = "file_{0}";

        public UACExternalComponentsDownloadStarter(string UriPath, string TargetPath, UFileVersionInfo File)
            : this(UriPath, TargetPath, new List<UFileVersionInfo>(){File}, "|", "|", "|")
        {
        }

        public UACExternalComponentsDownloadStarter(string UriPath, string TargetPath, UFileVersionInfo File, string FormTitle, string MessageOnCancel, string MessageOnComplete)
            : this(UriPath, TargetPath, new List<UFileVersionInfo>(){File}, FormTitle, MessageOnCancel, MessageOnComplete)
        {
        }

        public UACExternalComponentsDownloadStarter(string UriPath, string TargetPath, List<UFileVersionInfo> Files)
            : this(UriPath, TargetPath, Files, "|", "|", "|")
        {
        }

        public UACExternalComponentsDownloadStarter(string UriPath, string TargetPath, List<UFileVersionInfo> Files,
                                                    string FormTitle, string MessageOnCancel, string MessageOnComplete)
            : base("DownloadExternalComponents")
        {
            this.SetArgument(ARGUMENT_FORM_TITLE, FormTitle);
            this.SetArgument(ARGUMENT_MESSAGE_ON_CANCEL, MessageOnCancel);
            this.SetArgument(ARGUMENT_MESSAGE_ON_COMPLETE, MessageOnComplete);
            this.SetArgument(ARGUMENT_URI_PATH, UriPath);
            this.SetArgument(ARGUMENT_TARGET_PATH, TargetPath);

            for (Int32 i = 0; i < Files.Count(); i++)
            {
                this.SetArgument(string.Format(ARGUMENT_FILE, i),
                    string.Format("{0}{1}{2}", Files[i].Name, '|', Files[i].ProductVersion));
            }
        }
    }

    /// <summary>
    /// Arguments for the CopyBackupFiles task: the server instance name and the source folder.
    /// </summary>
    public class UACRestoreDatabase : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_SERVER_INSTANCE_NAME = "serverinstancename";
        public const string ARGUMENT_SOURCEFOLDER = "sourcefolder";

        public UACRestoreDatabase(string serverInstanceName, string restoreSourceFolder)
            : base("CopyBackupFiles")
        {
            SetArgument(ARGUMENT_SERVER_INSTANCE_NAME, serverInstanceName);
            SetArgument(ARGUMENT_SOURCEFOLDER, restoreSourceFolder);
        }

        /// <summary>
        /// The getter returns the stored folder trimmed of surrounding whitespace, or null when the
        /// key is absent.
        /// </summary>
        public string SourceFolder
        {
            get { return GetArgumentValue(ARGUMENT_SOURCEFOLDER); }
            set { SetArgument(ARGUMENT_SOURCEFOLDER, value); }
        }
    }

    /// <summary>
    /// Like UACDependencyInstaller, this class carries only its task name, ConfigFirewall, to the
    /// process.
    /// </summary>
    public class UACFirewall : ULElevatedProcessInstallerStartInfo
    {
        public UACFirewall()
            : base("ConfigFirewall")
        {
        }
    }

    /// <summary>
    /// Arguments for ManagePollerService. control starts as "True", so Start reads true until it is
    /// set to false.
    /// </summary>
    public class UACPollerManagement : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_CONTROL = "control";

        public UACPollerManagement()
            : base("ManagePollerService")
        {
            m_ArgumentList = new Dictionary<string,string>();
            m_ArgumentList[ARGUMENT_CONTROL] = bool.TrueString;
        }

        public bool Start
        {
            // Uses bool.Parse rather than GetBoolArgument, so a missing key (null) or any text
            // other than True or False (in any letter case) throws instead of reading as false.
            get  { return bool.Parse(GetArgumentValue(ARGUMENT_CONTROL)); }
            set { SetArgument(UACPollerManagement.ARGUMENT_CONTROL, value.ToString()); }
        }
    } // class UACPollerManagement

    /// <summary>
    /// Sets install="True" by indexing the dictionary directly. UACPollerServiceUninstall below
    /// sets the same key to "False" under the DeletePollerService task.
    /// </summary>
    public class UACPollerServiceInstall : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        public UACPollerServiceInstall()
            : base("InstallPollerService")
        {
            m_ArgumentList["install"] = bool.TrueString;
        }
    } // class UACPollerServiceInstall

    public class UACPollerServiceUninstall : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        public UACPollerServiceUninstall()
            : base("DeletePollerService")
        {
            this.SetArgument("install", bool.FalseString);
        }
    } // class UACPollerServiceUninstall

    /// <summary>
    /// Arguments for ManageSCByName: the service name, and controltype holding startService as
    /// "True" or "False".
    /// </summary>
    public class UACServiceAdmin : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        public const string ARGUMENT_SERVICENAME = "servicename";
        public const string ARGUMENT_CONTROLTYPE = "controltype";

        public UACServiceAdmin(string serviceName, bool startService)
            : base("ManageSCByName")
        {
            SetArgument(ARGUMENT_SERVICENAME, serviceName);
            SetArgument(ARGUMENT_CONTROLTYPE, startService.ToString());
        }

        public string ServiceName
        {
            get { return GetArgumentValue(ARGUMENT_SERVICENAME); }
            set { SetArgument(ARGUMENT_SERVICENAME, value); }
        }
        /// <summary>
        /// Reads controltype through GetBoolArgument, so a missing or empty value reads as false.
        /// </summary>
        public bool StartService
        {
            get { return GetBoolArgument(ARGUMENT_CONTROLTYPE); }
            set { SetArgument(ARGUMENT_CONTROLTYPE, value.ToString()); }
        }
    }

    /// <summary>
    /// Sends only the RemoveSimpleFileSharing task name, since the class does not implement
    /// IElevatedProcessArgumentInfo.
    /// </summary>
    public class UACSimpleFileSharing : ULElevatedProcessInstallerStartInfo
    {
        public UACSimpleFileSharing()
            : base("RemoveSimpleFileSharing")
        {
        }
    }

    /// <summary>
    /// Arguments for InstallSqlServer. The one-argument constructor takes the instance name from
    /// SqlServerInstallerFactory.GetDefaultInstanceName for the given version.
    /// </summary>
    public class UACSqlServerInstallInfo : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_INSTANCE_VERSION = "sqlserverinstanceversion";
        private const string ARGUMENT_INSTANCE_NAME = "sqlserverinstancename";

        public UACSqlServerInstallInfo(SqlServerVersion instanceVersion)
            : this(instanceVersion, SqlServerInstallerFactory.GetDefaultInstanceName(instanceVersion))
        {
        }

        public UACSqlServerInstallInfo(SqlServerVersion instanceVersion, string instanceName)
            : base("InstallSqlServer")
        {
            // The version is stored as its ToString text, and InstanceVersion reads and writes
            // that text, not a SqlServerVersion.
            SetArgument(ARGUMENT_INSTANCE_VERSION, instanceVersion.ToString());
            SetArgument(ARGUMENT_INSTANCE_NAME, instanceName);
        }

        public string InstanceVersion
        {
            get { return GetArgumentValue(ARGUMENT_INSTANCE_VERSION); }
            set { SetArgument(ARGUMENT_INSTANCE_VERSION, value); }
        }

        public string InstanceName
        {
            get { return GetArgumentValue(ARGUMENT_INSTANCE_NAME); }
            set { SetArgument(ARGUMENT_INSTANCE_NAME, value); }
        }
    }

    /// <summary>
    /// Arguments for VerifySqlServerLogin, with the account names under accountname0, accountname1
    /// and so on.
    /// </summary>
    public class UACSqlServerLoginsInfo : ULElevatedProcessInstallerStartInfo, IElevatedProcessArgumentInfo
    {
        private const string ARGUMENT_SERVER_INSTANCE_NAME = "serverinstancename";
        private const string ARGUMENT_CURRENT_ACCOUNT_NAME = "currentaccountname";
        private const string ARGUMENT_ACCOUNT_NAME = "accountname";

        public UACSqlServerLoginsInfo(string serverInstanceName, string currentAccountName, params string[] accountNames)
            : base("VerifySqlServerLogin")
        {
            SetArgument(ARGUMENT_SERVER_INSTANCE_NAME, serverInstanceName);
            SetArgument(ARGUMENT_CURRENT_ACCOUNT_NAME, currentAccountName);
            SetArguments(ARGUMENT_ACCOUNT_NAME, accountNames);
        }
    }

    /// <summary>
    /// Sends only the AddUnilockUser task name, since the class does not implement
    /// IElevatedProcessArgumentInfo.
    /// </summary>
    public class UACUserAccount : ULElevatedProcessInstallerStartInfo
    {
        public UACUserAccount()
            : base("AddUnilockUser")
        {
        }
    }
} // namespace
