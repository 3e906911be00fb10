/*
 * Marks a database file error for a given server instance, passing the instance name to
 * SQLServerException.
 */
using System;

namespace Syvoto.General.Management.SqlServer.Exceptions
{
    /// <summary>
    /// Database file error class
    /// </summary>
    [Serializable]
    public class SQLDatabaseFileError : SQLServerException
    {
        public SQLDatabaseFileError(string ServerInstance) 
            :base(ServerInstance)
        {
        }
    }
}
