/*
 * Declares table-level data access on raw base-type objects, chosen by table name, database type
 * and optional filter and ordering strings. Each call returns a UniLockDBResult and passes data
 * back through out or ref parameters.
 */
using System.Collections.Generic;
using System.Data.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
    public interface IRawDataManipulator:IDataManipulatorBase
    {
        /// <summary>
        /// The new oid is returned through an out parameter, so the result code is how a caller
        /// learns whether the oid can be used.
        /// </summary>
        UniLockDBResult GetNextOid(out long oid, string tableName, uint objectType);
        UniLockDBResult GetSchema(out List<string> fields, DatabaseType databaseType, string tableName);
        /// <summary>
        /// The object is passed by ref, so the saved instance may replace the caller's.
        /// </summary>
        UniLockDBResult SaveBaseTypeObject(ref IRawBaseTypeObject rawBaseTypeObject, DatabaseType databaseType, string tableName, string whereClause = null);
        UniLockDBResult LoadBaseTypeObjects(out IRawBaseTypeObjects rawBaseTypeObjects, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null, string orderBy = null);
        UniLockDBResult LoadBaseTypeObject(out IRawBaseTypeObject rawBaseTypeObject, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null);
        UniLockDBResult GetRawReader(DatabaseType databaseType, string tableName, out DbDataReader reader, out List<string> fields);
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause);
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue);
        /// <summary>
        /// Unlike the other two overloads, this one takes no DatabaseType, so the implementation
        /// chooses the database.
        /// </summary>
        UniLockDBResult DeleteBaseTypeObjects(string tableName, string identificationField, object identificationValue);
    }
}
