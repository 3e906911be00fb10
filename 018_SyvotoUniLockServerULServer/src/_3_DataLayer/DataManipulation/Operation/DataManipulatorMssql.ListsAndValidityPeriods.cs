/*
 * Reads and writes list memberships, priority lists, validity periods and a poller status record
 * in the Sys database. It builds SQL text from table names and generated value lists and hands it
 * to execute helpers shared by the partial class. The list element and validity period saves check
 * their input, ask SpecializedObjectExist whether the row is already there, and insert only when
 * it is not. Most list operations loop over items and stop at the first result other than OK.
 * Loads run a SELECT, turn rows into dbBaseType objects and cast or type-check them. Validity
 * period changes are loaded after expired periods are trimmed to the latest-ending one per table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.DataType;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.LogClassLib;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Dbms.Mssql;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// Internal Data Manipulator class for MSSQL for different DAO interface methods
    /// </summary>
    public partial class DataManipulatorMssql
    {
        /// <summary>
        /// Writes the poller status as a delete followed by an insert. A null argument returns
        /// Error before any database work. The insert runs only if the DeleteBaseTypeObjects call
        /// for the PollerStatus type, given an empty string and zero, returns OK; otherwise that
        /// delete result is returned unchanged.
        /// </summary>
        public UniLockDBResult SavePollerStatus(dbPollerStatus pollerStatus)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            string debugText = DebugInfo.GetMethodInfo();
            if (pollerStatus == null)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"{ULServerStringResources.DataLayerManagerType_Trace5}  MachineInfo"));
                return result;
            }
           
           result = DeleteBaseTypeObjects(DatabaseType.Sys, UniLockObjectType.PollerStatus, "", 0);

            if (result == UniLockDBResult.OK)
            {
                // ValuelistFromType in Insert form supplies the column and value text that follows
                // the table name; rowsAffected is not examined, so the result comes only from
                // ExecuteNonQuery.
                string commandText = $"INSERT INTO {UTDatabase.TableNameFromType(UniLockObjectType.PollerStatus, false)} {ValuelistFromType(UniLockObjectType.PollerStatus, pollerStatus, UpdateOrInsert.Insert)}";
                result = ExecuteNonQuery(out int rowsAffected, DatabaseType.Sys, commandText, debugText);
            }

            return result;
        }

        /// <summary>
        /// Save ListElement object
        /// </summary>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public UniLockDBResult SaveListElement(dbListe listElement)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ListElement;
            // debugText uses null-conditional access because it is built before the null check
            // below; for a null element both ids appear empty in it.
            string debugText = $"(SaveListElement - ListID/ElemID: {listElement?.ListOid}/{listElement?.ElementOid}";
            string commandText;
            int rowsAffected = 0;

            if (listElement == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveListElement  {0}  ListElement", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }
            // A ListOid of zero is rejected with Error before any query runs; ElementOid is not
            // validated here.
            if (listElement.ListOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveListElement  {0}  ListElement: {1}", ULServerStringResources.DataLayerManagerType_Trace9, listElement);
                return result;
            }

            // Existence is checked first, so a duplicate is reported as NotUnique with a warning
            // instead of being inserted; if the check itself fails, its result is returned and
            // nothing is written.
            result = SpecializedObjectExist(listElement, objectType, out bool objectExist);

            if (result == UniLockDBResult.OK)
            {
                if (!objectExist)
                {
                    commandText = $"INSERT INTO {UTDatabase.TableNameFromType(objectType, false)} {ValuelistFromType(objectType, listElement, UpdateOrInsert.Insert)}";
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);
                }
                else
                {
                    SyvotoTrace.Tracer.TraceWarning("DataLayerManager::SaveListElement   ListElement {0} already exists. Not saved ", listElement);
                    result = UniLockDBResult.NotUnique;
                }
            }

            return result;
        }

        /// <summary>
        /// Save List defined by list of ListElements
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public UniLockDBResult SaveList(List<dbListe> list)
        {
            string debugText = $"(SaveList)";

            if (list == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveList  {0}  List", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }


            // Starting at OK makes an empty list succeed with no database calls. Otherwise the
            // first element whose save is not OK ends the loop, a NotUnique duplicate included,
            // and elements saved before it are not removed here.
            UniLockDBResult result = UniLockDBResult.OK;

            foreach (dbListe listElement in list)
            {
                result = SaveListElement(listElement);
                if (result != UniLockDBResult.OK)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Load List from ListID
        /// </summary>
        /// <param name="listElements"></param>
        /// <param name="listID"></param>
        /// <param name="indexElementOID"></param>
        /// <returns></returns>
        public UniLockDBResult LoadListFromListID(out List<dbListe> listElements, long listID, bool indexElementOID)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ListElement;
            // listElements is assigned before validation, so callers receive a non-null list on
            // every return path, even with Error.
            listElements = new List<dbListe>();

            if (listID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadListFromListID  {0}  ListID: {1}", ULServerStringResources.DataLayerManagerType_Trace9, listID);
                return result;
            }

            string debugText;
            string commandText;
            // With indexElementOID the same listID value is matched against Element_OID instead of
            // ListeID, returning the rows of every list that contains that element rather than the
            // elements of one list.
            if (indexElementOID)
            {
                debugText = $"(LoadListFromListID) - Element_OID: {listID}";
                commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Element_OID={listID}";
            }
            else
            {
                debugText = $"(LoadListFromListID) - ListID: {listID}";
                commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE ListeID={listID}";
            }

            result = ExecuteReaderAndCreateObjects(out List<dbBaseType> rawList, DatabaseType.Sys, objectType, commandText, debugText);

            if (result == UniLockDBResult.OK)
            {
                foreach (dbBaseType item in rawList)
                {
                    // A row that did not become a dbListe turns the result into Error and ends the
                    // loop, but the elements already added stay in listElements.
                    if (item is dbListe liste)
                    {
                        listElements.Add(liste);
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadListFromListID  {0}  {1}", ULServerStringResources.DataLayerManagerType_Trace9, item);
                        result = UniLockDBResult.Error;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Overload that looks up by ListeID, passing false for indexElementOID.
        /// </summary>
        public UniLockDBResult LoadListFromListID(out List<dbListe> listElements, long listID)
        {
            return LoadListFromListID(out listElements, listID, false);
        }

        /// <summary>
        /// Delete ListElement object from database
        /// </summary>
        /// <param name="listElement"></param>
        /// <returns></returns>
        public UniLockDBResult DeleteListElement(dbListe listElement)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ListElement;
            // Unlike SaveListElement there is no null or zero check; the element's ids are read
            // directly for debugText and the WHERE clause.
            string debugText = $"(DeleteListElement - ListeID/ElemID: {listElement.ListOid}/{listElement.ElementOid}";
            string commandText;
            int rowsAffected = 0;

            // Both ListeID and Element_OID must match, so only that one membership row is removed
            // and the other elements of the list stay.
            commandText = $"DELETE FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE ListeID={listElement.ListOid} AND Element_OID={listElement.ElementOid}";
            result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);

            return result;
        }

        /// <summary>
        /// Save a priority list. For each "owner" a unique priority list is expected
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public UniLockDBResult SavePrioritetsListe(List<dbPrioritet> list)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.Priority;
            string debugText = string.Empty;
            string commandText;

            int rowsAffected = 0;
            object count = null;

            if (list == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePrioritetsListe  {0}  List", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // result is reset to OK so an empty list returns OK without touching the database.
            result = UniLockDBResult.OK;

            string tableName = UTDatabase.TableNameFromType(objectType, false);

            foreach (dbPrioritet item in list)
            {
                // Rows are keyed by the pair ListeID and Prioritet. If a row exists for that slot,
                // only its Element_OID is updated; otherwise the whole item is inserted. For
                // example, an item with ListeID 5 and Prioritet 2 replaces whichever element held
                // slot 2 of list 5.
                commandText = $"SELECT COUNT(*) FROM {tableName} WHERE ListeID={item.ListeID} AND Prioritet={item.Prioritet} ";
                result = ExecuteScalar(out count, DatabaseType.Sys, commandText, debugText);

                // The loop stops at the first failed step and returns that result, and an empty
                // list returns OK.
                if (result == UniLockDBResult.OK)
                {
                    // COUNT(*) yields a SQL Server int, which arrives boxed as Int32, so the
                    // unboxing cast to int matches its type.
                    if ((int)count > 0)
                        commandText = $"UPDATE {tableName} SET Element_OID={item.ElementOid} WHERE ListeID={item.ListeID} AND Prioritet={item.Prioritet}";
                    else
                        commandText = $"INSERT INTO {tableName} {ValuelistFromType(objectType, item, UpdateOrInsert.Insert)}";

                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);
                }

                if (result != UniLockDBResult.OK)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Most complex, used to save the access on card position
        /// A full new list will be added to the next available prioritet
        /// </summary>
        /// <param name="personList"></param>
        /// <returns></returns>
        public UniLockDBResult SavePersonGroupAccessList(List<dbPrioritet> personList)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.Priority;
            string debugText = "SavePersonGroupAcccessList";
            string commandText;

            int rowsAffected = 0;

            if (personList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePersonGroupAccessList  {0}  PersonList", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            bool exec = true;
            result = UniLockDBResult.OK;

            string tableName = UTDatabase.TableNameFromType(objectType, false);

            // Maps each ListeID to its current highest Prioritet. Because the query groups by
            // ListeID it returns one row per list, so Add below does not meet a duplicate key from
            // this read.
            Dictionary<long, long> highestPriorityDict = new Dictionary<long, long>();

            commandText = $"SELECT ListeID, Max(Prioritet) AS Prioritet FROM {tableName} GROUP BY ListeID";

            DbDataReader reader = null;
            try
            {
                exec = ExecuteReader(out reader, DatabaseType.Sys, commandText, debugText) == UniLockDBResult.OK;

                if (exec)
                {
                    while (reader.Read())
                    {
                        // Both columns are read as Int32 and widened to long for the dictionary.
                        long listeID = reader.GetInt32(0);
                        long prioritet = reader.GetInt32(1);

                        highestPriorityDict.Add(listeID, prioritet);
                    }
                }
            }
            catch (Exception exc)
            {
                // A read failure is recorded on the result and marks the call as failed, so no
                // inserts are sent.
                exec = false;
                result.Exception = exc;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePersonGroupAccessList  Exception  {0} ", exc.Message);
            }
            finally
            {                
                // CloseReader runs in finally, so it is reached on both the success and the
                // exception paths; reader may still be null here if ExecuteReader did not produce
                // one.
                CloseReader(reader);
            }

            StringBuilder builder = new StringBuilder();
            foreach (dbPrioritet item in personList)
            {
                // Each item gets the stored maximum for its ListeID plus one, or 0 when the list
                // has no rows yet: a stored maximum of 3 for ListeID 12 gives 4. The dictionary is
                // not advanced inside the loop, so several items with the same ListeID all get the
                // same value. Prioritet is written to the caller's objects even when the insert is
                // later skipped.
                int prio = 0;
                if (highestPriorityDict.TryGetValue(item.ListeID, out long val))
                    prio = (int)val + 1;

                item.Prioritet = prio;
                // All INSERT statements are appended into one command text, with nothing added
                // between them, and sent together by the single ExecuteNonQuery call below.
                builder.AppendFormat("INSERT INTO {0} {1}", tableName, ValuelistFromType(objectType, item, UpdateOrInsert.Insert));
            }

            // The batch is sent only if reading the maxima succeeded and at least one item
            // produced text; an empty personList leaves exec true and returns OK.
            if (exec && builder.Length > 0)
            {
                commandText = builder.ToString();
                exec &= ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText) == UniLockDBResult.OK;
            }

            // Any failure, whether in reading the maxima or in the insert batch, is reported as
            // EmptyResultSet; success returns OK.
            return exec ? UniLockDBResult.OK : UniLockDBResult.EmptyResultSet;
        }

        /// <summary>
        /// Get list of Prioritets from DB
        /// </summary>
        /// <param name="listElements"></param>
        /// <param name="listID"></param>
        /// <returns></returns>
        public UniLockDBResult LoadPriorityList(out List<dbPrioritet> listElements, long listID, bool elementID, bool includeDeletedPersons = false)
        {
            UniLockObjectType objectType = UniLockObjectType.Priority;
            listElements = new List<dbPrioritet>();
            string commandText;
            List<dbBaseType> rawList;

            string debugText;

            // A listID of 0 loads the whole table, ordered by Element_OID or by ListeID and then
            // by Prioritet, depending on elementID. includeDeletedPersons has no effect on this
            // branch or on the ListeID branch.
            if (listID == 0)
            {
                if (elementID)
                    commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} ORDER BY Element_OID, Prioritet";
                else
                    commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} ORDER BY ListeID, Prioritet";
                debugText = "LoadPriorityList - ListID: 0";
            }
            else if (elementID)
            {
                // includeDeletedPersons skips the join and returns every row for the element, with
                // no ORDER BY.
                if (includeDeletedPersons)
                {
                    commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Element_OID={listID}";
                    debugText = $"LoadPriorityList (includeDeletedPersons) - Element_OID: {listID}";
                }
                else
                {
                    // Without includeDeletedPersons, rows are joined to the Person table on
                    // Person.OID = ListeID, so only rows whose ListeID matches an existing person
                    // row come back, sorted by that person's Navn.
                    commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} INNER JOIN {UTDatabase.TableNameFromType(UniLockObjectType.Person, false)} ON {UTDatabase.TableNameFromType(UniLockObjectType.Person, false)}.OID={UTDatabase.TableNameFromType(objectType, false)}.ListeID WHERE Element_OID={listID} ORDER BY {UTDatabase.TableNameFromType(UniLockObjectType.Person, false)}.Navn";
                    debugText = $"LoadPriorityList - Element_OID: {listID}";
                }
            }
            else
            {
                commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE ListeID={listID}";
                debugText = $"LoadPriorityList - ListID: {listID}";
            }

            UniLockDBResult result = ExecuteReaderAndCreateObjects(out rawList, DatabaseType.Sys, objectType, commandText, debugText);

            if (result == UniLockDBResult.OK)
            {
                // Cast throws InvalidCastException if any object is not a dbPrioritet, instead of
                // returning Error as LoadListFromListID does; on a result other than OK,
                // listElements stays empty.
                listElements = rawList.Cast<dbPrioritet>().ToList();
            }

            return result;
        }

        /// <summary>
        /// Overload loading by ListeID only, with elementID and includeDeletedPersons both false.
        /// </summary>
        public UniLockDBResult LoadPriorityList(out List<dbPrioritet> listElements, long listID)
        {
            return LoadPriorityList(out listElements, listID, false, false);
        }

        /// <summary>
        /// Delete priority list
        /// </summary>
        /// <param name="priorityList"></param>
        /// <returns></returns>
        public UniLockDBResult DeletePrioritetsListe(List<dbPrioritet> priorityList)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.Priority;
            string debugText = "DeletePrioritetsListe";
            string commandText;

            int rowsAffected = 0;

            if (priorityList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeletePrioritetsListe  {0}  PriorityList", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // Starting at OK lets an empty list succeed; the loop stops at the first delete that
            // does not return OK.
            result = UniLockDBResult.OK;

            string tableName = UTDatabase.TableNameFromType(objectType, false);

            foreach (dbPrioritet item in priorityList)
            {
                // Deletion matches ListeID and Element_OID but not Prioritet, so every priority
                // row for that pair is removed, not only the slot the item holds.
                commandText = $"DELETE FROM {tableName} WHERE ListeID={item.ListeID} AND Element_OID={item.ElementOid} ";
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);

                if (result != UniLockDBResult.OK)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Save ValidityPeriod
        /// </summary>
        /// <param name="gyldighedsPeriode"></param>
        /// <returns></returns>
        public UniLockDBResult SaveGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ValidityPeriod;
            // Null-conditional access again, because debugText is built before the null check.
            string debugText = $"(SaveGyldighedsPeriode - Tabel_OID/FraDatoTid/TilDatoTid: {gyldighedsPeriode?.TableOid}/{gyldighedsPeriode?.FromDateTime}/{gyldighedsPeriode?.ToDateTime}";
            string commandText;
            int rowsAffected = 0;

            if (gyldighedsPeriode == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriode  {0}  GyldighedsPeriode", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // A TableOid of zero is rejected with Error; the from and to times are not validated.
            if (gyldighedsPeriode.TableOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriode  {0}  Tabel_OID: {1}", ULServerStringResources.DataLayerManagerType_Trace9, gyldighedsPeriode.TableOid);
                return result;
            }

            // As in SaveListElement, an existing period gives NotUnique with a warning, and a
            // failed existence check is returned as is without inserting.
            result = SpecializedObjectExist(gyldighedsPeriode, objectType, out bool objectExist);

            if (result == UniLockDBResult.OK)
            {
                if (!objectExist)
                {
                    commandText = $"INSERT INTO {UTDatabase.TableNameFromType(objectType, false)} {ValuelistFromType(objectType, gyldighedsPeriode, UpdateOrInsert.Insert)}";

                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);
                }
                else
                {
                    result = UniLockDBResult.NotUnique;
                    SyvotoTrace.Tracer.TraceWarning("DataLayerManager::SaveGyldighedsPeriode - ValidityPeriod {0} already exists. Not saved", gyldighedsPeriode);
                }
            }

            return result;
        }

        /// <summary>
        /// Save list of ValidityPeriods
        /// </summary>
        /// <param name="gyldighedsPeriodeList"></param>
        /// <returns></returns>
        public UniLockDBResult SaveGyldighedsPeriodeList(List<dbGyldighedsPeriode> gyldighedsPeriodeList)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            string debugText = string.Empty;

            if (gyldighedsPeriodeList == null)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveGyldighedsPeriodeList  {0}  GyldighedsPeriodeList", ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            // An empty list returns OK. Otherwise the first period not saved as OK ends the loop,
            // so a NotUnique duplicate also skips the remaining items.
            result = UniLockDBResult.OK;

            foreach (dbGyldighedsPeriode item in gyldighedsPeriodeList)
            {
                result = SaveGyldighedsPeriode(item);
                if (result != UniLockDBResult.OK)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Load all ValidityPeriods
        /// </summary>
        /// <param name="gyldighedsPerioder"></param>
        /// <param name="tableID"></param>
        /// <returns></returns>
        public UniLockDBResult LoadAllGyldighedsPerioder(out List<dbGyldighedsPeriode> gyldighedsPerioder, long tableID)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ValidityPeriod;
            string debugText = $"(LoadAllGyldighedsPerioder) - Tabel_OID: {tableID}";
            gyldighedsPerioder = new List<dbGyldighedsPeriode>();
            string commandText;
            List<dbBaseType> accessTimesList = null;

            // A tableID of 0 loads every period in the table; any other value limits the result to
            // periods of that Tabel_OID.
            if (tableID == 0)
            {
                commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)}";
            }
            else
            {
                commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Tabel_OID={tableID}";
            }

            result = ExecuteReaderAndCreateObjects(out accessTimesList, DatabaseType.Sys, objectType, commandText, debugText);

            if (result == UniLockDBResult.OK)
            {
                // Cast passes null entries through, so the Where filter is what keeps nulls out of
                // the output; on failure the list stays empty.
                gyldighedsPerioder.AddRange(accessTimesList.Cast<dbGyldighedsPeriode>().Where(gp => gp != null));
            }

            return result;
        }

        /// <summary>
        /// Delete a ValidityPeriod
        /// </summary>
        /// <param name="gyldighedsPeriode"></param>
        /// <returns></returns>
        public UniLockDBResult DeleteGyldighedsPeriode(dbGyldighedsPeriode gyldighedsPeriode)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objectType = UniLockObjectType.ValidityPeriod;
            string debugText = $"(DeleteGyldighedsPeriode - Tabel_OID: {gyldighedsPeriode.TableOid}";
            string commandText;
            int rowsAffected = 0;

            // Rows are matched on Tabel_OID plus both bounds, formatted by
            // NormalizeDateTimeToSqlString, so a period is removed only if its stored times equal
            // this object's normalized values.
            commandText = $"DELETE FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE Tabel_OID={gyldighedsPeriode.TableOid} AND FraDatoTid={gyldighedsPeriode.FromDateTime.NormalizeDateTimeToSqlString()} AND TilDatoTid={gyldighedsPeriode.ToDateTime.NormalizeDateTimeToSqlString()}";
            result = ExecuteNonQuery(out rowsAffected, DatabaseType.Sys, commandText, debugText);

            return result;
        }

        /// <summary>
        /// Load list of ValidityPeriodChanges
        /// </summary>
        /// <param name="gyldighedsPeriodeChanges"></param>
        /// <param name="lastChangeDone"></param>
        /// <returns></returns>
        public UniLockDBResult LoadAllGyldighedsPeriodeChanges(out List<GyldighedsPeriodeChange> gyldighedsPeriodeChanges, DateTime lastChangeDone)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            var objectType = UniLockObjectType.ValidityPeriod;
            string debugText = $"(LoadAllGyldighedsPeriodeChanges) - Last Change Done: {lastChangeDone}";
            gyldighedsPeriodeChanges = new List<GyldighedsPeriodeChange>();
            string commandText;
            List<dbBaseType> accessTimesList = null;

            // Only periods ending strictly after lastChangeDone are read, so periods that ended at
            // or before the last processed change are not reloaded.
            commandText = $"SELECT * FROM {UTDatabase.TableNameFromType(objectType, false)} WHERE TilDatoTid>{lastChangeDone.NormalizeDateTimeToSqlString()}";

            result = ExecuteReaderAndCreateObjects(out accessTimesList, DatabaseType.Sys, objectType, commandText, debugText);

            if (result == UniLockDBResult.OK)
            {
                // Expired periods are first reduced to the latest-ending one per table, so each
                // table contributes at most one period that has already ended, besides any that
                // have not.
                RemoveExpiredValidityPeriods(accessTimesList);

                foreach (dbBaseType item in accessTimesList)
                {
                    ((dbGyldighedsPeriode)item).Convert(out GyldighedsPeriodeChange gpInternal, out GyldighedsPeriodeChange gpExternal);
                    // Convert splits each period into an internal and an external change. The
                    // external change is always returned; the internal one is returned only when
                    // the external ChangeDate is now or later, and it is then added just before
                    // the external one.
                    if (gpExternal.ChangeDate >= DateTime.Now)
                    {
                        gyldighedsPeriodeChanges.Add(gpInternal);
                    }
                    gyldighedsPeriodeChanges.Add(gpExternal);
                }
            }

            return result;
        }

        /// <summary>
        /// Edits fullList in place. Among periods whose ToDateTime is already past, only one per
        /// TableOid remains, the one ending latest; periods not yet ended are left alone. For
        /// example, three expired periods of table 7 ending one, five and ten days ago leave only
        /// the one ending one day ago.
        /// </summary>
        private static void RemoveExpiredValidityPeriods(List<dbBaseType> fullList)
        {
            // Holds, per TableOid, the expired period currently kept in fullList.
            var lastOccuranceList = new Dictionary<long, dbGyldighedsPeriode>();

            for(int index=0; index < fullList.Count; index++)
            {
                var gp = (dbGyldighedsPeriode)fullList[index];

                if (gp.ToDateTime < DateTime.Now)
                {
                    if (!lastOccuranceList.ContainsKey(gp.TableOid))
                    {
                        lastOccuranceList.Add(gp.TableOid, gp);
                    }
                    else
                    {
                        // The earlier-ending of the two is removed from fullList. On equal
                        // ToDateTime the else branch runs, so the one met later in the list is
                        // kept.
                        if (gp.ToDateTime < lastOccuranceList[gp.TableOid].ToDateTime)
                        {
                            fullList.Remove(gp);
                        }
                        else
                        {
                            fullList.Remove(lastOccuranceList[gp.TableOid]);
                            lastOccuranceList.Remove(gp.TableOid);
                            lastOccuranceList.Add(gp.TableOid, gp);
                        }
                        // Either removal shifts the following items down by one. Removing gp puts
                        // the next item at index. Removing the kept entry, which lies before gp,
                        // moves gp to index minus one and the item after it to index. Decrementing
                        // here makes the loop's increment land on the next unvisited item in both
                        // cases.
                        index--;
                    }
                }
            }
        }
    }
}
