using System.Collections.Generic;
using System.Data.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers
{
    /// <summary>
    ///     Wrapper for repository opertions.
    ///     Dont save dependencies to private variables.
    ///     Set them via constructor.
    /// </summary>
    public interface IRawDataRepositoryWrapper : DataManipulation.Wrappers.IDataRepositoryBaseWrapper
    {
        /// <summary>
        /// Returns the column names of tableName through the fields out parameter.
        /// </summary>
        UniLockDBResult GetSchema(
            out List<string> fields, DatabaseType databaseType,
            string tableName);

        /// <summary>
        ///     Get the next available OID from the Oid table.
        /// </summary>
        /// <param name="oid">The oid.</param>
        /// <returns></returns>
        UniLockDBResult GetNextOid(out long oid, string tableName, uint objectType);

        /// <summary>
        ///     Saves the generic database object.
        /// </summary>
        /// <param name="rawObject">The dataStore object.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">Where clause.</param>
        /// <returns></returns>
        UniLockDBResult SaveBaseTypeObject(
            ref IRawBaseTypeObject rawObject,
            DatabaseType databaseType, string tableName, string whereClause = null);

        /// <summary>
        ///     Saves the generic database object.
        /// </summary>
        /// <param name="rawObject">The dataStore object.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">Where clause.</param>
        /// <returns></returns>
        UniLockDBResult SaveBaseTypeObject(
            IRawBaseTypeObject rawObject,
            DatabaseType databaseType, string tableName, string whereClause = null);

        /// <summary>
        ///     Loads the generic database objects.
        /// </summary>
        /// <param name="rawObjects">The generic database objects.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">Where clause.</param>
        /// <returns></returns>
        UniLockDBResult LoadBaseTypeObjects(
            out IRawBaseTypeObjects rawObjects,
            uint objectType,
            DatabaseType databaseType, string tableName, string whereClause = null, string orderBy = null);

        /// <summary>
        ///     Loads the generic database objects.
        /// </summary>
        /// <param name="rawObject">The generic database objects.</param>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="databaseType">Type of the database.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">Where clause.</param>
        /// <returns></returns>
        UniLockDBResult LoadBaseTypeObject(
            out IRawBaseTypeObject rawObject,
            uint objectType,
            DatabaseType databaseType, string tableName, string whereClause = null);

        /// <summary>
        /// Returns an open DbDataReader and its column names. The caller owns the reader and must
        /// dispose it to release the connection.
        /// </summary>
        UniLockDBResult GetRawReader(
            DatabaseType databaseType, string tableName, out DbDataReader reader,
            out List<string> fields);

        /// <summary>
        /// Deletes every row that matches whereClause, or every row of the table without one. The
        /// clause is inserted as raw SQL text, so it must be valid for the database type.
        /// </summary>
        void DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause = null);

        /// <summary>
        /// Deletes rows where the field named by identificationField equals identificationValue.
        /// </summary>
        void DeleteBaseTypeObjects(
            DatabaseType databaseType, string tableName, string identificationField,
            object identificationValue);
    }
}
