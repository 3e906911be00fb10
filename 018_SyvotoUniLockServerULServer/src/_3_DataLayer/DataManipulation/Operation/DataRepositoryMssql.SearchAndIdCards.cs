/*
 * Builds and runs SQL against the UniLockPrimary database for three jobs: searches that return a
 * map from OID to name, storing and loading the elements of an ID card design, and loading video
 * cameras with their control point links. The simple search and the ID card and camera methods
 * build SQL text with string concatenation or string.Format. The advanced search composes its
 * query with the SqlQuery builder. The queries run through ExecuteReader, ExecuteNonQuery and
 * ExecuteReaderAndCreateObjects, which this class inherits or defines elsewhere. Each method
 * reports its outcome as a UniLockDBResult, turns exceptions raised inside its try block into
 * Error with the exception attached, and traces the message.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation {
    using SharedLibrary.Sql;
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;

    using UniLockDB = Syvoto.UniLock.Common.CommonClassLib.UTDatabase;

    /// <summary>
    /// The data layer manager operations.
    /// </summary>
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase {

        /// <summary>
        /// Search UniLock persisted objects.
        /// </summary>
        /// <param name="objectType">The type of UniLock object.</param>
        /// <param name="searchParam">The search params.</param>
        /// <param name="searchResult">
        /// The search result.
        /// </param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult SearchPersistedULObject(UniLockObjectType objectType,
            string searchParam, out dbOIDDictionary searchResult) {

            // searchResult is created first so callers get an empty map, not null, when the query
            // fails or finds nothing.
            searchResult = new dbOIDDictionary();
            UniLockDBResult result = UniLockDBResult.OK;
            System.Text.StringBuilder sqlCmd = new System.Text.StringBuilder();
            System.Data.Common.DbDataReader reader = null;
            // tableName is resolved once and used by every case; the Person case also joins two
            // more tables.
            string tableName = UniLockDB.TableNameFromType(objectType, false);
            string message =
                string.Format("DataLayerManagerType:SearchPersistedULObject({0},{1}...",
                    objectType,
                    searchParam);
            // Doubling each single quote keeps the search text inside the quoted LIKE literals
            // built below, so O'Neil becomes O''Neil. A null searchParam throws here, before the
            // try, so that exception reaches the caller.
            searchParam = searchParam.Replace("'", "''");
            try {
                 switch (objectType) {
                    case UniLockObjectType.Person: {
                        // iNoegleKode is read as hexadecimal, so "12" gives 18 and "1A" gives 26,
                        // while text such as "Ann" fails to parse and leaves it 0. An input too
                        // large for long throws OverflowException, which the inner handler does
                        // not catch, so it ends in the outer catch as Error.
                        long iNoegleKode = 0;
                        try {
                            iNoegleKode = long.Parse(searchParam, System.Globalization.NumberStyles.HexNumber);
                        }
                        catch (FormatException) {
                        }
                        string noegleTable = UniLockDB.TableNameFromType(UniLockObjectType.Noegle, false);
                        string personTable = UniLockDB.TableNameFromType(UniLockObjectType.PersonField, false);

                        // DISTINCT is needed because both LEFT JOINs can yield several rows per
                        // person, one per key or field row; only OID and Navn are selected, so
                        // those rows collapse to one per person.
                        sqlCmd.Append("SELECT DISTINCT " + tableName + ".OID, " + tableName + ".Navn ");
                        sqlCmd.Append("FROM " + tableName + " ");
                        // LEFT JOIN keeps persons that have no rows in the key table, so a match
                        // on name or note still returns them.
                        sqlCmd.Append(
                            "LEFT JOIN " + noegleTable + " ");
                        sqlCmd.Append("ON " + tableName + ".OID=" + noegleTable + ".NoegleEjer_OID ");

                        sqlCmd.Append("LEFT JOIN " + personTable + " ");
                        sqlCmd.Append("ON " + tableName + ".OID=" + personTable + ".Person_OID ");

                        // The five LIKE tests are ORed, so a person matches when the text appears
                        // in the name, the note, any key's NoegleData or NoegleText, or any field
                        // value.
                        sqlCmd.Append(
                            "WHERE " + tableName +
                            ".Navn LIKE '%" + searchParam +
                            "%' OR " + tableName +
                            ".Note LIKE '%" + searchParam +
                            "%' OR " + noegleTable +
                            ".NoegleData LIKE '%" + searchParam +
                            "%' OR " + noegleTable +
                            ".NoegleText LIKE '%" + searchParam +
                            "%' OR " + personTable +
                            ".FieldValue LIKE '%" + searchParam + "%' ");

                        // The exact key code test is added only when parsing gave a non-zero
                        // value, so a search for "0" or for plain text never adds it.
                        if (iNoegleKode != 0) {
                            sqlCmd.Append(string.Format("OR {0}.NoegleKode = {1} ",
                                UniLockDB.TableNameFromType(UniLockObjectType.Noegle, false),
                                iNoegleKode));
                        }
                    }
                        break;
                    // These four types share one query form that matches on Navn or Note in their
                    // own table only.
                    case UniLockObjectType.PersonGroup:
                    case UniLockObjectType.LagFastWG:
                    case UniLockObjectType.LagWG:
                    case UniLockObjectType.UL_door: {
                        sqlCmd.Append("SELECT DISTINCT " + tableName + ".OID, " + tableName + ".Navn ");
                        sqlCmd.Append("FROM " + tableName + " ");
                        sqlCmd.Append(
                            "WHERE " + tableName +
                            ".Navn LIKE '%" + searchParam +
                            "%' OR " + tableName + ".Note LIKE '%" + searchParam + "%'");
                    }
                        break;
                    // For UL_Client, ServerAddress is searched as well as Navn and Note.
                    case UniLockObjectType.UL_Client: {
                        sqlCmd.Append("SELECT DISTINCT " + tableName + ".OID, " + tableName + ".Navn ");
                        sqlCmd.Append("FROM " + tableName + " ");
                        sqlCmd.Append(
                            "WHERE " + tableName +
                            ".Navn LIKE '%" + searchParam +
                            "%' OR " + tableName +
                            ".Note LIKE '%" + searchParam +
                            "%' OR " + tableName + ".ServerAddress LIKE '%" + searchParam + "%'");
                    }
                        break;
                    // Company matches on Navn only.
                    case UniLockObjectType.Company: {
                        sqlCmd.Append("SELECT DISTINCT " + tableName + ".OID, " + tableName + ".Navn ");
                        sqlCmd.Append("FROM " + tableName + " ");
                        sqlCmd.Append(
                            "WHERE " + tableName +
                            ".Navn LIKE '%" + searchParam + "%'");
                    }
                        break;
                    case UniLockObjectType.ControlPoint: {
                        // The same hexadecimal rule as the person key code applies, but the value
                        // is parsed as uint, so "FF" gives 255. Unlike the person case, the
                        // IDNummer test is always appended, so text that fails to parse adds
                        // IDNummer=0 to the ORed conditions.
                        uint hexValue = 0;
                        try {
                            hexValue = uint.Parse(searchParam, System.Globalization.NumberStyles.HexNumber);
                        }
                        catch (FormatException) {
                        }

                        sqlCmd.Append("SELECT DISTINCT " + tableName + ".OID, " + tableName + ".Navn ");
                        sqlCmd.Append("FROM " + tableName + " ");
                        sqlCmd.Append(
                            string.Format(
                                "WHERE {0}.Navn LIKE '%{1}%' OR {2}.Note LIKE '%{3}%' OR {4}.IDNummer={5}",
                                tableName,
                                searchParam,
                                tableName,
                                searchParam,
                                tableName,
                                hexValue));
                    }
                        break;
                }

                // ExecuteReader hands back the open reader through its out parameter. Columns are
                // read by position, 0 for OID and 1 for Navn, matching the select lists above.
                if (this.ExecuteReader(out reader, DatabaseType.UniLockPrimary, sqlCmd.ToString(), message) ==
                    UniLockDBResult.OK) {
                    while (reader.Read()) {
                        // GetInt32 expects OID to be an int column; a NULL Navn makes GetString
                        // throw, which ends in the catch below as Error.
                        int iOid = reader.GetInt32(0);
                        string strName = reader.GetString(1);
                        // Results are keyed by OID, with the name as value.
                        searchResult.Elements[iOid] = strName;
                    }
                }
                else {
                    // A non-OK result from ExecuteReader is reported as Error with no exception
                    // attached.
                    result = UniLockDBResult.Error;
                }
            }
            catch (Exception x) {
                // Any exception becomes Error with the exception attached, and only its message is
                // traced.
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SearchPersistedULObject  Exception  {0}", x.Message);
            }
            finally {
                // reader starts as null, so CloseReader also runs on paths where no reader was
                // ever opened.
                this.CloseReader(reader);
            }

            return result;
        }

        /// <summary>
        ///  Search UniLock persisted objects based on multiple search criterias.
        /// </summary>
        /// <param name="searchParam">The search params. Key is poid and value is the search term</param>
        /// <param name="searchObjects">Search object should be the key. Value should be OID for relation table</param>
        /// <param name="searchResult">The search result.</param>
        /// <returns>The <see cref="UniLockDBResult"/>.</returns>
        public UniLockDBResult SearchPersistedULObjectAdvanced(
           Dictionary<long, string> searchParam,
           Dictionary<UniLockObjectType, long> searchObjects,
           out dbOIDDictionary searchResult) {

            // An empty map is assigned first so the early return below also hands back a non-null
            // result.
            searchResult = new dbOIDDictionary();
            UniLockDBResult result = UniLockDBResult.OK;

            // With no criteria at all, the method returns OK and an empty result without touching
            // the database.
            if (!searchParam.Any() && !searchObjects.Any())
            {
                return UniLockDBResult.OK;
            }

            string message =
                string.Format("DataLayerManagerType:SearchPersistedULObjectAdvanced({0}...",
                    searchParam);

            try {

                // The advanced search always selects from the person table; other object types
                // only act as join filters.
                ISqlTable mainTable = SqlTable.Get(
                    UTDatabase.TableNameFromType(UniLockObjectType.Person, false));

                SqlField oidField = mainTable.Field("OID");
                SqlField nameField = mainTable.Field("Navn");

                SqlSelectQueryCreator personSearch = SqlQuery.Select(mainTable)
                    .Distinct()
                    .Fields(oidField, nameField);

                // condition collects every criterion, and each one is ANDed, so a person must
                // satisfy all of them.
                SqlLogicConditionCreator condition = null;

                ISqlTable relationTable = SqlTable.Get(
                    UTDatabase.TableNameFromType(UniLockObjectType.PersonField, false));

                string searchTerm;
                // Key 0 in searchParam stands for the person's own name and becomes Navn LIKE
                // '%term%'.
                if (searchParam.TryGetValue(0, out searchTerm))
                {
                    condition = SqlCondition.Get(
                        SqlCompareCondition.Like(nameField, "%" + searchTerm + "%"));
                }

                // Every other key is a FieldNumber in the person field table and becomes OID IN
                // (SELECT DISTINCT Person_OID ... WHERE FieldNumber = key AND FieldValue LIKE
                // '%value%'). For example, {0:"Ann", 3:"IT"} finds persons whose name contains Ann
                // and whose field 3 contains IT.
                foreach (KeyValuePair<long, string> kvp in searchParam)
                {
                    if (kvp.Key != 0)
                    {
                        ISqlCondition fieldCond = SqlCompareCondition.In(oidField,
                            SqlQuery.Select(relationTable)
                                .Distinct()
                                .Fields(relationTable.Field("Person_OID"))
                                .Where(SqlCondition.Get(SqlCompareCondition.Equals(
                                    relationTable.Field("FieldNumber"),
                                    kvp.Key)).And(
                                        SqlCompareCondition.Like(
                                            relationTable.Field("FieldValue"),
                                            "%" + kvp.Value + "%")).Condition)
                                .Query);

                        // The first criterion starts the condition, and later ones are ANDed onto
                        // it.
                        if (condition == null)
                        {
                            condition = SqlCondition.Get(fieldCond);
                        }
                        else
                        {
                            condition.And(fieldCond);
                        }
                    }
                }

                // Each searchObjects entry can add one join; keys other than PersonGroup and
                // ControlPoint add nothing.
                foreach (KeyValuePair<UniLockObjectType, long> kvp in searchObjects)
                {
                    ISqlCondition oidCond = null;
                    switch (kvp.Key)
                    {
                        case UniLockObjectType.PersonGroup:
                            // The OID is used only when the type encoded in it, read by
                            // UniLockOID.GetTypeFromOID, matches the key; otherwise the entry is
                            // ignored and no join is added.
                            if (UniLockOID.GetTypeFromOID(kvp.Value) == UniLockObjectType.PersonGroup)
                            {
                                ISqlTable personPersonGroup = SqlTable.Get(
                                UTDatabase.TableNameFromType(UniLockObjectType.PersonPersonGroup, false));

                                // The inner join keeps only persons that have a membership row,
                                // and the equality below narrows them to members of this one
                                // group.
                                personSearch.InnerJoin(
                                    personPersonGroup,
                                    SqlJoinCondition.Equals(oidField, personPersonGroup.Field("Person_OID")));

                                oidCond = SqlCompareCondition.Equals(
                                    personPersonGroup.Field("PersonGroup_OID"),
                                    kvp.Value);
                            }

                            break;
                        case UniLockObjectType.ControlPoint:
                            if (UniLockOID.GetTypeFromOID(kvp.Value) == UniLockObjectType.ControlPoint)
                            {
                                // ControlPoint access is read from the PersonDoorAccessRights
                                // table, which is named directly rather than through
                                // TableNameFromType, through its PersonOID and ControlPointOID
                                // columns.
                                ISqlTable personControlPointGroupAccess = SqlTable.Get("PersonDoorAccessRights");

                                personSearch.InnerJoin(
                                    personControlPointGroupAccess,
                                    SqlJoinCondition.Equals(oidField, personControlPointGroupAccess.Field("PersonOID")));

                                oidCond = SqlCompareCondition.Equals(
                                    personControlPointGroupAccess.Field("ControlPointOID"),
                                    kvp.Value);
                            }

                            break;
                        default:
                            break;
                    }

                    // An entry whose key or OID type did not match leaves oidCond null and changes
                    // nothing.
                    if (oidCond != null)
                    {
                        if (condition == null)
                        {
                            condition = SqlCondition.Get(oidCond);
                        }
                        else
                        {
                            condition.And(oidCond);
                        }
                    }
                }

                // Select query is fully constructed
                personSearch.Where(condition.Condition);

                // Helper function to look through reader and do some dirty work.
                Func<System.Data.Common.DbDataReader, dbOIDDictionary> creatorFunction = (reader) =>
                {
                    // The ExecuteReader overload below passes its reader to this function, which
                    // builds a fresh map from OID (column 0, read as int and widened to long) to
                    // Navn (column 1).
                    dbOIDDictionary tempResult = new dbOIDDictionary();
                    while (reader.Read())
                    {
                        long iOid = reader.GetInt32(0);
                        string strName = reader.GetString(1);
                        tempResult.Elements[iOid] = strName;
                    }

                    return tempResult;
                };

                // Execute send query and run dirty work
                if (!this.ExecuteReader(
                    DatabaseType.UniLockPrimary,
                    personSearch.Query.ToString(),
                    message,
                    creatorFunction,
                    out searchResult).IsOk)
                {
                    // Any result from ExecuteReader that is not IsOk becomes Error; searchResult
                    // is whatever the overload put into its out parameter.
                    result = UniLockDBResult.Error;
                }
            }
            catch (Exception x)
            {
                // Any exception becomes Error with the exception attached, and only its message is
                // traced.
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SearchPersistedULObjectAdvanced  Exception  {0}", x.Message);
            }

            return result;
        }

        /// <summary>
        /// Saves the IdCard OID on the Person table.
        /// </summary>
        /// <param name="personOID">
        /// </param>
        /// <param name="idCardOID">
        /// </param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult SaveIDCardOIDToPerson(long personOID, long idCardOID) {
            // message carries both OIDs for tracing.
            string message = string.Format("SaveIDCardOIDToPerson - PersonOID={0}, IDCardOID={1}", personOID, idCardOID);
            UniLockDBResult result = UniLockDBResult.None;
            try {
                // Links the person to an ID card design by setting Kortdesign_OID on the person
                // row. For example, personOID 42 and idCardOID 7 give UPDATE <person table> SET
                // Kortdesign_OID=7 WHERE OID=42.
                string sql = string.Format("UPDATE {0} SET Kortdesign_OID={1} WHERE OID={2}",
                                            UniLockDB.TableNameFromType(UniLockObjectType.Person, false),
                                            idCardOID, personOID);
                int rowsaffected;
                // The result of ExecuteNonQuery is returned as it is; rowsaffected is not checked,
                // so an unknown personOID is not reported by this method.
                result = this.ExecuteNonQuery(out rowsaffected, DatabaseType.UniLockPrimary, sql, message);
            }
            catch (Exception x) {
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveIDCardOIDToPerson  Exception  {0}", x.Message);
            }

            return result;
        }

        /// <summary>
        /// Save the elements of the IDCard.
        /// </summary>
        /// <param name="oid">
        /// The oid.
        /// </param>
        /// <param name="idCardElements">
        /// The id card elements.
        /// </param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult SaveIDCardElements(long oid, List<dbIDCardElement> idCardElements) {
            UniLockDBResult result = UniLockDBResult.None;
            string message;
            UniLockObjectType listType = default(UniLockObjectType);
            message = string.Format("DataLayerManagerType:SaveIDCardElements({0},{1}...",
                oid.ToString(),
                idCardElements.ToString());

            // First delete all elements in all idcard tables related to the oid
            result = this.DeleteBaseTypeObjects(UniLockObjectType.IDCardGraphics, "OID", oid);
            // Each delete overwrites result, so only the IDCardText delete's outcome is kept, and
            // it decides whether any insert below runs. The deletes sit outside the try, so an
            // exception thrown by them is not caught in this method.
            result = this.DeleteBaseTypeObjects(UniLockObjectType.IDCardPicture, "OID", oid);
            result = this.DeleteBaseTypeObjects(UniLockObjectType.IDCardText, "OID", oid);
            try {
                foreach (dbIDCardElement dbidCardElem in idCardElements) {
                    bool insertNecessary = false;
                    // Every element is given the card's oid before insertion, replacing whatever
                    // OID it carried; this is the key the deletes above and LoadIDCardElements
                    // use.
                    dbidCardElem.OID = oid;
                    // Set insert type and table
                    if (dbidCardElem is dbIDCardGraphics) {
                        listType = UniLockObjectType.IDCardGraphics;
                        insertNecessary = true;
                    }
                    else if (dbidCardElem is dbIDCardPicture) {
                        listType = UniLockObjectType.IDCardPicture;
                        insertNecessary = true;
                    }
                    else if (dbidCardElem is dbIDCardText) {
                        listType = UniLockObjectType.IDCardText;
                        insertNecessary = true;
                    }

                    // Inserts continue only while result is OK. Each insert's result replaces it,
                    // so after the first failed insert the rest of the list is skipped and that
                    // failure is returned.
                    if (result == UniLockDBResult.OK && insertNecessary) {
                        message = string.Format("SaveIDCardElements - {0}", listType.ToString());
                        // ValuelistFromType supplies the column and value part of the insert from
                        // the element's fields.
                        string sql = string.Format("INSERT INTO {0} {1}",
                                    UniLockDB.TableNameFromType(listType, false),
                                    ValuelistFromType(listType, dbidCardElem, UpdateOrInsert.Insert));

                        int rowsaffected;
                        result = this.ExecuteNonQuery(out rowsaffected, DatabaseType.UniLockPrimary, sql, message);
                    }
                }
            }
            catch (Exception x) {
                // Any exception from the insert loop becomes Error with the exception attached.
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveIDCardElements  Exception  {0}", x.Message);
            }

            return result;
        }

        /// <summary>
        /// The load id card elements.
        /// </summary>
        /// <param name="oid">
        /// The oid.
        /// </param>
        /// <param name="idCardElements">
        /// The id card elements.
        /// </param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult LoadIDCardElements(long oid, out List<dbIDCardElement> idCardElements) {
            string message;
            UniLockDBResult result = UniLockDBResult.None;
            // The three per-table results start as OK, so a table that was never queried because
            // an exception came first counts as OK in the final selection.
            UniLockDBResult graphicsResult = UniLockDBResult.OK;
            UniLockDBResult picturesResult = UniLockDBResult.OK;
            UniLockDBResult textResult = UniLockDBResult.OK;
            // allOK is cumulative: once any table fails, the later tables are still queried but
            // their rows are no longer added.
            bool allOK = true;

            UniLockObjectType listType;
            List<dbBaseType> dbObjectsList = null;
            // idCardElements is created up front, so callers get an empty list, never null.
            idCardElements = new List<dbIDCardElement>();

            message = string.Format("DataLayerManagerType:LoadIDCardElements({0},{1}...",
                oid.ToString(),
                idCardElements.ToString());

            try {

                // IDCardGraphics
                listType = UniLockObjectType.IDCardGraphics;

                // All three tables are filtered on OID, the ID card's own OID, which is the same
                // key SaveIDCardElements writes into each element.
                string sql = string.Format("SELECT * FROM {0} WHERE OID={1}",
                                    UniLockDB.TableNameFromType(listType, false), 
                                    oid);

                // Call create objects
                graphicsResult = this.ExecuteReaderAndCreateObjects(out dbObjectsList, DatabaseType.UniLockPrimary, listType, sql, message);
                allOK &= graphicsResult == UniLockDBResult.OK;
                if (allOK) {
                    foreach (var dbElement in dbObjectsList) {
                        // The cast requires ExecuteReaderAndCreateObjects to build dbIDCardElement
                        // subtypes for this type; otherwise an InvalidCastException ends in the
                        // catch.
                        idCardElements.Add((dbIDCardElement) dbElement);
                    }
                }

                // IDCardPictures
                listType = UniLockObjectType.IDCardPicture;

                // Pictures follow graphics, so the list is grouped by table in the order graphics,
                // pictures, text.
                sql = string.Format("SELECT * FROM {0} WHERE OID={1}",
                                    UniLockDB.TableNameFromType(listType, false), 
                                    oid);

                // Call create objects
                picturesResult = this.ExecuteReaderAndCreateObjects(out dbObjectsList, DatabaseType.UniLockPrimary, listType, sql, message);
                allOK &= picturesResult == UniLockDBResult.OK;
                if (allOK) {
                    foreach (var dbElement in dbObjectsList) {
                        idCardElements.Add((dbIDCardElement) dbElement);
                    }
                }

                // IDCardText
                listType = UniLockObjectType.IDCardText;
                sql = string.Format("SELECT * FROM {0} WHERE OID={1}",
                                    UniLockDB.TableNameFromType(listType, false), 
                                    oid);

                // Call create objects
                textResult = this.ExecuteReaderAndCreateObjects(out dbObjectsList, DatabaseType.UniLockPrimary, listType, sql, message);
                allOK &= textResult == UniLockDBResult.OK;
                if (allOK) {
                    foreach (var dbElement in dbObjectsList) {
                        idCardElements.Add((dbIDCardElement) dbElement);
                    }
                }
            }
            catch (Exception x) {
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadIDCardElements  Exception  {0}", x.Message);
            }

            // The returned result is the first non-OK result among graphics, pictures and text,
            // checked in that order, and OK when all three succeeded.
            if (graphicsResult != UniLockDBResult.OK) {
                result = graphicsResult;
            }
            else if (picturesResult != UniLockDBResult.OK) {
                result = picturesResult;
            }
            else if (textResult != UniLockDBResult.OK) {
                result = textResult;
            }
            else {
                result = UniLockDBResult.OK;
            }

            return result;
        }

        /// <summary>
        /// The load video camera.
        /// </summary>
        /// <param name="videoCameraOid">
        /// The video camera oid.
        /// </param>
        /// <param name="videoCamera">
        /// The video camera.
        /// </param>
        /// <param name="loadVideoAssociations">Should controlpoint assosiations also be loaded</param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult LoadVideoCamera(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations) {
            UniLockDBResult result = UniLockDBResult.None;
            UniLockDBResult loadResult = UniLockDBResult.OK;
            UniLockObjectType listType = UniLockObjectType.VideoCamera;
            List<dbBaseType> dbObjectsList = null;

            // videoCamera starts as an empty instance, so an OID that is missing or appears more
            // than once gives back an empty camera rather than null.
            videoCamera = new dbVideoCamera();

            string message = string.Format("DataLayerManagerType:LoadVideoCamera({0},{1}...", videoCameraOid, videoCamera);
            try {
                string sql = string.Format("SELECT * FROM {0} WHERE OID={1}",
                                    UniLockDB.TableNameFromType(listType, false), videoCameraOid);

                loadResult = this.ExecuteReaderAndCreateObjects(out dbObjectsList, DatabaseType.UniLockPrimary, listType, sql, message);
                // Exactly one row is required; zero or several rows leave the empty camera in
                // place, and because loadResult is still OK, the method returns OK.
                if (loadResult == UniLockDBResult.OK && dbObjectsList.Count == 1) {
                    // as yields null when the created object is not a dbVideoCamera, and the
                    // association step is then skipped.
                    videoCamera = dbObjectsList[0] as dbVideoCamera;

                    if (loadVideoAssociations && videoCamera != null)
                    {
                        List<long> cpOIDs;

                        // Load Video to Controlpoint links, and fill dictionary with empty names
                        LoadVideoCameraControlpointLinks(videoCamera.OID, out cpOIDs, VideoObjectLink.CameraToControlpoints);
                        // When the link lookup yields null, VideoControlpoints keeps whatever
                        // value the loaded camera already had.
                        if (cpOIDs != null)
                        {
                            dbOIDDictionary cpDict = new dbOIDDictionary();
                            foreach (long cpOID in cpOIDs)
                            {
                                // Only the keys carry information here; the names stay empty.
                                cpDict.Elements[cpOID] = string.Empty;
                            }

                            videoCamera.VideoControlpoints = cpDict;
                        }
                    }
                }
            }
            catch (Exception x) {
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCamera  Exception  {0}", x.Message);
            }

            // The method's result is taken from loadResult alone.
            if (loadResult != UniLockDBResult.OK) {
                result = loadResult;
            }
            else {
                result = UniLockDBResult.OK;
            }

            return result;
        }

        /// <summary>
        /// The load video cameras.
        /// </summary>
        /// <param name="videoServerOID">
        /// The video server oid.
        /// </param>
        /// <param name="videoCameras">
        /// The video cameras.
        /// </param>
        /// <returns>
        /// The <see cref="UniLockDBResult"/>.
        /// </returns>
        public UniLockDBResult LoadVideoCameras(long videoServerOID, out List<dbVideoCamera> videoCameras) {
            bool allOK = true;
            UniLockDBResult result = UniLockDBResult.None;
            UniLockDBResult errorResult = UniLockDBResult.OK;
            UniLockObjectType listType = UniLockObjectType.VideoCamera;
            List<dbBaseType> dbObjectsList = null;

            videoCameras = new List<dbVideoCamera>();

            string message = string.Format("DataLayerManagerType:LoadVideoCameras({0},{1}...", videoServerOID, videoCameras);
            try {
                // Cameras are selected by VideoServerOID, so every camera belonging to that server
                // is loaded.
                string sql = string.Format(
                                            "SELECT * FROM {0} WHERE VideoServerOID={1}",
                                            UniLockDB.TableNameFromType(listType, false),
                                            videoServerOID);

                errorResult = this.ExecuteReaderAndCreateObjects(out dbObjectsList, DatabaseType.UniLockPrimary, listType, sql, message);
                allOK &= errorResult == UniLockDBResult.OK;
                if (allOK)
                {
                    foreach (dbBaseType dbBase in dbObjectsList)
                    {
                        // Objects that are not dbVideoCamera are skipped and not added to the
                        // list.
                        dbVideoCamera videoCamera = dbBase as dbVideoCamera;
                        if (videoCamera != null)
                        {
                            List<long> cpOIDs;

                            // Load Video to Controlpoint links, and fill dictionary with empty names
                            LoadVideoCameraControlpointLinks(videoCamera.OID, out cpOIDs, VideoObjectLink.CameraToControlpoints);

                            // Link loading runs one extra query per camera; a null link list
                            // leaves that camera's VideoControlpoints unchanged.
                            if (cpOIDs != null)
                            {
                                dbOIDDictionary cpDict = new dbOIDDictionary();
                                foreach (long cpOID in cpOIDs)
                                {
                                    cpDict.Elements[cpOID] = string.Empty;
                                }

                                videoCamera.VideoControlpoints = cpDict;
                            }

                            // Cameras are added in the order the query returned them.
                            videoCameras.Add(videoCamera);
                        }
                    }
                }
            }
            catch (Exception x) {
                result = UniLockDBResult.Error;
                result.Exception = x;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCameras  Exception  {0}", x.Message);
            }

            // The result is taken from errorResult, the outcome of the camera query.
            if (errorResult != UniLockDBResult.OK) {
                result = errorResult;
            } else {
                result = UniLockDBResult.OK;
            }

            return result;
        }
    }
}
