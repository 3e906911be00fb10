namespace Syvoto.General.Management.SqlServer
{
    /// <summary>
    /// SQL Server releases, by major (and for 2008 R2 minor) version.
    /// </summary>
    public enum SqlServerVariantEnum
    {
        Unknown,
        SqlServer2000,
        SqlServer2005,
        SqlServer2008,
        SqlServer2008R2,
        SqlServer2012,
        SqlServer2014,
        SqlServer2016,
        SqlServer2017,
        SqlServer2019,
        Current = SqlServer2014
    }

    /// <summary>
    /// Edition code read from a version's minor number.
    /// </summary>
    public enum SqlServerEditionEnum
    {
        Unknown = -1
    }

    /// <summary>
    /// How a server lets logins in; the login dialog asks for the credentials of the same kind.
    /// </summary>
    public enum SQLLoginMode
    {
        Unknown,
        SQLLogin,
        AdapterAccount_LocalMachineIntegratedSSPI,
        AdapterAccount_ADAccount,
        Sql = SQLLogin,
        Windows = AdapterAccount_LocalMachineIntegratedSSPI,
        Mixed = AdapterAccount_ADAccount
    }

    /// <summary>
    /// State of a database.
    /// </summary>
    public enum SQLDatabaseStatus
    {
        Normal,
        Offline,
        Suspect,
        Restoring,
        Recovering,
        RecoveryPending,
        Inaccessible,
        Shutdown,
        EmergencyMode,
        AutoClosed,
        Standby,
        Detached
    }

    /// <summary>
    /// How database files grow.
    /// </summary>
    public enum ULFileGrowthType
    {
        None,
        KB,
        Percent,
        BothWithKilobytes,
        ByMegabytes
    }

    /// <summary>
    /// State of a SQL Server service, numbered as the WMI SqlService class gives it.
    /// </summary>
    public enum SqlServerServiceState
    {
        Stopped = 1,
        StartPending = 2,
        StopPending = 3,
        Running = 4,
        ContinuePending = 5,
        PausePending = 6,
        Paused = 7
    }

    /// <summary>
    /// Start mode of a SQL Server service, numbered as the WMI SqlService class gives it and named
    /// as Win32_Service.ChangeStartMode takes it.
    /// </summary>
    public enum SqlServerInstanceStartMode
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
        Manual = 3,
        Disabled = 4
    }

    /// <summary>
    /// SQLServiceType of the WMI SqlService class.
    /// </summary>
    public enum SQLSERVICETYPE
    {
        SQL_ServerEngine = 1
    }

    /// <summary>
    /// Outcome of looking for the installed SQL Servers.
    /// </summary>
    public enum SqlServerDiscoveryResultEnums
    {
        OK,
        Error,
        ErrorSqlServerDiscovery,
        ErrorUnauthorizedUser,
        AccessDenied = ErrorUnauthorizedUser,
        COMException = ErrorSqlServerDiscovery
    }
}

namespace Syvoto.General.Management.SqlServer.Security
{
    /// <summary>
    /// Fixed server roles a login is given.
    /// </summary>
    public enum SqlRole
    {
        SysAdmin
    }
}

namespace Syvoto.General.Management.SqlServer.Exceptions
{
    /// <summary>
    /// Why connecting to a server failed; None when it did not.
    /// </summary>
    public enum SQLConnectionExceptionType
    {
        None,
        ConnectionFailed,
        ConnectionTimeOut,
        ExecutionFailed,
        LogonFailed,
        Unknown,
        WrongLogin = LogonFailed
    }
}

namespace Syvoto.General.Management
{
    /// <summary>
    /// Why a file operation failed.
    /// </summary>
    public enum FileOperationFailed
    {
        PathError,
        FileInUse
    }

    /// <summary>
    /// Why a database operation failed.
    /// </summary>
    public enum DatabaseExceptionType
    {
        DatabaseExists,
        CreateFiles
    }
}
