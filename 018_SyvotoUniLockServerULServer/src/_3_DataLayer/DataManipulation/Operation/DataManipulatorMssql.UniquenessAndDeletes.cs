/*
 * Checks that a name or GUID is not already held by another record of the same base object type,
 * counts records, gets the next OID for a type, deletes a record by its OID, passes person and
 * group access queries on to helper manipulators, and gathers the timetables related to a control
 * point. Both uniqueness checks take the same path: build a SELECT OID query, run ExecuteReader,
 * collect the non-zero OIDs, then decide from the number of matches and currentOID, closing the
 * reader in finally. The timetable gathering first collects the directly related objects for each
 * monitoring timetable. It then keeps querying timetable entries to add timetables mapped to those
 * already found, until a pass adds no key, and finally sorts the keys by name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        #region Objekt validering

        /// <summary>
        /// Tjekker om objektets navn fejlagtigt bliver brugt af andre indenfor samme objekttype
        /// </summary>
        /// <param name="currentOID">Det nuværende objekts OID, så vi kan tjekke om han bliver fundet</param>
        /// <param name="name">Navnet der skal tjækkes på</param>
        /// <param name="objectType">Navnholder hvilken type objektet er af</param>
        /// <param name="columnnName">Navnet på den kolonne vi skal udføre validering på. Default skal vi på kolonnen hedde Navn</param>
        /// <returns>OK hvis navnet ikke er tomt og ikke er i brug af andre objekter, ellers fejlkode</returns>
        public UniLockDBResult DOMObjectUnique_Name(long currentOID, string name, UniLockObjectType objectType, string columnnName = null)
        {
            // isOk starts false, and only the match-count checks below can set it true, so every
            // path that leaves it false ends as NotUnique at the bottom.
            bool isOk = false;

            // 201709011 - TFS 19118 - Gjorde det manuelt i stedet at der blev lavet en regionmatch.
            name = name.TrimEnd();
            // Only trailing whitespace is removed, so a name of nothing but spaces counts as
            // empty, while leading spaces are kept and take part in the comparison.
            if (name.Length == 0)
            {
                return UniLockDBResult.NameEmpty;
            }
            // The cleaning happens after the empty check, so the value compared is the cleaned
            // name cut to at most 50 characters.
            name = UniLockFormatUtils.RemoveIllegalCharacters(name);
            // Math.Min keeps Substring from throwing on names shorter than 50. A 60-character name
            // is compared by its first 50 characters only, so two names that differ only after
            // position 50 collide.
            name = name.Substring(0, Math.Min(name.Length, 50));

            UniLockDBResult result;
            DbDataReader objReader = null;
            // The text is only context passed to ExecuteReader for its error reporting. It uses
            // the cleaned and truncated name, not the caller's original.
            string errorMsg = string.Format("(DOMObjectUnique_Name - name/type: {0}/{1}", name, objectType);
            // The OIDs are held as uint because the reader's Int32 value is cast to uint below.
            // Duplicates are not filtered out.
            List<uint> foundObjects = new List<uint>();
            try
            {
                // Only BaseType categories are checked, and any other category returns
                // NotSupported before a query is built. The return runs inside try, so finally
                // still calls CloseReader with a null reader.
                if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.BaseType)
                {
                    // Kun basistyper
                    return UniLockDBResult.NotSupported;
                }
                string SelectCommand;
                // A null or empty column name falls back to the Navn column. Single quotes in the
                // name are doubled so they stay inside the SQL literal, e.g. O'Hara becomes
                // 'O''Hara'. A given column name is inserted into the text as it stands.
                if (string.IsNullOrEmpty(columnnName))
                    SelectCommand = String.Format("SELECT OID FROM {0} WHERE Navn='{1}'", UTDatabase.TableNameFromType(objectType), name.Replace("'", "''"));
                else
                    SelectCommand = String.Format("SELECT OID FROM {0} WHERE {1}='{2}'", UTDatabase.TableNameFromType(objectType), columnnName, name.Replace("'", "''"));

                // Hent objekterne der bruger navnet
                result = ExecuteReader(out objReader, DatabaseType.Default, SelectCommand, errorMsg);

                // A failed query returns its own result code at once. It does not reach the
                // NotUnique conversion, and finally still closes the reader.
                if (result == UniLockDBResult.OK)
                {
                    while (objReader.Read())
                    {
                        // A NULL OID reads as 0, and the test below drops zero, so such rows never
                        // count as matches.
                        uint oid = 0;
                        if (!objReader.IsDBNull(0))
                            oid = (uint)objReader.GetInt32(0);

                        if (oid != 0)
                        {
                            foundObjects.Add(oid);
                        }
                    }
                }
                else
                {
                    return result;
                }

                // OK nu skal vi sammenholde vores fundne resultater
                if (foundObjects.Count == 0)
                {
                    //  Ingen resultater tilbage, der er et nul resultat
                    isOk = true;
                }
                else if (foundObjects.Count == 1)
                {
                    //  Et resultat, der er enten kun det nuværende objekt eller eget objekt (i denne situation må vi ikke gemme eller bruge)
                    if ((currentOID == 0) || (foundObjects[0] != currentOID))
                        isOk = false;
                    else
                        isOk = true;
                }
                else if (foundObjects.Count > 1)
                {
                    //  Flere objekter, det kan vi ikke have fejl
                    isOk = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is attached to the Error result and traced. Because isOk is still
                // false at this point, the step after finally turns the result into NotUnique.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectUnique_Name  Exception  {0}", ex.Message);
            }
            finally
            {
                // CloseReader runs on every exit from the try, including the early returns,
                // whether or not a reader was opened.
                CloseReader(objReader);
            }

            // isOk is true only when nothing matched, or exactly one row matched and it equals a
            // non-zero currentOID. For example, currentOID 0 with one match gives NotUnique,
            // currentOID 42 with the single match 42 gives OK, and currentOID 42 with matches 42
            // and 57 gives NotUnique.
            if (!isOk)
                result = UniLockDBResult.NotUnique;

            // When the name is unique, this is the OK returned by ExecuteReader.
            return result;
        }

        /// <summary>
        /// Tjekker om objektets GUID fejlagtigt bliver brugt af andre indenfor samme objekttype
        /// </summary>
        /// <param name="currentOID">Det nuværende objekts OID, så vi kan tjekke om han bliver fundet</param>
        /// <param name="_guid">GUID der skal checkes på</param>
        /// <returns>OK hvis GUID ikke bliver fundet, ellers fejlkode</returns>
        /// <param name="objectType">Navnholder hvilken type objektet er af</param>
        /// <param name="columnnName">Navnet på den kolonne vi skal udføre validering på. Default skal vi på kolonnen hedde Navn</param>
        public UniLockDBResult DOMObjectUnique_Guid(long currentOID, string _guid, UniLockObjectType objectType, string columnnName = null)
        {
            // As in the name check, isOk stays false unless the count checks set it, and any false
            // value becomes GuidNotUnique at the end.
            bool isOk = false;

            // Guid.Parse runs outside the try, so a null or malformed string throws to the caller
            // instead of producing an error code.
            Guid guid = Guid.Parse(_guid);

            if (guid == Guid.Empty) //We allow saving objects without a valid GUID
            {
                return UniLockDBResult.OK;
            }

            UniLockDBResult result;
            DbDataReader objReader = null;
            // The GUID is formatted with its default hyphenated form, the same text that goes into
            // the query.
            string errorMsg = string.Format("(DOMObjectUnique_guid - guid/type: {0}/{1}", guid, objectType);
            // Unlike the name check, the OIDs are kept as long and compared with currentOID
            // directly.
            List<long> foundObjects = new List<long>();
            try
            {
                if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.BaseType)
                {
                    // Kun basistyper
                    return UniLockDBResult.NotSupported;
                }
                string SelectCommand;
                // The GUID text is made only of hex digits and hyphens, so no quote doubling is
                // needed. A custom column is placed through format index 2, after the GUID at
                // index 1.
                if (string.IsNullOrEmpty(columnnName))
                    SelectCommand = String.Format("SELECT OID FROM {0} WHERE Guid='{1}'", UTDatabase.TableNameFromType(objectType), guid);
                else
                    SelectCommand = String.Format("SELECT OID FROM {0} WHERE {2}='{1}'", UTDatabase.TableNameFromType(objectType), guid, columnnName);

                // Hent objekterne der bruger navnet
                result = ExecuteReader(out objReader, DatabaseType.Default, SelectCommand, errorMsg);

                // A failed query returns its result code directly, skipping the GuidNotUnique
                // conversion.
                if (result == UniLockDBResult.OK)
                {
                    while (objReader.Read())
                    {
                        // GetInt32 is widened to long here, and NULL leaves 0, which the next test
                        // drops.
                        long oid = 0;
                        if (!objReader.IsDBNull(0))
                            oid = objReader.GetInt32(0);

                        if (oid != 0)
                        {
                            foundObjects.Add(oid);
                        }
                    }
                }
                else
                {
                    return result;
                }

                // OK nu skal vi sammenholde vores fundne resultater
                if (foundObjects.Count == 0)
                {
                    //  Ingen resultater tilbage, det er ok for os
                    isOk = true;
                }
                else if (foundObjects.Count == 1)
                {
                    //  Et resultat, så vi tjekker at det er det nuværende objekt
                    isOk = foundObjects.First() == currentOID;
                }
            }
            catch (Exception ex)
            {
                // The Error result carries the exception, but isOk is false here, so the final
                // step replaces it with GuidNotUnique.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectUnique_guid  Exception  {0}", ex.Message);
            }
            finally
            {
                // The reader is closed on every exit, including the NotSupported and failed-query
                // returns.
                CloseReader(objReader);
            }


            // Zero matches give OK. One match gives OK only if it equals currentOID, and since
            // zero OIDs are never collected, currentOID 0 with one match fails. Two or more
            // matches leave isOk false and give GuidNotUnique.
            if (!isOk)
                result = UniLockDBResult.GuidNotUnique;

            return result;
        }

        /// <summary>
        /// Find antallet af existerende objekter af den givne type.
        /// </summary>
        /// <param name="objectType"></param>
        /// <param name="numberOfObjects"></param>
        /// <returns></returns>
        public UniLockDBResult NumberOfObjects(UniLockObjectType objectType, out int numberOfObjects)
        {
            // This method does no category check, so it can count any type that TableNameFromType
            // maps to a table.
            UniLockDBResult result = UniLockDBResult.Error;
            numberOfObjects = 0;

            // COUNT(OID) counts rows whose OID is not NULL in the type's table.
            string selectCommand = string.Format("SELECT Count(OID) from {0}", UTDatabase.TableNameFromType(objectType));

            object count = null;
            // An empty string is passed as the error context.
            result = ExecuteScalar(out count, DatabaseType.Default, selectCommand, string.Empty);
            if (result == UniLockDBResult.OK)
            {
                // The scalar is unboxed straight to int, so it relies on the COUNT result arriving
                // as an Int32.
                numberOfObjects = (int)count;
            }

            return result;
        }

        #endregion

        /// <summary>
        /// The overload receives the type's table name (with the second TableNameFromType argument
        /// true, unlike the false used in the joins below) and the type's base OID, which is also
        /// the lower bound of the type's OID range used below.
        /// </summary>
        public UniLockDBResult GetNextOid(out long oid, UniLockObjectType objectType)
        {
            return GetNextOid(out oid, UTDatabase.TableNameFromType(objectType, true), UniLockOID.GetBaseOID(objectType));
        }

        /// <summary>
        /// Find antallet af Lokaliteter med IP-forbindelse og den kontinuerlige PollingMetode
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public UniLockDBResult NumberOfContinousPolledIPLocalities(out int count)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            count = 0;

            // Counts Lokalitet rows whose LokalitetsForbindelse row has the Funktionspolling
            // polling method and the IP connection method. Both enum values are written into the
            // SQL as their integer values.
            string strSql = string.Format("SELECT Count({0}.OID) FROM {0} JOIN {1} ON {0}.LokalitetsForbindelse_OID={1}.OID WHERE {1}.PollingMetode={2} AND {1}.ForbindelsesMetode={3}",
                UTDatabase.TableNameFromType(UniLockObjectType.Lokalitet, false),
                UTDatabase.TableNameFromType(UniLockObjectType.LokalitetsForbindelse, false),
                (int)PollingMetode.Funktionspolling,
                (int)ConnectionMethod.IP
                );

            object countRes;
            result = ExecuteScalar(out countRes, DatabaseType.Default, strSql, "");
            if (result == UniLockDBResult.OK)
            {
                // The count is unboxed to int and stays 0 when ExecuteScalar does not return OK.
                count = (int)countRes;
            }

            return result;
        }

        #region Delete 

        /// <summary>
        /// Maps the object type to its table and hands the caller's where clause on unchanged.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string whereClause)
        {
            return DeleteBaseTypeObjects(databaseType, UTDatabase.TableNameFromType(objectType), whereClause);
        }

        /// <summary>
        /// Maps the object type to its table and deletes the rows whose identificationField equals
        /// identificationValue in the chosen database.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(DatabaseType databaseType, UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            return DeleteBaseTypeObjects(databaseType, UTDatabase.TableNameFromType(objectType), identificationField, identificationValue);
        }

        /// <summary>
        /// Same as the previous overload, but always against DatabaseType.Default.
        /// </summary>
        public UniLockDBResult DeleteBaseTypeObjects(UniLockObjectType objectType, string identificationField, object identificationValue)
        {
            return DeleteBaseTypeObjects(DatabaseType.Default, UTDatabase.TableNameFromType(objectType), identificationField, identificationValue);
        }

        public UniLockDBResult DeleteBaseTypeIdObject(long objectOid)
        {
            UniLockDBResult result;
            try
            {
                // The object type is derived from the OID itself, so the caller passes only the
                // OID, and the table follows from that type.
                UniLockObjectType objType = UniLockOID.GetTypeFromOID(objectOid);

                UnilockObjectTypeCategory category = GetTypeCategory(objType);
                // Only BaseType and IO categories may be deleted here, and any other category
                // returns NotSupported without running SQL.
                if ((category != UnilockObjectTypeCategory.BaseType) && (category != UnilockObjectTypeCategory.IO))
                {
                    return UniLockDBResult.NotSupported;
                }

                // The zero-OID check comes after the type lookup, so an OID of 0 is first resolved
                // to a type and rejected here only if its category passed.
                if (objectOid == 0)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("objectOid == 0"));
                    return UniLockDBResult.Error;
                }

                string strCommand = null;
                if ((category == UnilockObjectTypeCategory.BaseType) || (category == UnilockObjectTypeCategory.IO))
                {
                    // The statement is built in two format steps: the delete template filled with
                    // the table name, then the where template combining it with an OID equality
                    // condition.
                    strCommand = string.Format(SQL_DELETE_SCRIPT, UTDatabase.TableNameFromType(objType));
                    strCommand = string.Format(SQL_WHERE_CLAUSE, strCommand, SqlCompareCondition.Equals("OID", objectOid));
                }

                int deletedRecords;
                // The number of deleted rows is not checked, so this returns whatever
                // ExecuteNonQuery reports even when no row matched the OID.
                result = ExecuteNonQuery(out deletedRecords, DatabaseType.Default, strCommand, DebugInfo.GetMethodInfo("objectOid: {0}", objectOid));
            }
            catch (Exception ex)
            {
                // Any exception, including one from the OID-to-type lookup, becomes Error with the
                // exception attached and a trace.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.Message));
            }
            return result;
        }

        #endregion

        public UniLockDBResult LoadPersonDirectAccessRights(long personOID, out List<dbPersonDirectAccessRight> accessRights)
        {
            UniLockDBResult result;
            // The result is fixed at OK, and accessRights is whatever LoadDirectAccessRights sets.
            result = UniLockDBResult.OK;

            m_PersonManipulator.LoadDirectAccessRights(personOID, out accessRights);

            return result;
        }

        public UniLockDBResult GetPersonsWithDirectAccess(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess)
        {
            // Delegates entirely to the group manipulator and returns its result.
            return m_GroupManipulator.LoadPersonsWithDirectAccessToControlPoint(controlPointOid, out personsWithDirectAccess);
        }

        /// <summary>
        /// Returnere alle objekter med tidstabler relateret til et kontrolpunkt i form af personer, grupper, log og output opsætninger og alarmsetup.
        /// </summary>
        /// <param name="controlPointOid"></param>
        /// <param name="timetableRelatedObjects"></param>
        /// <returns></returns>
        public UniLockDBResult GetItemsWithTimetablesRelatedToControlpoint(long controlPointOid, DASType dasType, out Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> timetableRelatedObjects)
        {
            // result stays Error when there are no monitoring timetables, in which case an empty
            // dictionary is returned.
            UniLockDBResult result = UniLockDBResult.Error;
            // The dictionary is created before the try, so the caller gets a non-null dictionary
            // even when an exception occurs.
            timetableRelatedObjects = new Dictionary<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>>();
            try
            {
                dbOIDDictionary managementTimetables;
                // The return value of GetOIDDictionary is not checked. Elements maps each
                // timetable OID to the name later used in the keys.
                GetOIDDictionary(out managementTimetables, UniLockObjectType.OvervaagningsTidstabel);

                if (managementTimetables.Elements.Any())
                {
                    StringBuilder strSql = new StringBuilder();
                    List<dbTimetableRelatedObjects> relatedObjects = new List<dbTimetableRelatedObjects>();


                    // The base and last OID of the OvervaagningsTidstabel type bound the range
                    // that the control point's timetable OID must fall in.
                    long minOid = UniLockOID.GetBaseOID(UniLockObjectType.OvervaagningsTidstabel);
                    long maxOid = UniLockOID.GetLastOID(UniLockObjectType.OvervaagningsTidstabel);

                    // Hak automatisk overvågningstidstabel
                    strSql.AppendFormat("SELECT {0}.OID, {0}.Navn FROM {0} INNER JOIN {1} ON {0}.OID = {1}.OvervaagningsTidstabel_OID ",
                        UTDatabase.TableNameFromType(UniLockObjectType.OvervaagningsTidstabel, false),
                        UTDatabase.TableNameFromType(UniLockObjectType.Kontrolpunkt_Base, false));
                    // Selects the control point's own monitoring timetable, but only while
                    // OvervaagningAktiv is 'true' and its OID lies within the range above.
                    strSql.AppendFormat("WHERE {3}.OID = {0} AND {3}.OvervaagningAktiv = 'true' AND {3}.OvervaagningsTidstabel_OID >= {1} AND {3}.OvervaagningsTidstabel_OID <= {2}",
                        controlPointOid,
                        minOid,
                        maxOid,
                        UTDatabase.TableNameFromType(UniLockObjectType.Kontrolpunkt_Base, false));
                    // The rows are tagged FriendlyTableReference, and this GetItems result is
                    // later overwritten by the results of the loop queries.
                    result = GetItems(strSql.ToString(), UniLockObjectType.FriendlyTableReference, ref relatedObjects);

                    if (relatedObjects.Count > 0)
                    {
                        // The key comes from the first returned row's OID and Name, and the whole
                        // list is stored under it.
                        dbTimetableRelatedObjects obj = relatedObjects[0];
                        KeyValuePair<long, string> key = new KeyValuePair<long, string>(obj.OID, obj.Name);
                        timetableRelatedObjects[key] = relatedObjects;
                    }

                    // Each monitoring timetable gets a fresh list that gathers persons, groups,
                    // log, output, activity-level and alarm-setup items tied to this control
                    // point.
                    foreach (long mapOid in managementTimetables.Elements.Keys)
                    {
                        relatedObjects = new List<dbTimetableRelatedObjects>();
                        List<dbTimetableRelatedObjects> persons;
                        // Failed person or group loads are skipped without changing result.
                        if (m_PersonManipulator.LoadPersonsWithTimeTableRelatedToControlPoint(controlPointOid, mapOid, out persons).IsOk)
                        {
                            relatedObjects.AddRange(persons);
                        }

                        // Find de hakkede grupper.
                        List<dbTimetableRelatedObjects> groups;
                        if (m_GroupManipulator.LoadGroupsWithTimeTableRelatedToControlPoint(controlPointOid, mapOid, out groups).IsOk)
                        {
                            relatedObjects.AddRange(groups);
                        }

                        // Hak logtidstabel
                        strSql = new StringBuilder();
                        strSql.Append("SELECT T.OID, T.Navn ");
                        strSql.Append("FROM Tidstabeller AS T ");
                        strSql.Append(string.Format("INNER JOIN InputOpsaetninger AS I ON I.KPunkt_OID = {0} and I.LogTidstabel_OID = {1} ", controlPointOid, mapOid));
                        strSql.Append("WHERE T.OID = I.LogTidstabel_OID");
                        // The GetItems results for the log and output queries are not kept, so
                        // failures there do not affect the returned result.
                        GetItems(strSql.ToString(), UniLockObjectType.InputOpsætning, ref relatedObjects);

                        // Hak output tidstabel
                        strSql = new StringBuilder();
                        strSql.Append("SELECT T.OID, T.Navn ");
                        strSql.Append("FROM Tidstabeller AS T ");
                        strSql.Append(string.Format("INNER JOIN OutputOpsaetninger AS O ON O.KPunkt_OID = {0} and O.TidsstyringsTidstabel_OID = {1} ", controlPointOid, mapOid));
                        strSql.Append("WHERE T.OID = O.TidsstyringsTidstabel_OID");
                        GetItems(strSql.ToString(), UniLockObjectType.OutputOpsætning, ref relatedObjects);

                        // "Simple" query is pretty horrible generalized ...
                        strSql = new StringBuilder();
                        strSql.Append("SELECT DISTINCT Tidstabeller.OID, Tidstabeller.Navn ");
                        strSql.Append("FROM Tidstabeller ");
                        strSql.Append("INNER JOIN LogOpsaetninger_Tidstabeller ON Tidstabeller.OID = LogOpsaetninger_Tidstabeller.Tidstabel_OID ");
                        strSql.Append("INNER JOIN KPunkter ON KPunkter.LogOpsaetning_OID = LogOpsaetninger_tidstabeller.logOpsaetninger_OID ");
                        strSql.AppendFormat("WHERE KPunkter.OID = {0} AND Tidstabeller.OID = {1}", controlPointOid, mapOid);
                        // result is reassigned on every pass, so after the loop it reflects the
                        // last activity-level or alarm-setup query.
                        result = GetItems(strSql.ToString(), UniLockObjectType.Aktivitetsniveau, ref relatedObjects);

                        // DASType None skips the alarm query. Traditional joins AlarmSetup whose
                        // OID equals the control point OID, and New reaches AlarmSetup through
                        // KPunktAlarmSetup and DASGruppe.
                        if (dasType != DASType.None)
                        {
                            strSql = new StringBuilder();
                            if (dasType == DASType.Traditional)
                            {
                                strSql.Append("SELECT T.OID, T.Navn ");
                                strSql.Append("FROM Tidstabeller AS T ");
                                strSql.Append("INNER JOIN AlarmSetup AS A ON A.ArbejdstidTidstabel_OID = T.OID OR A.BagstopperTidstabel_OID = T.OID ");
                                strSql.Append(string.Format("WHERE A.OID  = {0} AND T.OID = {1}", controlPointOid, mapOid));
                            }
                            else if (dasType == DASType.New)
                            {
                                strSql.Append("SELECT T.OID, T.Navn ");
                                strSql.Append("FROM Tidstabeller AS T ");
                                strSql.Append(string.Format("INNER JOIN KPunktAlarmSetup as KPA on KPA.KPunkt_OID = {0} ", controlPointOid));
                                strSql.Append("INNER JOIN DASGruppe as DG on DG.OID = KPA.DASGruppe_OID ");
                                strSql.Append("INNER JOIN AlarmSetup AS A on A.OID = DG.Alarmsetup_OID AND (A.ArbejdstidTidstabel_OID = T.OID OR A.BagstopperTidstabel_OID = T.OID) ");
                                strSql.Append(string.Format("WHERE T.OID = {0} ", mapOid));
                            }
                            result = GetItems(strSql.ToString(), UniLockObjectType.Alarmsetup, ref relatedObjects);
                        }

                        // Only timetables with at least one related item become keys, named from
                        // the monitoring timetable dictionary.
                        if (relatedObjects.Any())
                        {
                            KeyValuePair<long, string> key = new KeyValuePair<long, string>(mapOid, managementTimetables.Elements[mapOid]);
                            timetableRelatedObjects[key] = relatedObjects;
                        }
                    }


                    //Nu tilføjer vi de Tidstabeller, som er "mappet op mod" de Tidstabeller, som vi har fundet i første omgang
                    if (timetableRelatedObjects.Any())
                    {
                        // The loop repeats until a whole pass adds no new key to
                        // timetableRelatedObjects.
                        bool changes = true; //We do an extra iteration every time we find new Tidstabel referenced by another

                        while (changes)
                        {
                            bool addedOrignal = false;
                            bool addedNew = false;

                            // The loop enumerates a copy because the body adds keys to
                            // timetableRelatedObjects, and changing a Dictionary while enumerating
                            // it throws InvalidOperationException.
                            foreach (KeyValuePair<KeyValuePair<long, string>, List<dbTimetableRelatedObjects>> kvp in new Dictionary<KeyValuePair<long, string>,List<dbTimetableRelatedObjects>>(timetableRelatedObjects))
                            {
                                //Dependent tidstabeller
                                strSql = new StringBuilder();
                                strSql.Append("SELECT DISTINCT tt.OID, tt.Navn ");
                                strSql.AppendFormat("FROM {0} as tt INNER JOIN {1} as tu ON ",
                                    UTDatabase.TableNameFromType(UniLockObjectType.OvervaagningsTidstabel, false),
                                    UTDatabase.TableNameFromType(UniLockObjectType.TidstabelEntry, false));
                                // Finds active entries whose Funktion is this key's timetable and
                                // whose owning timetable is one of the current keys.
                                strSql.AppendFormat("tt.OID = tu.Tidstabel_OID WHERE tu.Aktiv='True' AND tu.Funktion = {0} AND Tidstabel_OID IN (", kvp.Key.Key);
                                // The IN list is built from every current key and is never empty,
                                // because this block runs only when the dictionary has a key. For
                                // example, keys 5 and 7 give "IN (5, 7, " before the trim below.
                                foreach (var exitingRelatedObjectLists in timetableRelatedObjects)
                                {
                                    strSql.AppendFormat("{0}, ", exitingRelatedObjectLists.Key.Key);
                                }
                                //Remove ", " at the end
                                strSql.Remove(strSql.Length - 2, 2);
                                strSql.Append(")");
                                List<dbTimetableRelatedObjects> tmpReleatedDependentObjects = new List<dbTimetableRelatedObjects>();
                                GetItems(strSql.ToString(), UniLockObjectType.TidstabelEntry, ref tmpReleatedDependentObjects);
                                if (tmpReleatedDependentObjects.Count > 0)
                                {
                                    // The key name is taken from the monitoring timetable
                                    // dictionary. addedOrignal is set only when that OID and name
                                    // pair is not already a key.
                                    KeyValuePair<long, string> key = new KeyValuePair<long, string>(kvp.Key.Key, managementTimetables.Elements[kvp.Key.Key]);
                                    if (!timetableRelatedObjects.TryGetValue(key, out relatedObjects))
                                    {
                                        relatedObjects = new List<dbTimetableRelatedObjects>();
                                        addedOrignal = true;
                                    }
                                    AddRelatedObjects(ref relatedObjects, tmpReleatedDependentObjects);
                                    timetableRelatedObjects[key] = relatedObjects;
                                }


                                //Tidstabeller som overvåges af denne tidstabel
                                strSql = new StringBuilder();
                                strSql.Append("SELECT DISTINCT tt.OID, tt.Navn ");
                                strSql.AppendFormat("FROM {0} as tt INNER JOIN {1} as tu ON ",
                                    UTDatabase.TableNameFromType(UniLockObjectType.OvervaagningsTidstabel, false),
                                    UTDatabase.TableNameFromType(UniLockObjectType.TidstabelEntry, false));
                                // Finds the timetables named in the Funktion of active entries
                                // owned by this key's timetable, i.e. the ones it monitors.
                                strSql.AppendFormat("tt.OID = tu.Funktion WHERE tu.Aktiv='True' AND tu.Tidstabel_OID = {0}", kvp.Key.Key);
                                List<dbTimetableRelatedObjects> tmpMappedObjects = new List<dbTimetableRelatedObjects>();
                                GetItems(strSql.ToString(), UniLockObjectType.TidstabelEntry, ref tmpMappedObjects);

                                foreach (dbTimetableRelatedObjects mappedObject in tmpMappedObjects)
                                {
                                    // Each monitored timetable becomes a key if absent, receiving
                                    // a TidstabelEntry item that names the current timetable. For
                                    // example, if timetable A has an entry with Funktion B, pass
                                    // one adds key B holding A, and pass two queries B as well.
                                    KeyValuePair<long, string> key = new KeyValuePair<long, string>(mappedObject.OID, mappedObject.Name);
                                    if (!timetableRelatedObjects.TryGetValue(key, out relatedObjects))
                                    {
                                        addedNew = true;
                                        relatedObjects = new List<dbTimetableRelatedObjects>();
                                    }

                                    dbTimetableRelatedObjects tmpList = new dbTimetableRelatedObjects();
                                    tmpList.ObjectType = UniLockObjectType.TidstabelEntry;
                                    tmpList.OID = kvp.Key.Key;
                                    tmpList.Name = kvp.Key.Value;
                                    AddRelatedObject(ref relatedObjects, tmpList);

                                    timetableRelatedObjects[key] = relatedObjects;
                                }

                            }

                            // Keys are only added when absent, so the loop ends once a full pass
                            // over all keys finds no new pair.
                            changes = addedOrignal || addedNew;
                        }
                    }

                    //Sorten så den bliver pæn i forhold til visning i UI.
                    timetableRelatedObjects = timetableRelatedObjects.OrderBy(n => n.Key.Value).ToDictionary(n => n.Key, n => n.Value);

                }
            }
            catch (Exception)
            {
                // Any exception gives Error without tracing or attaching it, and the dictionary
                // keeps whatever was gathered before the failure, unsorted.
                result = UniLockDBResult.Error;
            }

            // On success this is the result of the last GetItems call assigned above.
            return result;
        }
    }
}
