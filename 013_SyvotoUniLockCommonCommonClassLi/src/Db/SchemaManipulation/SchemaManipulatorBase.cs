using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation
{
    /// <summary>
    /// Base class for schema manipulators.
    /// </summary>
    public abstract class SchemaManipulatorBase
    {
        /// <summary>
        /// Gets the database system name.
        /// </summary>
        /// <param name="dbType">Type of the database.</param>
        /// <returns>The database system name.</returns>
        protected string GetDatabaseSysName(DatabaseType dbType)
        {
            // System names are read from UTDatabase.Instance on every call, while GetDatabaseName
            // returns fixed names, so the two can differ.
            switch (dbType)
            {
                case DatabaseType.Data:
                    return UTDatabase.Instance.DbNameInfo.SysNameDataDB;
                case DatabaseType.Log:
                    return UTDatabase.Instance.DbNameInfo.SysNameLogDB;
                // Any other DatabaseType returns null instead of throwing, so callers must check
                // the result.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gets the database name.
        /// </summary>
        /// <param name="dbType">Type of the database.</param>
        /// <returns>The database name.</returns>
        protected string GetDatabaseName(DatabaseType dbType)
        {
            // These names are fixed and do not follow the system names above.
            switch (dbType)
            {
                case DatabaseType.Data:
                    return "UnilockData";
                case DatabaseType.Log:
                    return "UnilockLog";
                default:
                    return null;
            }
        }
    }
}
