namespace Syvoto.General.Management.SqlServer
{
    /// <summary>
    /// Holds only the root path and per-release child names; a full namespace is the root plus a
    /// backslash and one child. The 2005 name has no number suffix, so a version number cannot
    /// simply be appended to build every entry.
    /// </summary>
    public static class SQLWMIDefinitions
    {
        /// <summary>
        /// This is the root WMI namespace used to connect to SQL SMO
        /// </summary>
        public const string SQLSERVER_ROOT_WMI_NAMESPACE = @"root\Microsoft\SqlServer";

        /// <summary>
        /// Sql server 2016 version of the WMI Namespace to access SMO
        /// </summary>
        public const string SQLSERVER_2016_WMI_NAMESPACE = @"ComputerManagement13";

        /// <summary>
        /// Sql server 2014 version of the WMI Namespace to access SMO
        /// </summary>
        public const string SQLSERVER_2014_WMI_NAMESPACE = @"ComputerManagement12";

        /// <summary>
        /// Sql server 2012 version of the WMI Namespace to access SMO
        /// </summary>
        public const string SQLSERVER_2012_WMI_NAMESPACE = @"ComputerManagement11";

        /// <summary>
        /// Sql server 2008 version of the WMI Namespace to access SMO
        /// </summary>
        public const string SQLSERVER_2008_WMI_NAMESPACE = @"ComputerManagement10";

        /// <summary>
        /// Sql Server 2005 version of the WMI namespace to access SMO
        /// </summary>
        public const string SQLSERVER_2005_WMI_NAMESPACE = @"ComputerManagement";
    }
}
