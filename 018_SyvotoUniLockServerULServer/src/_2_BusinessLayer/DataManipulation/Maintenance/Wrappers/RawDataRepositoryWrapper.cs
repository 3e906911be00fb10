/*
 * Wraps the raw data layer for maintenance work so that a raw call either returns its result or
 * raises a DataManipulationException. Every method forwards to the layer held by the base class,
 * then builds a persistence record from the returned result, the action kind, the table name or
 * object type and a formatted message, and passes that record to ThrowConditional.
 * LoadBaseTypeObjects, LoadBaseTypeObject and GetRawReader accept an empty result. The schema,
 * OID, save and delete calls require a fully OK result.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Maintenance.Wrappers
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    using Syvoto.SharedLibrary.Sql;
    using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Wrappers;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Manager;
    using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

    public class RawDataRepositoryWrapper : DataRepositoryBaseWrapper, IRawDataRepositoryWrapper
    {
        /// <summary>
        /// Gets the raw data manipulator through the factory chain and passes it to the base
        /// constructor, which stores it as DataLayerBase.
        /// </summary>
        public RawDataRepositoryWrapper(
            IDatabaseFactory databaseFactory,
            ISystemStatus systemStatus)
            : base(databaseFactory.GetDataLayerFactory().GetMaintenanceFactory().GetRawDataManipulator(), systemStatus)
        {
        }

        /// <summary>
        /// Views the stored base layer as the raw repository; the as cast yields null when the
        /// stored layer does not implement that interface, so every call below depends on the layer
        /// chosen in the constructor.
        /// </summary>
        private IRawDataRepository RawDataLayer
        {
            get
            {
                return this.DataLayerBase as IRawDataRepository;
            }
        }

        public UniLockDBResult GetSchema(
            out List<string> fields,
            DatabaseType databaseType,
            string tableName)
        {
            UniLockDBResult dbResult = this.RawDataLayer.GetSchema(out fields, databaseType, tableName);

            // The persistence record is built even on success; it is raised only when the
            // condition passed to ThrowConditional is true.
            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_READ,
                this.PersistFactories.ObjectInfo.Get(tableName),
                this.PersistFactories.MessageInfo.Get("GetSchema  databaseType={0}  tableName={1}", databaseType, tableName));
            // Throws with the record above when the layer reports anything but OK; on success the
            // result and the out list are returned as the layer produced them.
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistInfo);

            return dbResult;
        }

        public UniLockDBResult GetNextOid(
            out long oid,
            string tableName,
            uint objectType)
        {
            // Unlike the table-based calls, this records the object type rather than the table
            // name as object info.
            UniLockDBResult dbResult = this.RawDataLayer.GetNextOid(out oid, tableName, objectType);

            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_READ,
                this.PersistFactories.ObjectInfo.Get(objectType),
                this.PersistFactories.MessageInfo.Get("GetNextOid  tableName={0}  objectType={1}", tableName, objectType));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistInfo);

            return dbResult;
        }

        public UniLockDBResult SaveBaseTypeObject(
            ref IRawBaseTypeObject rawObject,
            DatabaseType databaseType,
            string tableName,
            string whereClause = null)
        {
            UniLockDBResult dbResult = this.RawDataLayer.SaveBaseTypeObject(ref rawObject, databaseType, tableName, whereClause);

            // The object info is read from rawObject after the call, so it reflects whatever the
            // layer returned through the ref parameter.
            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_SAVE_BASE_TYPE_OBJECT,
                this.PersistFactories.ObjectInfo.Get(rawObject.ObjectType),
                this.PersistFactories.MessageInfo.Get("SaveBaseTypeObject  objectType={0}  whereClause={1}", rawObject.ObjectType, whereClause));
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistInfo);

            return dbResult;
        }

        public UniLockDBResult SaveBaseTypeObject(
            IRawBaseTypeObject rawObject,
            DatabaseType databaseType,
            string tableName,
            string whereClause = null)
        {
            // Passes the local parameter by ref, so the caller's variable is never reassigned even
            // if the layer replaces the reference.
            return this.SaveBaseTypeObject(ref rawObject, databaseType, tableName, whereClause);
        }

        public UniLockDBResult LoadBaseTypeObjects(
            out IRawBaseTypeObjects rawObjects,
            uint objectType,
            DatabaseType databaseType,
            string tableName,
            string whereClause = null,
            string orderBy = null)
        {
            UniLockDBResult dbResult = this.RawDataLayer.LoadBaseTypeObjects(out rawObjects, objectType, databaseType, tableName, whereClause, orderBy);

            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_READ,
                this.PersistFactories.ObjectInfo.Get(tableName),
                this.PersistFactories.MessageInfo.Get("LoadBaseTypeObjects  tableName={0}  whereClause={1}  orderBy={2}", tableName, whereClause, orderBy));
            // An empty result passes this check, so callers have to test the returned result
            // themselves before relying on the out collection, as the locality update does with
            // IsOk.
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, persistInfo);

            return dbResult;
        }

        public UniLockDBResult LoadBaseTypeObject(
            out IRawBaseTypeObject rawObject,
            uint objectType,
            DatabaseType databaseType,
            string tableName,
            string whereClause = null)
        {
            UniLockDBResult dbResult = this.RawDataLayer.LoadBaseTypeObject(out rawObject, objectType, databaseType, tableName, whereClause);

            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_READ,
                this.PersistFactories.ObjectInfo.Get(tableName),
                this.PersistFactories.MessageInfo.Get("LoadBaseTypeObject  tableName={0}  whereClause={1}", tableName, whereClause));
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, persistInfo);

            return dbResult;
        }

        public UniLockDBResult GetRawReader(
            DatabaseType databaseType,
            string tableName,
            out DbDataReader reader,
            out List<string> fields)
        {
            UniLockDBResult dbResult = this.RawDataLayer.GetRawReader(databaseType, tableName, out reader, out fields);

            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_READ,
                this.PersistFactories.ObjectInfo.Get(tableName),
                this.PersistFactories.MessageInfo.Get($"GetRawReader  tableName={tableName}"));
            // As with the loads, an empty table does not throw; the wrapper neither reads nor
            // closes the reader, so the reader's lifetime stays with the caller.
            DataManipulationException.ThrowConditional(!dbResult.IsOkOrEmptyResult, persistInfo);

            return dbResult;
        }

        public void DeleteBaseTypeObjects(
            DatabaseType databaseType,
            string tableName,
            string whereClause)
        {
            UniLockDBResult dbResult = this.RawDataLayer.DeleteBaseTypeObjects(databaseType, tableName, whereClause);

            var persistInfo = this.PersistFactories.PersistInfo.Get(
                dbResult,
                PersistenceAction.RAW_DATA_DELETE,
                this.PersistFactories.ObjectInfo.Get(tableName),
                this.PersistFactories.MessageInfo.Get("DeleteBaseTypeObjects  tableName={0}  whereClause={1}", tableName, whereClause));
            // A delete whose result is not fully OK throws, which is stricter than the
            // empty-tolerant loads above.
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistInfo);
        }

        public void DeleteBaseTypeObjects(
            DatabaseType databaseType,
            string tableName,
            string identificationField,
            object identificationValue)
        {
            // Builds a single equality condition from the field and value, for example field OID
            // and value 5, and forwards its text as the where clause to the overload above, which
            // does the recording and throwing.
            ISqlCondition sqlEqualValue = SqlCompareCondition.Equals(identificationField, identificationValue);
            this.DeleteBaseTypeObjects(databaseType, tableName, sqlEqualValue.ToString());
        }
    }
}
