/*
 * Raw table access that works with untyped rows (IRawBaseTypeObject) rather than typed entities:
 * schema lookup, oid retrieval, load, save, delete and an open DbDataReader, each reporting
 * through UniLockDBResult.
 */
using System.Collections.Generic;
using System.Data.Common;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
    public interface IRawDataRepository : IDataRepositoryBase
    {
        UniLockDBResult GetNextOid(out long oid, string tableName, uint objectType);
        UniLockDBResult GetSchema(out List<string> fields, DatabaseType databaseType, string tableName);
        /// <summary>
        /// rawBaseTypeObject is passed by ref, so the implementation may replace the caller's
        /// reference; whereClause defaults to null.
        /// </summary>
        UniLockDBResult SaveBaseTypeObject(ref IRawBaseTypeObject rawBaseTypeObject, DatabaseType databaseType, string tableName, string whereClause = null);
        UniLockDBResult LoadBaseTypeObjects(out IRawBaseTypeObjects rawBaseTypeObjects, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null, string orderBy = null);
        UniLockDBResult LoadBaseTypeObject(out IRawBaseTypeObject rawBaseTypeObject, uint objectType, DatabaseType databaseType, string tableName, string whereClause = null);
        UniLockDBResult GetRawReader(DatabaseType databaseType, string tableName, out DbDataReader reader, out List<string> fields);
        /// <summary>
        /// The three delete overloads differ in how rows are picked: one takes a where clause, the
        /// others a field and value, and the last one takes no DatabaseType.
        /// </summary>
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string whereClause);
        UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, string tableName, string identificationField, object identificationValue);
        UniLockDBResult DeleteBaseTypeObjects(string tableName, string identificationField, object identificationValue);
    }
}
