using System.Data.Common;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer
{
    /// <summary>
    /// Creates connections for the data and log databases from the strings set here.
    /// </summary>
    public interface IDBProviderFactory
    {
        #region Set and get of connectionstring

        /// <summary>
        /// Must be called before CreateConnection, because a connection for the other database
        /// comes from the other string.
        /// </summary>
        void SetConnectionStrings(string connectStr_DataDB, string connectStr_LogDB);

        #endregion

        /// <summary>
        /// Creates a DbConnection in the DB associated with <paramref name="dbType"/>
        /// Notes: This must be disposed before the providerfactory instance.
        /// </summary>
        /// <param name="dbType"></param>
        /// <returns></returns>
        DbConnection CreateConnection(DatabaseType dbType);

        /// <summary>
        /// Create an abstract data adapter
        /// </summary>
        /// <returns></returns>
        DbDataAdapter CreateDataAdapter();

        /// <summary>
        /// Create a vendor specific parameter connection.
        /// </summary>
        /// <returns></returns>
        DbParameter CreateParameter();
    }
}
