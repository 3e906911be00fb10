/*
 * Saves and loads domain objects in the MSSQL database by building SQL text and handing it to
 * shared execute and reader helpers. A save first maps the object type to a category and accepts
 * only base and special types. It can check the name and Guid for uniqueness, then picks insert or
 * update from the OID and an existence probe, and allocates a fresh OID before inserting when
 * needed. Input and output setups are written by control-point OID plus port number, not by OID.
 * Loads select one row by OID, natural key or name, or many rows with a default ordering, and cast
 * them to the DOM base type. Exceptions are caught, traced and attached to the returned result,
 * and one batch overload also rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Data.SqlClient;
using System.Reflection;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DTO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.DTO.Alarm;
using Syvoto.UniLock.Common.Types.DataContracts.DTO.Notifications;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation {
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase {
        /// <summary>
        /// Inserts or updates one object and returns its OID through objectOid. The SQL is built
        /// here and run through ExecuteNonQuery only when every earlier step returned OK.
        /// </summary>
        public UniLockDBResult SaveDomObject(dbBaseTypeDOM databaseObject, UniLockObjectType objectType, out long objectOid,
            bool checkUnique) {
            UniLockDBResult myResult = UniLockDBResult.OK;
            string sqlCommand = null;

            // Zeroed first, so every early return (NotSupported, Error, a uniqueness failure)
            // leaves the caller with OID 0.
            objectOid = 0;
            try {
                // The category test comes before the null check, so a null object of an
                // unsupported type yields NotSupported rather than Error.
                UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
                if ((typeCategory != UnilockObjectTypeCategory.BaseType) &&
                    (typeCategory != UnilockObjectTypeCategory.SpecialType)) {
                    return UniLockDBResult.NotSupported;
                }

                if (databaseObject == null) {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObject  {0}  DatabaseObject    ObjectType: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }

                // The name is checked first, and the Guid only if the name passed and the object's
                // column map has a "Guid" entry. The first non-OK result is returned unchanged, so
                // a duplicate stops the save before any SQL is built.
                if (checkUnique) {
                    myResult = DOMObjectUnique_Name(databaseObject.OID, databaseObject.Navn, objectType, null);
                    if ((myResult == UniLockDBResult.OK) &&
                        (databaseObject.m_ColumnNameObjects.ContainsKey("Guid"))) {
                        myResult = DOMObjectUnique_Guid(databaseObject.OID, databaseObject.m_ColumnNameObjects["Guid"].ToString(), objectType, null);
                    }
                    if (myResult != UniLockDBResult.OK) {
                        return myResult;
                    }
                }

                // For OID 42 and name "Gate A" this gives "(SaveObject - OID/Name: 42/Gate A)",
                // which is passed to the executor with the statement.
                string debugInfo = string.Format("(SaveObject - OID/Name: {0}/{1})", databaseObject.OID, databaseObject.Navn);
                UpdateOrInsert updateOrInsertType;
                // An OID of 0 marks a new object, so it goes straight to insert without querying
                // the table.
                if (databaseObject.OID == 0) {
                    updateOrInsertType = UpdateOrInsert.Insert;
                }
                else {
                    // Not empty ObjektOid
                    bool myObjectExist;
                    // A nonzero OID is probed in the table. If the probe itself fails, DoNothing
                    // is chosen and myResult keeps the failure, so no statement runs and that
                    // failure is returned. If the probe finds no row, the object is inserted under
                    // the OID it already carries.
                    myResult = DomObjectExist(databaseObject, objectType, out myObjectExist);
                    if (myResult != UniLockDBResult.OK) {
                        updateOrInsertType = UpdateOrInsert.DoNothing;
                    }
                    else {
                        updateOrInsertType = myObjectExist ? UpdateOrInsert.Update : UpdateOrInsert.Insert;
                    }
                }

                // Base types are keyed by OID. Special types are dispatched again on the concrete
                // object type, because each uses its own key columns.
                switch (typeCategory) {
                    case UnilockObjectTypeCategory.BaseType:
                        switch (updateOrInsertType) {
                            case UpdateOrInsert.Update:
                                objectOid = databaseObject.OID;
                                databaseObject.PrepareDatesForSafe();
                                // The update form of the value list supplies the SET assignments.
                                // PrepareDatesForSafe runs before the list is built, so the
                                // prepared dates are the values written.
                                sqlCommand = $"UPDATE {UTDatabase.TableNameFromType(objectType)} SET {ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Update)} WHERE OID={databaseObject.OID}";
                                break;
                            case UpdateOrInsert.Insert:
                                // OID 0 here means a new object that needs an allocated OID. A
                                // nonzero OID reached this branch only because the probe found no
                                // row, so it is kept.
                                if (databaseObject.OID == 0) {
                                    // If allocation fails, myResult is non-OK and no statement is
                                    // built. The final execute is then skipped and the allocation
                                    // failure is returned.
                                    myResult = GetNextOid(out long nextOid, objectType);
                                    databaseObject.OID = nextOid;
                                } else {
                                    myResult = UniLockDBResult.OK;
                                }
                                if (myResult == UniLockDBResult.OK) {
                                    databaseObject.PrepareDatesForSafe();
                                    objectOid = databaseObject.OID;
                                    // The insert form of the value list is placed directly after
                                    // the table name, so it carries the whole column and value
                                    // part of the statement.
                                    var valueList = ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Insert);

                                    sqlCommand =
                                        $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {valueList}";

                                }
                                break;
                        }
                        break;
                    case UnilockObjectTypeCategory.SpecialType:
                        switch (objectType) {
                            case UniLockObjectType.InputSetup:
                                // The object must really be an input setup, because the key fields
                                // below exist only on that type. Any other runtime type returns
                                // Error.
                                var input = databaseObject as dbInputOpsaetning;
                                if (input == null) {
                                    return UniLockDBResult.Error;
                                }
                                switch (updateOrInsertType) {
                                    case UpdateOrInsert.Update:
                                        objectOid = input.OID;
                                        input.PrepareDatesForSafe();
                                        // Input setups are matched by control-point OID and input
                                        // number, not by OID, so the row with that pair is the one
                                        // updated.
                                        sqlCommand =
                                            $"UPDATE {UTDatabase.TableNameFromType(objectType)} " +
                                            $"SET {ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Update)} " +
                                            $"WHERE KPunkt_OID={input.KPunkt_OID} AND Indgang={input.Indgang}";
                                        break;
                                    case UpdateOrInsert.Insert:
                                        // Same rule as base types: allocate only for OID 0, and
                                        // keep a nonzero OID that the probe did not find.
                                        if (input.OID == 0) {
                                            myResult = GetNextOid(out long nextOid, objectType);
                                            input.OID = nextOid;
                                        }
                                        else {
                                            myResult = UniLockDBResult.OK;
                                        }
                                        if (myResult == UniLockDBResult.OK) {
                                            input.PrepareDatesForSafe();
                                            objectOid = input.OID;
                                            sqlCommand =
                                                $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Insert)}";
                                        }
                                        break;
                                }
                                break;
                            case UniLockObjectType.OutputSetup:
                                // The object must be an output setup for its key fields to be
                                // read. Any other runtime type returns Error.
                                var output = databaseObject as dbOutputOpsaetning;
                                if (output == null) {
                                    return UniLockDBResult.Error;
                                }
                                switch (updateOrInsertType) {
                                    case UpdateOrInsert.Update:
                                        objectOid = output.OID;
                                        output.PrepareDatesForSafe();
                                        // Output setups are matched by control-point OID and
                                        // output number.
                                        sqlCommand =
                                            $"UPDATE {UTDatabase.TableNameFromType(objectType)} " +
                                            $"SET {ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Update)} " +
                                            $"WHERE KPunkt_OID={output.KPunkt_OID} AND Udgang={output.Udgang}";
                                        break;
                                    case UpdateOrInsert.Insert:
                                        // Unlike input setups, this branch always allocates a new
                                        // OID. A nonzero OID that the probe did not find is
                                        // replaced, and objectOid reports the new value.
                                        myResult = GetNextOid(out long nextOid, objectType);
                                        if (myResult.IsOk) {
                                            output.OID = nextOid;
                                            output.PrepareDatesForSafe();
                                            objectOid = output.OID;
                                            var valueList = ValuelistFromType(objectType, databaseObject, UpdateOrInsert.Insert);
                                            sqlCommand = $"INSERT INTO {UTDatabase.TableNameFromType(objectType)} {valueList}";
                                        }
                                        break;
                                }
                                break;
                            // Only input and output setups can be saved among special types. Every
                            // other special type, including those the match-object load accepts,
                            // returns NotSupported.
                            default:
                                return UniLockDBResult.NotSupported;
                        }
                        break;
                }

                // Runs only when all steps succeeded and a statement was chosen. The affected-row
                // count is discarded here, so the result is whatever the executor reports.
                if ((myResult == UniLockDBResult.OK) && (updateOrInsertType != UpdateOrInsert.DoNothing)) {
                    myResult = ExecuteNonQuery(out int _, Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.Default, sqlCommand, debugInfo);
                }
            }
            catch (Exception e) {
                // Any exception turns the result into Error with the exception attached, and
                // objectOid keeps whatever value it had when the exception was thrown.
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObject  Exception  {0}", e.Message);
            }

            return myResult;
        }

        /// <summary>
        /// Saves objects pairwise: objectTypes[i] is used for databaseObjects[i], so the type list
        /// must be at least as long as the object list. Each save stands alone. The returned result
        /// is the last non-OK one, earlier successes stay saved, and a failed entry's OID is
        /// usually 0.
        /// </summary>
        public UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, List<UniLockObjectType> objectTypes, out long[] oiDs,
            bool checkUnique) {
            UniLockDBResult myResult = UniLockDBResult.OK;

            // The array is sized before the try block, so a null object list throws to the caller
            // instead of being traced.
            oiDs = new long[databaseObjects.Count];
            try {
                for (int i = 0; i < databaseObjects.Count; ++i) {
                    UniLockDBResult myLocalResult = SaveDomObject(databaseObjects[i], objectTypes[i], out oiDs[i], checkUnique);
                    if (myLocalResult != UniLockDBResult.OK) {
                        myResult = myLocalResult;
                    }
                }
            }
            catch (Exception e) {
                // An exception ends the loop. It is attached to whichever result was current and
                // traced, and it is not rethrown, so entries after the failing one stay 0.
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObjects  Exception  {0}", e.Message);
            }

            return myResult;
        }

        /// <summary>
        /// Same per-object loop as the paired overload, but every object is saved with one shared
        /// type.
        /// </summary>
        public UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, out long[] oiDs,
            bool checkUnique) {
            UniLockDBResult myResult = UniLockDBResult.OK;

            oiDs = new long[databaseObjects.Count];
            try {
                for (int i = 0; i < databaseObjects.Count; ++i) {
                    UniLockDBResult myLocalResult = SaveDomObject(databaseObjects[i], objectType, out oiDs[i], checkUnique);
                    if (myLocalResult != UniLockDBResult.OK) {
                        myResult = myLocalResult;
                    }
                }
            }
            catch (Exception e) {
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObjects  Exception  {0}", e.Message);
                // Unlike the paired overload, the exception is rethrown after tracing, so the
                // caller receives it instead of a result.
                throw;
            }

            return myResult;
        }

        // ReSharper disable once InconsistentNaming
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, dbBaseTypeDOM matchObject, UniLockObjectType objectType) {
            UniLockDBResult myResult;
            // The null-conditional keeps this line from throwing on a null matchObject, which then
            // gives "(LoadObject - OID:)"; the null is rejected just below.
            var debugInfo = string.Format("(LoadObject - OID:{0})", matchObject?.OID);

            string sqlCommand = null;
            databaseObject = null;
            try {
                UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
                if ((typeCategory != UnilockObjectTypeCategory.BaseType) &&
                    (typeCategory != UnilockObjectTypeCategory.SpecialType)) {
                    return UniLockDBResult.NotSupported;
                }

                if (matchObject == null) {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  MatchObject    ObjectType: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }

                switch (typeCategory) {
                    case UnilockObjectTypeCategory.BaseType:
                        // Base types are selected by the match object's OID alone.
                        sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} WHERE OID={matchObject.OID}";
                        break;
                    case UnilockObjectTypeCategory.SpecialType:
                        switch (objectType) {
                            case UniLockObjectType.InputSetup:
                                // Each special type needs the matching concrete class for its key
                                // fields. A wrong runtime type returns Error, and an unlisted
                                // special type returns NotSupported.
                                var input = matchObject as dbInputOpsaetning;
                                if (input == null) {
                                    return UniLockDBResult.Error;
                                }
                                sqlCommand =
                                    $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} " +
                                    $"WHERE KPunkt_OID={input.KPunkt_OID} AND Indgang={input.Indgang}";
                                break;
                            case UniLockObjectType.OutputSetup:
                                var output = matchObject as dbOutputOpsaetning;
                                if (output == null) {
                                    return UniLockDBResult.Error;
                                }
                                sqlCommand =
                                    $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} " +
                                    $"WHERE KPunkt_OID={output.KPunkt_OID} AND Udgang={output.Udgang}";
                                break;
                            // Operator module rights are looked up by the pair of operator OID and
                            // program module OID.
                            case UniLockObjectType.OperatorModuleRights:
                                var operatorModuleRights = matchObject as dbOperatoerModulRettighed;
                                if (operatorModuleRights == null) {
                                    return UniLockDBResult.Error;
                                }
                                sqlCommand =
                                    $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} " +
                                    $"WHERE Operatoer_OID={operatorModuleRights.OperatorOid} AND ProgramModul_OID={operatorModuleRights.ProgramModuleOid}";
                                break;
                            default:
                                return UniLockDBResult.NotSupported;
                        }
                        break;
                }

                // The reader helper builds typed objects from the rows. Only an OK result is
                // examined further; any other result is returned as the helper gave it.
                myResult = ExecuteReaderAndCreateObjects(out List<dbBaseType> localObjects,
                    Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.Default, objectType, sqlCommand, debugInfo);
                if (myResult == UniLockDBResult.OK) {
                    // Exactly one row is required. Both zero rows and several rows (for example
                    // two setups with the same key) are reported as EmptyResultSet.
                    if (localObjects.Count == 1) {
                        // The row must be a DOM object to be returned. A plain base-type row is
                        // traced and turned into Error, and the out value stays null.
                        if (localObjects[0] is dbBaseTypeDOM) {
                            databaseObject = (dbBaseTypeDOM)localObjects[0];
                        }
                        else {
                            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9,
                                localObjects[0].ToString());
                            myResult = UniLockDBResult.Error;
                        }
                    }
                    else {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}", ULServerStringResources.DataLayerManagerType_Trace8);
                        myResult = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (Exception e) {
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  Exception  {0}", e.Message);
            }

            return myResult;
        }

        /// <summary>
        /// Loads one object by its OID for both base and special types.
        /// </summary>
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, long oid, UniLockObjectType objectType) {
            var debugInfo = "(LoadObject - OID:" + oid + ")";

            UniLockDBResult myResult;
            string sqlCommand = null;
            databaseObject = null;
            try {
                UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
                if ((typeCategory != UnilockObjectTypeCategory.BaseType) &&
                    (typeCategory != UnilockObjectTypeCategory.SpecialType)) {
                    return UniLockDBResult.NotSupported;
                }

                // OID 0 is treated as "no object" and rejected with Error before any query is run.
                if (oid == 0) {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  OID    ObjectType: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }

                // Both categories left after the check above select by OID, so special types are
                // found here by their OID column rather than by their natural key.
                if ((typeCategory == UnilockObjectTypeCategory.BaseType) || (typeCategory == UnilockObjectTypeCategory.SpecialType)) {
                    sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} WHERE OID={oid}";
                }

                myResult = ExecuteReaderAndCreateObjects(out List<dbBaseType> localObjects,
                    Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.Default, objectType, sqlCommand, debugInfo);
                if (myResult == UniLockDBResult.OK) {
                    // As in the match-object overload, any row count other than one becomes
                    // EmptyResultSet, and a non-DOM row becomes Error.
                    if (localObjects.Count == 1) {
                        if (localObjects[0] is dbBaseTypeDOM) {
                            databaseObject = (dbBaseTypeDOM)localObjects[0];
                        }
                        else {
                            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - {0}  {1}",
                                ULServerStringResources.DataLayerManagerType_Trace9, localObjects[0].ToString());
                            myResult = UniLockDBResult.Error;
                        }
                    }
                    else {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - {0}", ULServerStringResources.DataLayerManagerType_Trace7);
                        myResult = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (Exception e) {
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - Exception  {0}", e.Message);
            }

            return myResult;
        }

        /// <summary>
        /// Loads one object by its Navn column, for both base and special types.
        /// </summary>
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, string objectName, UniLockObjectType objectType) {
            UniLockDBResult myResult = UniLockDBResult.Error;
            var debugInfo = "(LoadObject - Name:" + objectName + ")";

            string sqlCommand = null;
            databaseObject = null;
            try {
                UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
                if ((typeCategory != UnilockObjectTypeCategory.BaseType) &&
                    (typeCategory != UnilockObjectTypeCategory.SpecialType)) {
                    return UniLockDBResult.NotSupported;
                }

                // A null or empty name returns Error without querying.
                if (string.IsNullOrEmpty(objectName)) {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}",
                        ULServerStringResources.DataLayerManagerType_Trace11);
                    return UniLockDBResult.Error;
                }

                if ((typeCategory == UnilockObjectTypeCategory.BaseType) || (typeCategory == UnilockObjectTypeCategory.SpecialType)) {
                    // Single quotes are doubled so the name stays inside the SQL string literal:
                    // Bob's Gate becomes 'Bob''s Gate'.
                    sqlCommand = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType)} WHERE Navn='{objectName.Replace("'", "''")}'";
                }

                myResult = ExecuteReaderAndCreateObjects(out List<dbBaseType> localObjects,
                    Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.Default, objectType, sqlCommand, debugInfo);
                if (myResult == UniLockDBResult.OK) {
                    // Unlike the other overloads, the row is cast without a type test. A non-DOM
                    // row throws InvalidCastException, which the catch below turns into Error.
                    if (localObjects.Count == 1) {
                        // ReSharper disable once AssignNullToNotNullAttribute
                        databaseObject = (dbBaseTypeDOM)localObjects[0];
                    }
                    else {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}",
                            ULServerStringResources.DataLayerManagerType_Trace8);
                        myResult = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (Exception e) {
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  Exception  {0}", e.Message);
            }

            return myResult;
        }

        /// <summary>
        /// Loads every row of a type from the chosen database, optionally filtered by a where
        /// clause and ordered by the given or default ordering.
        /// </summary>
        public UniLockDBResult LoadAllBaseTypeObjects(out List<dbBaseType> databaseObjects,
            Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null,
            string orderBy = null) {
            // Starts as Error and stays Error when the reader returns neither OK nor an empty
            // result, so the reader's own result is not passed on.
            UniLockDBResult myResult = UniLockDBResult.Error;

            // Assigned before the try so the out list is non-null even if an exception is thrown
            // before the reader replaces it.
            databaseObjects = new List<dbBaseType>();
            try {
                if (string.IsNullOrEmpty(orderBy)) {
                    // The default ordering is built from the type and the where clause, so a
                    // filtered query can get a different default than an unfiltered one.
                    orderBy = CreateDefaultOrderBy(objectType, whereClause);
                }

                var sqlCommand = CreateSelectScript(objectType, whereClause, orderBy);

                if (ExecuteReaderAndCreateObjects(out databaseObjects, databaseType, objectType, sqlCommand, DebugInfo.GetMethodInfo()).IsOkOrEmptyResult) {
                    // Success is decided by the list: three rows give OK, and no rows give
                    // EmptyResultSet even when the reader itself said OK.
                    myResult = databaseObjects.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                }
            }
            catch (Exception e) {
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", e.ToString()));
            }

            return myResult;
        }

        /// <summary>
        /// Loads every row of a base or special type from the default database and narrows each row
        /// to the DOM base type.
        /// </summary>
        public UniLockDBResult LoadAllDomObjects(out List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, string whereClause = null) {
            databaseObjects = new List<dbBaseTypeDOM>();

            UniLockDBResult myResult;

            try {
                UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
                if ((typeCategory != UnilockObjectTypeCategory.BaseType) &&
                    (typeCategory != UnilockObjectTypeCategory.SpecialType)) {
                    return UniLockDBResult.NotSupported;
                }

                // No ordering is passed, so the rows come back in the default order for the type
                // and filter.
                myResult = LoadAllBaseTypeObjects(out List<dbBaseType> baseTypeObjects,
                    Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.Default, objectType, whereClause);
                // Only an OK load is converted; any other result, including an empty one, is
                // returned as the loader gave it, with an empty list.
                if (myResult.IsOk) {
                    // A fresh list sized to the row count replaces the initial empty one.
                    databaseObjects = new List<dbBaseTypeDOM>(baseTypeObjects.Count);
                    if (!baseTypeObjects.Any()) {
                        myResult = UniLockDBResult.EmptyResultSet;
                    }
                    else {
                        foreach (var localObject in baseTypeObjects) {
                            // The first row that is not a DOM object stops the conversion with
                            // Error. Objects added before it stay in the out list, so the caller
                            // gets a partial list along with the error.
                            if (localObject is dbBaseTypeDOM) {
                                databaseObjects.Add((dbBaseTypeDOM)localObject);
                            }
                            else {
                                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("{0}  {1}",
                                    ULServerStringResources.DataLayerManagerType_Trace9,
                                    localObject.ToString()));
                                myResult = UniLockDBResult.Error;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e) {
                // An exception turns the result into Error with the exception attached. The out
                // list then holds whatever had been converted before the failure.
                myResult = UniLockDBResult.Error;
                myResult.Exception = e;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", e.ToString()));
            }

            return myResult;
        }
    }
}
