using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Diagnostics;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql: DataRepositoryMssqlBase, IDataRepository
    {
        #region Public functions

        /// <summary>
        /// Saves a databaseObject to the database
        /// </summary>
        /// <param name="databaseObject">The database object to save</param>
        /// <param name="objectType">The type of database object</param>
        /// <param name="objectOid">The OID of the saved object</param>
        /// <param name="checkUnique">Should unique-checks be performed, checks: Name and Guid</param>
        /// <returns></returns>
        public UniLockDBResult SaveDomObject(dbBaseTypeDOM databaseObject, UniLockObjectType objectType, out long objectOid, bool checkUnique = false)
        {
            // We want to return the generated OID, so we init it to 0
            UniLockDBResult retVal = UniLockDBResult.OK;
            string tmpSciptString = null;
            objectOid = 0;
            try
            {
                // Determine type of dbObject we have been provided with
                UnilockObjectTypeCategory objectTypeCategory = GetTypeCategory(objectType);
                if (
                    objectTypeCategory != UnilockObjectTypeCategory.BaseType
                    &&
                    objectTypeCategory != UnilockObjectTypeCategory.DomType)
                {
                    return UniLockDBResult.NotSupported;
                }

                // Sanity check
                if (null == databaseObject)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObject  {0}  DatabaseObject    ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }

                // Should we check for unique OID & Name? (i.e. a forced insert - use with caution...)
                if (checkUnique)
                {
                    // Check for unique OID & name
                    retVal = this.DOMObjectUnique_Name(databaseObject.OID, databaseObject.ObjectName, objectType, null);
                    if (retVal == UniLockDBResult.OK &&
                        // Only check for unique GUID if object holds a Guid...
                        databaseObject.m_ColumnNameObjects.ContainsKey("Guid"))
                    {
                        retVal = this.DOMObjectUnique_Guid(databaseObject, objectType, null);
                    }
                    // If not unique, return
                    if (retVal != UniLockDBResult.OK)
                    {
                        return retVal;
                    }
                }

                // Set a debug info string that we can use when executing the query,
                string storedProcDebugInfo = string.Format("(SaveObject - OID/Name: {0}/{1})", databaseObject.OID, databaseObject.ObjectName);

                // Determine if we should insert or update?
                UpdateOrInsert updateInsertType;
                if (databaseObject.OID == 0)
                {
                    updateInsertType = UpdateOrInsert.INSERT;
                }
                else
                {
                    retVal = this.DomObjectExist(databaseObject, objectType, out bool rowExist);
                    if (retVal != UniLockDBResult.OK)
                    {
                        updateInsertType = UpdateOrInsert.ERROR;
                    }
                    else
                    {
                        updateInsertType = rowExist ? UpdateOrInsert.UPDATE : UpdateOrInsert.INSERT;
                    }
                }
                // Create the needed script to save the dom object in the database
                switch (objectTypeCategory)
                {
                    case UnilockObjectTypeCategory.BaseType:
                        switch (updateInsertType)
                        {
                            case UpdateOrInsert.UPDATE:
                                // Use OID instead of ID
                                objectOid = databaseObject.OID;
                                //TIT-11715
                                databaseObject.PrepareDatesForSafe();
                                tmpSciptString = String.Format("UPDATE {0} SET {1} WHERE OID={2}", UTDatabase.TableNameFromType(objectType), ValuelistFromType(objectType, databaseObject, UpdateOrInsert.UPDATE), databaseObject.OID);
                                break;
                            case UpdateOrInsert.INSERT:
                                // If OID=0,get next to be used
                                if (databaseObject.OID == 0)
                                {
                                    retVal = GetNextOid(out long tmpOid, objectType);
                                    databaseObject.OID = tmpOid;
                                }
                                else
                                {
                                    retVal = UniLockDBResult.OK;
                                }
                                if (retVal == UniLockDBResult.OK)
                                {
                                    //TIT-11715
                                    databaseObject.PrepareDatesForSafe();
                                    // Get back the generated OID
                                    objectOid = databaseObject.OID;
                                    string tmpValueList = ValuelistFromType(objectType, databaseObject, UpdateOrInsert.INSERT);
                                    tmpSciptString = "INSERT INTO " + UTDatabase.TableNameFromType(objectType) + " " + tmpValueList;
                                }
                                break;
                        }
                        break;
                    case UnilockObjectTypeCategory.DomType:


                        switch (objectType)
                        {
                            //dbInputOpsaetning: OID not used; use KPunkt_OID and Indgang
                            case UniLockObjectType.DENUMIO_INPUT:
                                dbInputOpsaetning dbInputOpsaetning = databaseObject as dbInputOpsaetning;
                                if (dbInputOpsaetning == null)
                                {
                                    return UniLockDBResult.Error;
                                }
                                else
                                {
                                    switch (updateInsertType)
                                    {
                                        case UpdateOrInsert.UPDATE:
                                            objectOid = dbInputOpsaetning.OID;
                                            dbInputOpsaetning.PrepareDatesForSafe();
                                            tmpSciptString = string.Format("UPDATE {0} SET {1} WHERE KPunkt_OID={2} AND Indgang={3}", UTDatabase.TableNameFromType(objectType), ValuelistFromType(objectType, databaseObject, UpdateOrInsert.UPDATE), dbInputOpsaetning.KPunkt_OID, dbInputOpsaetning.Indgang);
                                            break;
                                        case UpdateOrInsert.INSERT:
                                            // If OID=0,get next to be used
                                            if (dbInputOpsaetning.OID == 0)
                                            {
                                                retVal = GetNextOid(out long tmpOid, objectType);
                                                dbInputOpsaetning.OID = tmpOid;
                                            }
                                            else
                                            {
                                                retVal = UniLockDBResult.OK;
                                            }
                                            if (retVal == UniLockDBResult.OK)
                                            {
                                                dbInputOpsaetning.PrepareDatesForSafe();
                                                objectOid = dbInputOpsaetning.OID;
                                                tmpSciptString = "INSERT INTO " + UTDatabase.TableNameFromType(objectType) + " " + ValuelistFromType(objectType, databaseObject, UpdateOrInsert.INSERT);
                                            }
                                            break;
                                    }
                                }
                                break;
                            //dbOutputOpsaetning: OID not used; use KPunkt_OID and Udgang
                            case UniLockObjectType.DENUMIO_OUTPUT:
                                dbOutputOpsaetning dbOutputOpsaetning = databaseObject as dbOutputOpsaetning;
                                if (dbOutputOpsaetning == null)
                                {
                                    return UniLockDBResult.Error;
                                }
                                else
                                {
                                    switch (updateInsertType)
                                    {
                                        case UpdateOrInsert.UPDATE:
                                            objectOid = dbOutputOpsaetning.OID;
                                            dbOutputOpsaetning.PrepareDatesForSafe();
                                            tmpSciptString = string.Format("UPDATE {0} SET {1} WHERE KPunkt_OID={2} AND Udgang={3}", UTDatabase.TableNameFromType(objectType), ValuelistFromType(objectType, databaseObject, UpdateOrInsert.UPDATE), dbOutputOpsaetning.KPunkt_OID, dbOutputOpsaetning.Udgang);
                                            break;
                                        case UpdateOrInsert.INSERT:
                                            if ((retVal = GetNextOid(out long tmpOid, objectType)).IsOk)
                                            {
                                                dbOutputOpsaetning.OID = tmpOid;
                                                dbOutputOpsaetning.PrepareDatesForSafe();
                                                objectOid = dbOutputOpsaetning.OID;
                                                string tmpValueList = ValuelistFromType(objectType, databaseObject, UpdateOrInsert.INSERT);
                                                tmpSciptString = "INSERT INTO " + UTDatabase.TableNameFromType(objectType) + " " + tmpValueList;
                                            }
                                            break;
                                    }
                                }
                                break;
                            default:
                                return UniLockDBResult.NotSupported;
                        }

                        break;
                }

                if (
                    retVal == UniLockDBResult.OK
                    &&
                    updateInsertType != UpdateOrInsert.ERROR)
                {
                    retVal = ExecuteNonQuery(out int result, Syvoto.UniLock.Common.Types.DataContracts.Enums.DatabaseType.MSSQL, tmpSciptString, storedProcDebugInfo);
                }
            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObject  Exception  {0}", ex.Message);
            }

            // Return the result
            return retVal;
        }


        /// <summary>
        /// Saves an array of databaseObjects to the database, 
        /// returns an array of oids of the saved object
        /// </summary>
        /// <param name="databaseObjects">The database objects to save</param>
        /// <param name="objectTypes">The types of database objects</param>
        /// <param name="oiDs">The OIDS of the saved objects</param>
        /// <param name="checkUnique">Should unique-checks be performed, checks: Name and Guid</param>
        /// <returns></returns>
        public UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, List<UniLockObjectType> objectTypes, out long[] oiDs, bool checkUnique)
        {
            // We want to return the generated OID, so we init it to 0
            UniLockDBResult retVal = UniLockDBResult.OK;
            oiDs = new long[databaseObjects.Count];

            try
            {
                for (int i = 0; i < databaseObjects.Count; i++)
                {
                    UniLockDBResult individualResult = this.SaveDomObject(databaseObjects[i], objectTypes[i], out oiDs[i], checkUnique);
                    if (individualResult != UniLockDBResult.OK)
                    {
                        retVal = individualResult;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObjects  Exception  {0}", ex.Message);
            }
            // Return the result
            return retVal;
        }

        /// <summary>
        /// Saves an array of databaseObjects to the database, 
        /// returns an array of oids of the saved object
        /// </summary>
        /// <param name="databaseObjects">The database objects to save</param>
        /// <param name="objectType">The type of database objects</param>
        /// <param name="oiDs">The OIDS of the saved objects</param>
        /// <param name="checkUnique">Should unique-checks be performed, checks: Name and Guid</param>
        /// <returns></returns>
        public UniLockDBResult SaveDomObjects(List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, out long[] oiDs, bool checkUnique)
        {
            // We want to return the generated OID, so we init it to 0
            UniLockDBResult retVal = UniLockDBResult.OK;
            oiDs = new long[databaseObjects.Count];

            try
            {
                for (int i = 0; i < databaseObjects.Count; i++)
                {
                    UniLockDBResult individualResult = SaveDomObject(databaseObjects[i], objectType, out oiDs[i], checkUnique);
                    if (individualResult != UniLockDBResult.OK)
                    {
                        retVal = individualResult;
                    }
                }

            }
            catch (Exception ex)
            {
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDOMObjects  Exception  {0}", ex.Message);
                throw;
            }

            // Return the result
            return retVal;
        }

        /// <summary>
        /// Loads a DOM type object as described by the matchObject and the objecttype, using the parameters specified in matchObject. Return a dbType as a parameter.
        /// </summary>
        /// <param name="databaseObject">The database object to return</param>
        /// <param name="matchObject">The object to match with</param>
        /// <param name="objectType">The type of database object</param>
        /// <returns></returns>
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, dbBaseTypeDOM matchObject, UniLockObjectType objectType)
        {
            UniLockDBResult retVal = UniLockDBResult.Error;
            // Debug string used for debugging the SQL scripts this function calls
            string storedProcDebugInfo = string.Format("(LoadObject - OID:{0})", matchObject?.OID);
            string tmpScriptString = null;

            //We want to return the dbObject using a parameter, so we init it to null...
            databaseObject = null;

            try
            {
                // Determine type of dbObject we have been provided with
                UnilockObjectTypeCategory objectTypeCategory = GetTypeCategory(objectType);
                if (
                    objectTypeCategory != UnilockObjectTypeCategory.BaseType
                    &&
                    objectTypeCategory != UnilockObjectTypeCategory.DomType)
                {
                    return UniLockDBResult.NotSupported;
                }

                // Sanity check
                if (null == matchObject)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  MatchObject    ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }

                switch (objectTypeCategory)
                {
                    case UnilockObjectTypeCategory.BaseType:
                        tmpScriptString = String.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType), matchObject.OID);
                        break;
                    case UnilockObjectTypeCategory.DomType:
                        // Here we have two "primary keys", so it has to be treated specially
                        switch (objectType)
                        {
                            case UniLockObjectType.DENUMIO_INPUT:
                                dbInputOpsaetning dbInputOpsaetning = matchObject as dbInputOpsaetning;
                                if (dbInputOpsaetning == null)
                                {
                                    return UniLockDBResult.Error;
                                }
                                else
                                {
                                    tmpScriptString = String.Format("SELECT * FROM {0} WHERE KPunkt_OID={1} AND Indgang={2}", UTDatabase.TableNameFromType(objectType), dbInputOpsaetning.KPunkt_OID, dbInputOpsaetning.Indgang);
                                }
                                break;
                            case UniLockObjectType.DENUMIO_OUTPUT:
                                dbOutputOpsaetning tmpObj = matchObject as dbOutputOpsaetning;
                                if (tmpObj == null)
                                {
                                    return UniLockDBResult.Error;
                                }
                                else
                                {
                                    tmpScriptString = String.Format("SELECT * FROM {0} WHERE KPunkt_OID={1} AND Udgang={2}", UTDatabase.TableNameFromType(objectType), tmpObj.KPunkt_OID, tmpObj.Udgang);
                                }
                                break;
                            case UniLockObjectType.OPERATOR_MODULE_RIGHT:
                                dbOperatoerModulRettighed tmpObj1 = matchObject as dbOperatoerModulRettighed;
                                if (tmpObj1 == null)
                                {
                                    return UniLockDBResult.Error;
                                }
                                else
                                {
                                    tmpScriptString = String.Format("SELECT * FROM {0} WHERE Operatoer_OID={1} AND ProgramModul_OID={2}", UTDatabase.TableNameFromType(objectType), tmpObj1.OperatorOid, tmpObj1.ProgramModuleOid);
                                }
                                break;
                            default:
                                return UniLockDBResult.NotSupported;
                        }
                        break;
                }

                retVal = ExecuteReaderAndCreateObjects(out List<dbBaseType> tmpResultingLists, DatabaseType.MSSQL, objectType, tmpScriptString, storedProcDebugInfo);

                // Make sure we retrieved 1 (and only 1) dbBaseType object from the database...
                if (retVal == UniLockDBResult.OK)
                {
                    if (tmpResultingLists.Count == 1)
                    {
                        // Fetch the loaded object from our list, and return it...
                        if (tmpResultingLists[0] is dbBaseTypeDOM)
                        {
                            databaseObject = (dbBaseTypeDOM)tmpResultingLists[0];
                        }
                        else
                        {
                            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, tmpResultingLists[0].ToString());
                            retVal = UniLockDBResult.Error;
                        }
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}", ULServerStringResources.DataLayerManagerType_Trace8);
                        retVal = UniLockDBResult.EmptyResultSet;
                    }
                }

            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  Exception  {0}", ex.Message);
            }

            // Return the result
            return retVal;
        }


        /// <summary>
        /// Loads a DOM type object with the given OID and objecttype. Return a dbType as a parameter.
        /// </summary>
        /// <param name="databaseObject">The database object to return</param>
        /// <param name="oid">The OID of the object to load</param>
        /// <param name="objectType">The type of database object</param>
        /// <returns></returns>
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, long oid, UniLockObjectType objectType)
        {
            UniLockDBResult retVal;
            // Debug string used for debugging the SQL scripts this function calls
            string storedProcDebugInfo = "(LoadObject - OID:" + oid.ToString() + ")";
            string tmpScriptString = null;

            //We want to return the dbObject using a parameter, so we init it to null...
            databaseObject = null;

            try
            {
                // Determine type of dbObject we have been provided with
                UnilockObjectTypeCategory objectTypeCategory = GetTypeCategory(objectType);
                if (
                    objectTypeCategory != UnilockObjectTypeCategory.BaseType
                    &&
                    objectTypeCategory != UnilockObjectTypeCategory.DomType)
                {
                    return UniLockDBResult.NotSupported;
                }

                // Sanity check
                if (oid == 0)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}  OID    ObjectType: {1}", ULServerStringResources.DataLayerManagerType_Trace5, objectType);
                    return UniLockDBResult.Error;
                }
                switch (objectTypeCategory)
                {
                    case UnilockObjectTypeCategory.BaseType:
                    case UnilockObjectTypeCategory.DomType:
                        tmpScriptString = String.Format("SELECT * FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType), oid);
                        break;
                    default:
                        break;
                }

                retVal = ExecuteReaderAndCreateObjects(out List<dbBaseType> tmpResultingLists, DatabaseType.MSSQL, objectType, tmpScriptString, storedProcDebugInfo);

                // Make sure we retrieved 1 (and only 1) dbBaseType object from the database...
                if (retVal == UniLockDBResult.OK)
                {
                    if (tmpResultingLists.Count == 1)
                    {
                        // Fetch the loaded object from our list, and return it...
                        if (tmpResultingLists[0] is dbBaseTypeDOM)
                        {
                            databaseObject = (dbBaseTypeDOM)tmpResultingLists[0];
                        }
                        else
                        {
                            SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, tmpResultingLists[0].ToString());
                            retVal = UniLockDBResult.Error;
                        }
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - {0}", ULServerStringResources.DataLayerManagerType_Trace7);
                        retVal = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject - Exception  {0}", ex.Message);
            }

            // Return the result
            return retVal;
        }

        /// <summary>
        /// Loads a DOM type object with the given name and objecttype. Return a dbType as a parameter.
        /// </summary>
        /// <param name="databaseObject">The database object to return</param>
        /// <param name="objectName">The name of the object to load</param>
        /// <param name="objectType">The type of database object</param>
        /// <returns></returns>
        public UniLockDBResult LoadDomObject(out dbBaseTypeDOM databaseObject, string objectName, UniLockObjectType objectType)
        {
            UniLockDBResult retVal = UniLockDBResult.Error;
            // Debug string used for debugging the SQL scripts this function calls
            string storedProcDebugInfo = "(LoadObject - Name:" + objectName + ")";
            string tmpScriptString = null;

            //We want to return the dbObject using a parameter, so we init it to null...
            databaseObject = null;

            try
            {
                // Determine type of dbObject we have been provided with
                UnilockObjectTypeCategory objectTypeCategory = GetTypeCategory(objectType);
                if (
                    objectTypeCategory != UnilockObjectTypeCategory.BaseType
                    &&
                    objectTypeCategory != UnilockObjectTypeCategory.DomType)
                {
                    return UniLockDBResult.NotSupported;
                }

                // Sanity check
                if (String.IsNullOrEmpty(objectName))
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}", ULServerStringResources.DataLayerManagerType_Trace11);
                    return UniLockDBResult.Error;
                }

                switch (objectTypeCategory)
                {
                    case UnilockObjectTypeCategory.BaseType:
                    case UnilockObjectTypeCategory.DomType:
                        tmpScriptString = "SELECT * FROM " + UTDatabase.TableNameFromType(objectType) + " WHERE Navn='" + objectName.Replace("'", "''") + "'";
                        break;
                    default:
                        break;
                }

                retVal = ExecuteReaderAndCreateObjects(out List<dbBaseType> tmpResultingLists, DatabaseType.MSSQL, objectType, tmpScriptString, storedProcDebugInfo);

                // Make sure we retrieved 1 (and only 1) dbBaseType object from the database...
                if (retVal == UniLockDBResult.OK)
                {
                    if (tmpResultingLists.Count == 1)
                    {
                        // Fetch the loaded object from our list, and return it...
                        databaseObject = (dbBaseTypeDOM)tmpResultingLists[0];
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  {0}", ULServerStringResources.DataLayerManagerType_Trace8);
                        retVal = UniLockDBResult.EmptyResultSet;
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadDOMObject  Exception  {0}", ex.Message);
            }

            // Return the result
            return retVal;
        }

        /// <summary>
        /// Returns a list of all objects from a given table.
        /// This function can be used for both IdType and DomType objects
        /// </summary>
        /// <param name="databaseObjects">Resultset/return objects</param>
        /// <param name="databaseType">Which type of database to retrieve objects from</param>
        /// <param name="objectType">The type of dbObject to retrieve</param>
        /// <param name="whereClause">Should we limit the the results returned? pass something like: "WHERE OID=1"</param>
        /// <param name="orderBy">Pass an "order by"-clause to our query - something like "ORDER BY KanalType"</param>
        /// <returns>Result of operation</returns>
        public UniLockDBResult LoadAllBaseTypeObjects(out List<dbBaseType> databaseObjects, DatabaseType databaseType, UniLockObjectType objectType, string whereClause = null, string orderBy = null)
        {
            UniLockDBResult retVal = UniLockDBResult.Error;

            databaseObjects = new List<dbBaseType>();

            try
            {
                if (string.IsNullOrEmpty(orderBy))
                {
                    orderBy = CreateDefaultOrderBy(objectType, whereClause);
                }

                string tmpScriptString = CreateSelectScript(objectType, whereClause, orderBy);

                if (ExecuteReaderAndCreateObjects(out databaseObjects, databaseType, objectType, tmpScriptString, DebugInfo.GetMethodInfo("", false)).IsOkOrEmptyResult)
                {
                    retVal = databaseObjects.Any() ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
                }
            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, ex.ToString()));
            }

            // Return the result
            return retVal;
        }


        /// <summary>
        /// Returns a list of all dom objects of a given type from the database.
        /// Only use on DOM type objects.
        /// </summary>
        /// <param name="databaseObjects">Resultset (a list of dbBaseTypeDOM objects)</param>
        /// <param name="objectType">The type of dbObject to retrieve</param>
        /// <param name="whereClause">Should we limit the the results returned? pass something like: "WHERE OID=1"</param>
        /// <returns>Result of operation</returns>
        public UniLockDBResult LoadAllDomObjects(out List<dbBaseTypeDOM> databaseObjects, UniLockObjectType objectType, string whereClause = null)
        {
            databaseObjects = new List<dbBaseTypeDOM>();
            UniLockDBResult retVal;

            try
            {
                UnilockObjectTypeCategory objectTypeCategory = GetTypeCategory(objectType);
                if (objectTypeCategory != UnilockObjectTypeCategory.BaseType
                    && objectTypeCategory != UnilockObjectTypeCategory.DomType)
                {
                    return UniLockDBResult.NotSupported;
                }
                // Use LoadAllBaseTypeObjects function to do the actual work...
                retVal = LoadAllBaseTypeObjects(out List<dbBaseType> tmpResultingLists, DatabaseType.MSSQL, objectType, whereClause);

                // Check if anything catostriphic went wrong...
                if (retVal.IsOk)
                {
                    // Convert retrieved objects to a list of dbBaseTypeDOM
                    // Initialize list with objects
                    databaseObjects = new List<dbBaseTypeDOM>(tmpResultingLists.Count);
                    if (!tmpResultingLists.Any())
                    {
                        retVal = UniLockDBResult.EmptyResultSet;
                    }
                    else
                    {
                        foreach (dbBaseType type in tmpResultingLists)
                        {
                            if (type is dbBaseTypeDOM dom)
                            {
                                databaseObjects.Add(dom);
                            }
                            else
                            {
                                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("{0}  {1}", false, ULServerStringResources.DataLayerManagerType_Trace9, type.ToString()));
                                retVal = UniLockDBResult.Error;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = UniLockDBResult.Error;
                retVal.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, ex.ToString()));
            }

            // Return the result
            return retVal;
        }
        #endregion

    }
}
