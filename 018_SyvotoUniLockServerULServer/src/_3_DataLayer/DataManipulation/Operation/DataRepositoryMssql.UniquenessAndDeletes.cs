/*
 * Checks whether a name or Guid is already used by another row of the same object type, counts
 * rows, deletes rows by type or by OID, and gathers the timetables tied to a control point
 * together with the objects that link them. The type-based methods turn a UniLockObjectType into a
 * table name with UTDatabase.TableNameFromType and pass the SQL to the base helpers ExecuteReader,
 * ExecuteScalar, ExecuteNonQuery and DeleteBaseTypeObjects, mostly against UniLockMain. The
 * uniqueness checks read every matching OID and decide from how many there are. The timetable
 * lookup fills one dictionary keyed by timetable OID and name from several joins per timetable,
 * grows it by following references between timetables, and then orders it by name.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using System.Text;
    using Common.CommonClassLib;
    using Common.CommonClassLib.DataManipulation;
    using Common.Types;
    using Common.Types.DataContracts;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using SharedLibrary.Diagnostics;
    using SharedLibrary.Sql;
    using SharedLibrary.Tracing;
    using SharedLibrary.TypeExtensions;

    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        #region Delete

        /// <summary>
        /// Returns OK when no row in the type's table has this name, or when the only row that has
        /// it is currentOID itself. It returns NameEmpty for a blank name, NotSupported for a type
        /// outside the UnilockClass category, the reader's own result when the query fails, and
        /// NotUnique otherwise. Example: "Door " checked for OID 7, where row 7 already holds
        /// "Door", yields OK.
        /// </summary>
        public UniLockDBResult DOMObjectUnique_Name(long currentOID, string name,
            UniLockObjectType objectType, string columnnName = null)
        {
            bool success = false;
            // A null name throws here, before the try block, so the exception reaches the caller
            // instead of becoming an Error result. Only trailing whitespace is removed; leading
            // spaces stay part of the compared name.
            name = name.TrimEnd();
            if (name.Length == 0)
            {
                // A name made only of spaces trims to length zero and stops here, before any query
                // runs.
                return UniLockDBResult.NameEmpty;
            }

            // Remove all illegal characters
            name = name.RemoveIllegalCharacters();
            // Make shure that length is 50 or less
            name = name.Substring(0, Math.Min(name.Length, 50));

            UniLockDBResult result;
            DbDataReader dataReader = null;
            string debugInfo = string.Format("(DOMObjectUnique_Name - name/type: {0}/{1}",
                name,
                objectType);

            // Matching OIDs are collected first so the decision can depend on how many rows
            // matched, not just on whether any did.
            List<uint> existingOids = new List<uint>();
            try
            {
                if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.UnilockClass)
                {
                    return UniLockDBResult.NotSupported;
                }

                // Single quotes are doubled so the name can sit inside the quoted SQL literal, for
                // example O'Brien becomes O''Brien.
                string sqlName = name.Replace("'", "''");
                // Without a column name the Navn column is compared; a given columnnName is placed
                // into the SQL text exactly as passed.
                string executeSql = string.IsNullOrEmpty(columnnName) ?
                    "SELECT OID FROM " + UTDatabase.TableNameFromType(objectType, false) + @" WHERE Navn='" + sqlName + @"'"
                    : "SELECT OID FROM " + UTDatabase.TableNameFromType(objectType, false) + @" WHERE " + columnnName + @"='" + sqlName + @"'";

                // A non-OK result is returned directly below, which skips the NotUnique step; the
                // finally block still runs.
                result = ExecuteReader(out dataReader, DatabaseType.UniLockMain, executeSql, debugInfo);

                if (result == UniLockDBResult.OK)
                {
                    while (dataReader.Read())
                    {
                        uint existingOid = 0;
                        // NULL and zero OIDs are never added, so they cannot count as a clash.
                        if (!dataReader.IsDBNull(0))
                        {
                            // The column is read as Int32 and cast to uint, then compared against
                            // the long currentOID in the switch below.
                            existingOid = (uint)dataReader.GetInt32(0);
                        }
                        if (existingOid != 0)
                        {
                            existingOids.Add(existingOid);
                        }
                    }
                }
                else
                {
                    return result;
                }

                // Zero matches means unique, and one match is acceptable only when it is the
                // object being checked, so saving an object under its own name passes. Two or more
                // matches fail even if one of them is currentOID.
                switch (existingOids.Count)
                {
                    case 0:
                        success = true;
                        break;
                    case 1:
                        if (existingOids[0] == currentOID)
                        {
                            success = true;
                        }
                        break;
                    default:
                        success = false;
                        break;
                }
            }
            catch (Exception e)
            {
                // Because success is still false at this point, the step after the finally block
                // returns NotUnique in place of this Error.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectUnique_Name  Exception  {0}", e.Message);
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try, and also when
                // the query never ran and dataReader is still null.
                CloseReader(dataReader);
            }

            // Every path that reaches this point with success false ends as NotUnique, whether the
            // cause was a clash or a caught exception.
            if (!success)
            {
                result = UniLockDBResult.NotUnique;
            }

            return result;
        }

        /// <summary>
        /// Same decision as the name check, but keyed on the Guid stored in the object's column map
        /// under "Guid", with domObject.OID as the OID allowed to match. A Guid that cannot be
        /// parsed, or an empty Guid, is reported as GuidNotUnique without querying.
        /// </summary>
        public UniLockDBResult DOMObjectUnique_Guid(dbBaseTypeDOM domObject, UniLockObjectType objectType, string columnnName = null)
        {
            // This runs before the try block, so an exception raised while reading the column map
            // reaches the caller. Guid.Empty is rejected so that an object without a real Guid
            // never passes the check.
            if (!Guid.TryParse(domObject.m_ColumnNameObjects["Guid"].ToString(), out Guid domObjectGuid) || domObjectGuid == Guid.Empty)
            {
                return UniLockDBResult.GuidNotUnique;
            }

            bool success = false;
            UniLockDBResult result;

            DbDataReader dataReader = null;
            string debugInfo = string.Format("(DOMObjectUnique_guid - guid/type: {0}/{1}",
                domObjectGuid,
                objectType);

            List<long> existingOids = new List<long>();
            try
            {
                if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.UnilockClass)
                {
                    return UniLockDBResult.NotSupported;
                }

                // The Guid is formatted by string.Format in its default hyphenated form of hex
                // digits, so no quote escaping is needed.
                string executeSql = string.IsNullOrEmpty(columnnName) ?
                    string.Format("SELECT OID FROM {0} WHERE Guid='{1}'",
                        UTDatabase.TableNameFromType(objectType, false), domObjectGuid)
                    : string.Format("SELECT OID FROM {0} WHERE {1}='{2}'",
                        UTDatabase.TableNameFromType(objectType, false), columnnName, domObjectGuid);

                result = ExecuteReader(out dataReader, DatabaseType.UniLockMain, executeSql, debugInfo);

                if (result == UniLockDBResult.OK)
                {
                    while (dataReader.Read())
                    {
                        long existingOid = 0;
                        if (!dataReader.IsDBNull(0))
                        {
                            // The Int32 column value is widened to long to compare with
                            // domObject.OID.
                            existingOid = dataReader.GetInt32(0);
                        }
                        if (existingOid != 0)
                        {
                            existingOids.Add(existingOid);
                        }
                    }
                }
                else
                {
                    return result;
                }

                // More than one match leaves success false, which becomes GuidNotUnique below.
                if (existingOids.Count == 0)
                {
                    success = true;
                }
                else if (existingOids.Count == 1)
                {
                    success = existingOids.First() == domObject.OID;
                }
            }
            catch (Exception e)
            {
                // As in the name check, success is still false here, so the final step replaces
                // this Error with GuidNotUnique.
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectUnique_guid  Exception  {0}", e.Message);
            }
            finally
            {
                // Closes the reader on every exit, including the early NotSupported and
                // query-failure returns.
                CloseReader(dataReader);
            }

            if (!success)
            {
                result = UniLockDBResult.GuidNotUnique;
            }

            return result;
        }

        /// <summary>
        /// Counts the rows with a non-null OID in the type's table through COUNT(OID).
        /// numberOfObjects stays 0 unless the scalar query reports OK.
        /// </summary>
        public UniLockDBResult NumberOfObjects(UniLockObjectType objectType, out int numberOfObjects)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            numberOfObjects = 0;

            string selectSql = string.Format("SELECT Count(OID) from {0}", UTDatabase.TableNameFromType(objectType, false));
            object retValue;
            // An empty string is passed as the debug text.
            result = ExecuteScalar(out retValue, DatabaseType.UniLockMain, selectSql, "");
            if (result == UniLockDBResult.OK)
            {
                // This unboxing cast needs the scalar to come back as a boxed int.
                numberOfObjects = (int)retValue;
            }
            return result;
        }
        #endregion

        #region GetNextOid

        /// <summary>
        /// Resolves the table name with true as the second argument, unlike the other calls here,
        /// together with the type's base OID from UniLockOID, then delegates to the overload that
        /// takes a table name and base OID.
        /// </summary>
        public UniLockDBResult GetNextOid(out long oid, UniLockObjectType objectType)
        {
            return GetNextOid(out oid, UTDatabase.TableNameFromType(objectType, true), UniLockOID.GetBaseOID(objectType));
        }

        #endregion

        /// <summary>
        /// Maps the object type to its table name and passes the where clause unchanged to the base
        /// delete.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType,
            string whereClause)
        {
            return base.DeleteBaseTypeObjects(databaseType, UTDatabase.TableNameFromType(objectType, false),
                whereClause);
        }

        /// <summary>
        /// Same as above, but the rows are identified by one field and value rather than a where
        /// clause.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType,
            string identificationField, object identificationValue)
        {
            return base.DeleteBaseTypeObjects(databaseType, UTDatabase.TableNameFromType(objectType, false),
                identificationField, identificationValue);
        }

        /// <summary>
        /// Shortcut for the field and value delete that always targets the UniLockMain database.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField,
            object identificationValue)
        {
            return base.DeleteBaseTypeObjects(DatabaseType.UniLockMain,
                UTDatabase.TableNameFromType(objectType, false), identificationField, identificationValue);
        }

        /// <summary>
        /// Deletes one row by OID. The object type, and so the table, is derived from the OID
        /// itself, and only UnilockClass and UnilockConfig types are accepted. rowsAffected is not
        /// inspected, so the result is whatever ExecuteNonQuery reports, even when no row matched.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeIdObject(long objectOid)
        {
            UniLockDBResult result;
            try
            {
                UniLockObjectType objectType = UniLockOID.GetTypeFromOID(objectOid);

                UnilockObjectTypeCategory isObjectType = GetTypeCategory(objectType);

                if ((isObjectType != UnilockObjectTypeCategory.UnilockClass) && (isObjectType != UnilockObjectTypeCategory.UnilockConfig))
                {
                    return UniLockDBResult.NotSupported;
                }
                // This runs after the type lookup, so OID 0 gets Error here only when its derived
                // type falls in an accepted category; otherwise NotSupported was already returned
                // above.
                if (objectOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("objectOid == 0"));
                    return UniLockDBResult.Error;
                }

                string execSql = null;
                // The guard above makes this condition true whenever execution gets here, so
                // execSql is always set before the query.
                if ((isObjectType == UnilockObjectTypeCategory.UnilockClass) || (isObjectType == UnilockObjectTypeCategory.UnilockConfig))
                {
                    execSql = String.Format(SQL_DELETE_SCRIPT, UTDatabase.TableNameFromType(objectType, false));
                    // The first format puts the table name into the delete script, and the second
                    // appends the OID equality condition as the where clause.
                    execSql = String.Format(SQL_WHERE_CLAUSE, execSql, SqlCompareCondition.Equals("OID", objectOid));
                }

                int rowsAffected;
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.UniLockMain, execSql, DebugInfo.GetMethodInfo("objectOid: {0}", false, 2, objectOid));
            }
            catch (Exception e)
            {
                result = UniLockDBResult.Error;
                result.Exception = e;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.Message));
            }
            return result;
        }

        #region Person Contact

        /// <summary>
        /// Always returns OK; the outcome of LoadDirectAccessRights is not passed on.
        /// </summary>
        public UniLockDBResult LoadPersonDirectAccessRights(long personOID, out List<dbPersonDirectAccessRight> accessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            m_PersonManipulator.LoadDirectAccessRights(personOID, out accessRights);
            return result;
        }

        /// <summary>
        /// Delegates to the group manipulator and returns its result unchanged.
        /// </summary>
        public UniLockDBResult GetPersonsWithDirectAccess(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess)
        {
            return m_GroupManipulator.LoadPersonsWithDirectAccessToControlPoint(controlPointOid, out personsWithDirectAccess);
        }

        /// <summary>
        /// Builds a map from each timetable (OID, name) to the objects through which it relates to
        /// the control point: monitoring, persons, groups, log and output config items, log setup
        /// and, depending on dasType, alarm setup working-time and backstop timetables. It then
        /// adds timetables linked to those through timetable references, and finally orders the map
        /// by name.
        /// </summary>
        public UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(long controlPointOid, DASType dasType,
            out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            // The dictionary is created before the try, so the caller always gets a non-null map,
            // even on error. result starts as Error and stays Error when no timetables exist.
            timetableRelatedObjects = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();

            try
            {
                dbOIDDictionary allTimetables;
                m_TimetableRepository.GetOidDictionary(out allTimetables);

                if (allTimetables.Elements.Any())
                {
                    StringBuilder query = new StringBuilder();
                    List<dbTimetableRelatedObjects> objectList = new List<dbTimetableRelatedObjects>();
                    
                    // Control Point - Monitoring timetable - DB timetables
                    long baseOid = UniLockOID.GetBaseOID(UniLockObjectType.DBTimetable);
                    // The OID range check keeps only monitoring references that fall inside the
                    // DBTimetable OID range.
                    long lastOid = UniLockOID.GetLastOID(UniLockObjectType.DBTimetable);
                    query.Append(@"SELECT tt.OID, tt.Name ");
                    query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) + " AS tt ");
                    query.Append("INNER JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint, false) + " AS cp ");
                    query.Append(@"ON tt.OID = cp.OvervaagningsTidstabel_OID ");

                    query.Append($@"WHERE cp.OID = {controlPointOid} ");
                    query.Append("AND cp.OvervaagningAktiv = 'true' ");

                    query.Append($"AND cp.OvervaagningsTidstabel_OID >= {baseOid} ");
                    query.Append($"AND cp.OvervaagningsTidstabel_OID <= {lastOid}");
                    
                    // This result is overwritten by later GetItems calls, so the value finally
                    // returned comes from the last assignment in the last loop pass.
                    result = GetItems(query.ToString(), UniLockObjectType.DBTimetableRelatedMonitoring, ref objectList);

                    // Add monitoring timetable to the related objects
                    if (objectList.Count > 0)
                    {
                        // The key comes from the first row returned (the monitoring timetable's
                        // OID and name), and the whole list becomes its value.
                        dbTimetableRelatedObjects dbTimetableRelatedMonitoring = objectList.First();
                        KeyValuePair<long, string> monitoringDbTimetable = new KeyValuePair<long, string>(dbTimetableRelatedMonitoring.OID, dbTimetableRelatedMonitoring.Name);
                        timetableRelatedObjects[monitoringDbTimetable] = objectList;
                    }

                    // Each known timetable gets a fresh list, filled from every relation below,
                    // and is added to the map only if something was found.
                    foreach (long timetableOid in allTimetables.Elements.Keys)
                    {
                        // Handle current object
                        objectList = new List<dbTimetableRelatedObjects>();
                        
                        // Person and Group that uses this timetable
                        List<dbTimetableRelatedObjects> tempObjects;
                        // A failed person or group lookup is skipped silently, and the other
                        // sources are still checked.
                        if (m_PersonManipulator.LoadPersonsWithTimeTableRelatedToControlPoint(controlPointOid, timetableOid, out tempObjects).IsOk)
                        {
                            objectList.AddRange(tempObjects);
                        }
                        if (m_GroupManipulator.LoadGroupsWithTimeTableRelatedToControlPoint(controlPointOid, timetableOid, out tempObjects).IsOk)
                        {
                            objectList.AddRange(tempObjects);
                        }

                        // get from the pollerlog
                        query = new StringBuilder();
                        query.Append(@"SELECT tt.OID, tt.Name ");
                        query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) + " AS tt ");
                        query.Append("INNER JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.PollerConfigItemDefLog, false) + " AS cpi ");
                        query.Append($@"ON cpi.KPunkt_OID = {controlPointOid} ");
                        query.Append($@"AND cpi.LogTidstabel_OID = {timetableOid} ");

                        query.Append("WHERE tt.OID = cpi.LogTidstabel_OID");
                        // The result of this lookup is not kept, so its failure does not affect
                        // the returned value.
                        GetItems(query.ToString(), UniLockObjectType.DBTimetableRelatedConfigItemDefLog, ref objectList);

                        // Control Point - Outputs - DB timetables
                        query = new StringBuilder();
                        query.Append(@"SELECT tt.OID, tt.Name ");
                        query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) + " AS tt ");
                        query.Append("INNER JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.PollerConfigItemDefOutput, false) + " AS cpo ");
                        query.Append($@"ON cpo.KPunkt_OID = {controlPointOid} ");
                        query.Append($@"AND cpo.TidsstyringsTidstabel_OID = {timetableOid} ");

                        query.Append("WHERE tt.OID = cpo.TidsstyringsTidstabel_OID");

                        GetItems(query.ToString(), UniLockObjectType.DBTimetableRelatedConfigItemDefOutput, ref objectList);

                        // Alarm log
                        query = new StringBuilder();
                        query.Append(@"SELECT tt.OID, tt.Name ");
                        query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) + " AS tt ");
                        query.Append("INNER JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.LogSetup, false) + " AS cpl ");
                        query.Append(@"ON tt.OID = cpl.Tidstabel_OID ");
                        query.Append("INNER JOIN " + UTDatabase.TableNameFromType(UniLockObjectType.ControlPoint, false) + " AS cp ");
                        query.Append(@"ON cp.LogOpsaetning_OID = cpl.logOpsaetninger_OID ");

                        query.Append($@"WHERE cp.OID = {controlPointOid} ");

                        query.Append($@"AND tt.OID = {timetableOid}");

                        // The log setup lookup sets result, which the alarm setup lookup below
                        // replaces when dasType is not None.
                        result = GetItems(query.ToString(), UniLockObjectType.LogSetup, ref objectList);

                        // Control Point - <Arbejdstid, Bagstopper>
                        if (dasType != DASType.None)
                        {
                            query = new StringBuilder();

                            // Owa_Dialogue matches the alarm setup whose OID equals the control
                            // point OID. Alarm_Group goes from ControlPointAlarm to DASGruppe to
                            // AlarmSetup. Any other non-None value leaves the query empty.
                            if (dasType == DASType.Owa_Dialogue)
                            {
                                query.Append(@"SELECT tt.OID, tt.Name ");
                                query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) +
                                             " AS tt ");
                                query.Append("INNER JOIN " +
                                             UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup, false) + " AS al ");
                                query.Append(@"ON al.ArbejdstidTidstabel_OID = tt.OID ");
                                query.Append(@"OR al.BagstopperTidstabel_OID = tt.OID ");

                                query.Append($@"WHERE al.OID = {controlPointOid} ");
                                query.Append($@"AND tt.OID = {timetableOid}");
                            }
                            else if (dasType == DASType.Alarm_Group)
                            {
                                query.Append(@"SELECT tt.OID, tt.Name ");
                                query.Append("FROM " + UTDatabase.TableNameFromType(UniLockObjectType.DBTimetable, false) +
                                             " AS tt ");
                                query.Append("INNER JOIN " +
                                             UTDatabase.TableNameFromType(UniLockObjectType.ControlPointAlarm, false) +
                                             " AS cpa ");
                                query.Append($@"ON cpa.KPunkt_OID = {controlPointOid} ");

                                query.Append("INNER JOIN " +
                                             UTDatabase.TableNameFromType(UniLockObjectType.DASGruppe, false) + " AS dg ");
                                query.Append(@"ON dg.OID = cpa.DASGruppe_OID ");

                                query.Append("INNER JOIN " +
                                             UTDatabase.TableNameFromType(UniLockObjectType.AlarmSetup, false) + " AS al ");
                                query.Append(@"ON al.OID = dg.Alarmsetup_OID ");
                                query.Append(@"AND (al.ArbejdstidTidstabel_OID = tt.OID ");
                                query.Append(@"OR al.BagstopperTidstabel_OID = tt.OID) ");

                                query.Append($@"WHERE tt.OID = {timetableOid}");
                            }

                            result = GetItems(query.ToString(), UniLockObjectType.AlarmGroup, ref objectList);
                        }

                        if (objectList.Any())
                        {
                            // The key's name is taken from allTimetables so that it matches the
                            // key the monitoring step would have built for the same timetable.
                            KeyValuePair<long, string> dbTimetable =
                                new KeyValuePair<long, string>(timetableOid, allTimetables.Elements[timetableOid]);
                            // If this timetable is also the monitoring timetable, the earlier
                            // entries go to the front and the merged list replaces the old value.
                            if (timetableRelatedObjects.TryGetValue(dbTimetable, out List<dbTimetableRelatedObjects> existingObjects))
                            {
                                objectList.InsertRange(0, existingObjects);
                            }
                            timetableRelatedObjects[dbTimetable] = objectList;
                        }
                    }

                    // Check for relation to other timetables iteratively
                    if (timetableRelatedObjects.Any())
                    {
                        bool updated = true;
                        // Repeats until a pass adds no new key. Each pass walks a copy of the
                        // dictionary so entries can be added while it is enumerated. A pass that
                        // only extends existing lists does not trigger another pass.
                        while (updated)
                        {
                            bool addedKeys = false;
                            bool addedTimetables = false;
                            foreach (KeyValuePair<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> dbTimetableRelatedObject in
                                new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>(timetableRelatedObjects))
                            {
                                // Is the timetable reference another timetable by the DayToDayCode?
                                // Add another timetables to the list
                                List<dbTimetableRelatedObjects> objectsOther;
                                // Receives every OID currently in the map plus this timetable's
                                // OID; what it returns is merged into this timetable's list
                                // through AddRelatedObjects.
                                m_TimetableRepository.UsingOtherTimetable(out objectsOther, timetableRelatedObjects.Select(kvp => kvp.Key.Key), dbTimetableRelatedObject.Key.Key);

                                // if this timetable uses another timetables they should be added the return object
                                if (objectsOther.Count > 0)
                                {
                                    // The name is looked up again in allTimetables so the key
                                    // equals the existing one, letting TryGetValue find and extend
                                    // it.
                                    KeyValuePair<long, string> timetable =
                                        new KeyValuePair<long, string>(dbTimetableRelatedObject.Key.Key, allTimetables.Elements[dbTimetableRelatedObject.Key.Key]);
                                    
                                    if (!timetableRelatedObjects.TryGetValue(timetable, out objectList))
                                    {
                                        objectList = new List<dbTimetableRelatedObjects>();
                                        addedKeys = true;
                                    }

                                    AddRelatedObjects(ref objectList, objectsOther);
                                    timetableRelatedObjects[timetable] = objectList;
                                }

                                // Is one of the other timetables reference this timetable by the DayToDayCode?
                                // Add the timetable to the list
                                List<dbTimetableRelatedObjects> objectsUses;
                                // The reverse direction: each timetable that uses this one gets an
                                // entry of type Timetable pointing back to it, which may add new
                                // keys.
                                m_TimetableRepository.UsedByOtherTimetable(out objectsUses, dbTimetableRelatedObject.Key.Key);

                                foreach (dbTimetableRelatedObjects objectUses in objectsUses)
                                {
                                    // if this timetable uses another timetables they should be added the return object
                                    KeyValuePair<long, string> timetable =
                                        new KeyValuePair<long, string>(objectUses.OID, objectUses.Name);

                                    if (!timetableRelatedObjects.TryGetValue(timetable, out objectList))
                                    {
                                        objectList = new List<dbTimetableRelatedObjects>();
                                        addedTimetables = true;
                                    }

                                    // The back-reference records the timetable being walked, under
                                    // the OID and name of its key.
                                    dbTimetableRelatedObjects objectTimeTable = new dbTimetableRelatedObjects
                                    {
                                        ObjectType = UniLockObjectType.Timetable,
                                        OID = dbTimetableRelatedObject.Key.Key,
                                        Name = dbTimetableRelatedObject.Key.Value
                                    };
                                    AddRelatedObject(ref objectList, objectTimeTable);
                                    timetableRelatedObjects[timetable] = objectList;
                                }
                            }

                            // A new key from either direction means the new entries must
                            // themselves be checked in another pass.
                            updated = addedKeys || addedTimetables;
                        }
                    }

                    // Sort the result by timetable name
                    timetableRelatedObjects =
                        timetableRelatedObjects.OrderBy(n => n.Key.Value).ToDictionary(n => n.Key, n => n.Value);

                }
            }
            catch (Exception)
            {
                // The exception is discarded. The map keeps whatever was filled before the
                // failure, because it is replaced only by the final sort.
                result = UniLockDBResult.Error;
            }

            return result;
        }

        #endregion
    }
}
