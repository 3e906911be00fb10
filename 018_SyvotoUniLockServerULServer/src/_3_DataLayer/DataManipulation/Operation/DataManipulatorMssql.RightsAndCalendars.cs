/*
 * Stores and reads several kinds of access-control records in SQL Server: security-level changes,
 * computed effective access rights, field display names, calendar periods and locality numbers.
 * Most methods build a SQL string whose table name comes from UTDatabase.TableNameFromType. They
 * run it through ExecuteNonQuery or ExecuteReaderAndCreateObjects from the rest of this partial
 * class and report the outcome as a UniLockDBResult. Save methods call SpecializedObjectExist
 * first, then either update or insert, or refuse a duplicate. Effective rights are read through
 * m_EffectiveAccessRightsRepository and written with SqlBulkCopy and batched delete statements.
 * Load methods set their out parameters to null or an empty collection before querying, so a
 * failed load leaves them in that state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Reflection;

using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Network;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.String;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Trimble;
using Syvoto.SharedLibrary.Types;
using Syvoto.SharedLibrary.Versions;
using Syvoto.General.Management;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Caching;
using Syvoto.UniLock.Common.CommonClassLib.DataContracts.Transport;
using Syvoto.UniLock.Common.CommonClassLib.XMLSerializing;
using Syvoto.UniLock.Common.Interfaces.DataContractRequestResponses.PollerCommunication;
using Syvoto.UniLock.Common.Interfaces.DataContractRequestResponses.PollerCommunication.KPunkt;
using Syvoto.UniLock.Common.PollerCommunication.Login;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {
        #region SikkerhedsniveauSkift
        /// <summary>
        /// Removes the security-level change rows that match the change's TabelOid, Dag and Tid
        /// together, so two changes on the same day at different times are removed separately. Tid
        /// is formatted with SqlFormatting.NormalizeDateTimeToSqlString so it compares as a SQL
        /// date-time literal.
        /// </summary>
        public UniLockDBResult DeleteSikkerhedsniveauSkift(dbSikkerhedsniveauSkift niveauSkift)
        {          
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objType = UniLockObjectType.SikkerhedsniveauSkift;
            string moreInfo = $"(DeleteSikkerhedsniveauSkift - Tabel_OID: {niveauSkift.TabelOid}";
            string sqlStatement;
            int recordsAffected = 0;

            sqlStatement = string.Format("DELETE FROM {0} WHERE Tabel_OID={1} AND Dag={2} AND Tid={3}",
                UTDatabase.TableNameFromType(objType), niveauSkift.TabelOid, 
                niveauSkift.Dag, SqlFormatting.NormalizeDateTimeToSqlString(niveauSkift.Tid));
                
            // The affected row count is discarded, and the ExecuteNonQuery result is returned
            // as-is.
            result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);

            return result;
        }

        #endregion SikkerhedsniveauSkift

        #region EffektivAdgangsRettighed

        /// <summary>
        /// Passes the load to the effective-rights repository. A SQLServerException is traced and
        /// turned into Error; other exception types are not caught here and reach the caller.
        /// </summary>
        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(long controlPointOid, out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights)
        {
            // Set to null before the call so the out parameter is assigned on every path,
            // including the catch.
            calculatedEffectiveRights = null;
            try
            {
                return m_EffectiveAccessRightsRepository.LoadCalculatedEffectiveAccessRightsForControlPoint(
                  controlPointOid, out calculatedEffectiveRights);
            }
            catch (SQLServerException ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message));
                return UniLockDBResult.Error;
            }
        }

        /// <summary>
        /// Loads the computed effective rights of one person through the repository. Unlike the
        /// control-point variant, exceptions are not caught here.
        /// </summary>
        public UniLockDBResult LoadCalculatedEffectiveAccessRightsForPerson(long personOid,
          out List<dbEffektivAdgangsRettighed> effectiveAccessRights)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            effectiveAccessRights = null;

            // An OID of 0 is rejected without touching the repository, leaving Error and a null
            // list.
            if (personOid == 0)
                return result;
            result = m_EffectiveAccessRightsRepository.LoadCalculatedAccessRightsForPerson(personOid, out effectiveAccessRights);
            return result;
        }

        /// <summary>
        /// Delete EffektivAdgangsRettighed objects.
        /// </summary>
        public UniLockDBResult DeleteEffektivAdgangsRettighed(long kPunktID, long personID)
        {
            // Passing 0 for both ids selects the SQL_DELETE_SCRIPT constant instead of a keyed
            // delete. Any other pair deletes only the rows where KPunkt_OID and Person_OID both
            // match, so a single 0 with a non-zero partner matches rows whose id is literally 0.
            string moreInfo = $"(DeleteEffektivAdgangsRettighed - KPunkt_OID/Person_OID: {kPunktID}/{personID}";
            string sqlStatement;
            if (kPunktID == 0 && personID == 0)
            {
                sqlStatement = SQL_DELETE_SCRIPT;
            }
            else
            {
                sqlStatement = $"DELETE FROM {UTDatabase.TableNameFromType(UniLockObjectType.EffektivAdgangsRettighed)} " +
                    $"WHERE KPunkt_OID={kPunktID} AND Person_OID={personID}";
            }
            int recordsAffected;

            return ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);
        }

        /// <summary>
        /// Delete EffektivAdgangsRettighed objects.
        /// </summary>
        public UniLockDBResult DeleteEffectiveRightsBulk(Dictionary<long, Dictionary<long, long>> kPunktPersonTimetableDict)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                foreach (var kpunktPersonDicts in kPunktPersonTimetableDict)
                {
                    foreach (var personDict in kpunktPersonDicts.Value)
                    {
                        stringBuilder.AppendFormat($"DELETE FROM {UTDatabase.TableNameFromType(UniLockObjectType.EffektivAdgangsRettighed)} " +
                            $"WHERE KPunkt_OID={kpunktPersonDicts.Key} AND Person_OID={personDict.Key}"); 
                        // Flushes the batch once it passes 10000 characters and starts a new
                        // builder, so no single command text grows without bound.
                        if(stringBuilder.Length > 10000)
                        {
                            ExecuteNonQuery(out _, 0, stringBuilder.ToString(), "DeleteEffectiveRightsBulk");
                            stringBuilder = new StringBuilder();
                        }
                    }
                }

                // Sends whatever is left after the loop. An empty dictionary sends nothing and
                // returns OK.
                if (stringBuilder.Length > 0)
                {
                    ExecuteNonQuery(out _, 0, stringBuilder.ToString(), "DeleteEffectiveRightsBulk");
                }
            }
            catch (Exception exc)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = exc;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DeleteEffektivAdgangsRettighed  {0}", exc.Message);
            }
            return dbResult;
        }

        /// <summary>
        /// Inserts the given effective rights in one SqlBulkCopy operation. It fills a DataTable
        /// shaped by dbEffektivAdgangsRettighed.GetDataTable, copying each object's
        /// column-name/value pairs. An empty list returns OK without opening a connection.
        /// </summary>
        public UniLockDBResult SaveEffectiveRightsBulk(List<dbEffektivAdgangsRettighed> effectiveRightsList)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;

            UniLockObjectType objType = UniLockObjectType.EffektivAdgangsRettighed;
            if (effectiveRightsList.Count > 0)
            {
                try
                {
                    // The table schema comes from the entity type, so every key in
                    // m_ColumnNameObjects must name one of its columns, or the row assignment
                    // throws and the catch below returns Error.
                    DataTable dataTable = dbEffektivAdgangsRettighed.GetDataTable();
                    foreach (var effectiveRights in effectiveRightsList)
                    {
                        DataRow row = dataTable.NewRow();
                        foreach (var columns in effectiveRights.m_ColumnNameObjects)
                        {
                            object columnValue = columns.Value;
                            //take care of enums, cant be propagted to SQL server, SQL only knows ints! int is default.
                            if (columnValue is System.Enum)
                            {
                                row[columns.Key] = (int)columnValue;
                            }
                            else
                            {
                                row[columns.Key] = columnValue;
                            }
                        }
                        dataTable.Rows.Add(row);
                    }
                    // SqlBulkCopy is built from the data connection string and opens its own
                    // connection, separate from the ExecuteNonQuery path. The rows are therefore
                    // not written inside any transaction used elsewhere in this class.
                    using (SqlBulkCopy copy = new SqlBulkCopy(DatabaseConnectionProvider.DataDbConnectionString))
                    {
                        // Columns are matched by the bulk copy's default mapping against the table
                        // named for EffektivAdgangsRettighed, so the DataTable layout must line up
                        // with that table.
                        copy.DestinationTableName = UTDatabase.TableNameFromType(objType);
                        copy.WriteToServer(dataTable);
                        copy.Close();
                    }
                }
                catch (Exception exc)
                {
                    dbResult = UniLockDBResult.Error;
                    dbResult.Exception = exc;
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveEffectiveRightsBulk  {0}", exc.Message);
                }
            }
            return dbResult;
        }

        #endregion EffektivAdgangsRettighed

        #region FeltVisningsNavn

        /// <summary>
        /// Inserts or updates one field display name, keyed on Culture and FeltNr. A null argument
        /// is traced and returns Error.
        /// </summary>
        public UniLockDBResult SaveFeltVisningsNavn(dbFeltVisningsNavn feltVisningsNavn)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            if (null == feltVisningsNavn)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveFeltVisningsNavn  {0}  FeltVisningsNavn",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            UniLockObjectType objType = UniLockObjectType.FeltVisningsNavn;
            string moreInfo = $"(SaveFeltVisningsNavn - Kategori/Culture/Felt: {feltVisningsNavn.Culture}/{feltVisningsNavn.FeltNr}";
            bool bFeltVisningsNavnExist;

            // SpecializedObjectExist decides between UPDATE and INSERT. If the existence check
            // itself fails, its result is returned and no statement runs.
            result = SpecializedObjectExist(feltVisningsNavn, objType, out bFeltVisningsNavnExist);
            if (result == UniLockDBResult.OK)
            {
                string sqlStatement;
                int recordsAffected;

                if (bFeltVisningsNavnExist)
                {
                    // Culture is written as its int value, so the WHERE clause compares numbers.
                    sqlStatement = string.Format("UPDATE {0} SET {1} WHERE Culture={2} AND FeltNr={3}", UTDatabase.TableNameFromType(objType),
                        ValuelistFromType(objType, feltVisningsNavn, UpdateOrInsert.Update), (int)feltVisningsNavn.Culture, feltVisningsNavn.FeltNr);
                }

                else
                {
                    sqlStatement = string.Format("INSERT INTO {0} {1}", UTDatabase.TableNameFromType(objType),
                        ValuelistFromType(objType, feltVisningsNavn, UpdateOrInsert.Insert));
                }

                result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);
            }

            return result;
        }

        /// <summary>
        /// Saves each name in order and stops at the first one that is not OK, returning that
        /// result; names after it are not attempted. If every save succeeds the last OK is
        /// returned. An empty list returns None.
        /// </summary>
        public UniLockDBResult SaveAllFeltVisningsNavne(List<dbFeltVisningsNavn> feltVisningsNavne)
        {
            UniLockDBResult result = UniLockDBResult.None;
            bool saveOK = true;

            foreach (dbFeltVisningsNavn feltVisningsNavn in feltVisningsNavne)
            {
                result = SaveFeltVisningsNavn(feltVisningsNavn);
                saveOK &= (result == UniLockDBResult.OK);
                if (!saveOK)
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads the display name for one culture and field number. On OK only the first returned
        /// object is used, cast to dbFeltVisningsNavn.
        /// </summary>
        public UniLockDBResult LoadFeltVisningsNavn(out dbFeltVisningsNavn feltVisningsNavn, FieldNameCulture culture, int feltNr)
        {
            string moreInfo = $"(LoadFeltVisningsNavn) - VisningsKategori/Culture/FeltNr: {culture}/{feltNr}";
            string sqlStatement;
            List<dbBaseType> collection = null;
            feltVisningsNavn = null;

            sqlStatement = string.Format("SELECT * FROM {0} WHERE Culture={1} AND FeltNr={2}",
                UTDatabase.TableNameFromType(UniLockObjectType.FeltVisningsNavn), (int)culture, feltNr);

            UniLockDBResult result = ExecuteReaderAndCreateObjects(out collection, 0, UniLockObjectType.FeltVisningsNavn, sqlStatement, moreInfo);
            if (result == UniLockDBResult.OK)
            {
                // The as cast yields null rather than throwing if the object is of another type.
                feltVisningsNavn = collection[0] as dbFeltVisningsNavn;
            }

            return result;
        }

        /// <summary>
        /// Loads all display names for a culture ordered by FeltNr, then pads the collection so
        /// field numbers 1 to 17 are all present.
        /// </summary>
        public UniLockDBResult LoadAllFeltVisningsNavne(out dbFeltVisningsNavnCollection feltVisningsNavne, FieldNameCulture culture)
        {
            string moreInfo = $"(LoadAllFeltVisningsNavne) - Culture: {culture}";
            feltVisningsNavne = new dbFeltVisningsNavnCollection();
            List<dbBaseType> dbCol;
            string sqlStatement;

            sqlStatement = string.Format("SELECT * FROM {0} WHERE Culture={1} ORDER BY FeltNr",
                UTDatabase.TableNameFromType(UniLockObjectType.FeltVisningsNavn), (int)culture);

            UniLockDBResult result = ExecuteReaderAndCreateObjects(out dbCol, 0, UniLockObjectType.FeltVisningsNavn, sqlStatement, moreInfo);
            if (result == UniLockDBResult.OK)
            {
                foreach (dbFeltVisningsNavn feltVisningsNavn in dbCol)
                {
                    feltVisningsNavne.Elements.Add(feltVisningsNavn);
                }

                // For each number from 1 to 17 where LookupField returns false, a placeholder with
                // only FeltNr and Culture set is appended. For example, if the database holds
                // fields 1 and 3, fifteen placeholders are added after them. The padding goes at
                // the end, so the result is no longer strictly sorted by FeltNr.
                for (int i = 1; i <= 17; i++)
                {
                    string feltNavn;

                    if (false == feltVisningsNavne.LookupField(i, out feltNavn))
                    {
                        dbFeltVisningsNavn feltVisningsNavn = new dbFeltVisningsNavn()
                        {
                            FeltNr = i,
                            Culture = culture
                        };
                        feltVisningsNavne.Elements.Add(feltVisningsNavn);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the display name for one culture and field number. Culture is taken as a plain
        /// int here, not as FieldNameCulture.
        /// </summary>
        public UniLockDBResult DeleteFeltVisningsNavn(int culture, int feltNr)
        {
            string moreInfo = $"(DeleteFeltVisningsNavn - Culture/FeltNr: {culture}/{feltNr}";
            int recordsAffected;
            string sqlStatement;

            sqlStatement = string.Format("DELETE FROM {0} WHERE Culture={1} AND FeltNr={2}",
                UTDatabase.TableNameFromType(UniLockObjectType.FeltVisningsNavn), culture, feltNr);

            UniLockDBResult result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);

            return result;
        }

        /// <summary>
        /// Deletes every display name of one culture.
        /// </summary>
        public UniLockDBResult DeleteAllFeltVisningsNavne(int culture)
        {
            string moreInfo = $"(DeleteFeltVisningsNavn - Culture: {culture}";
            string sqlStatement;
            int recordsAffected = 0;

            sqlStatement = string.Format("DELETE FROM {0} WHERE Culture={1}",
                UTDatabase.TableNameFromType(UniLockObjectType.FeltVisningsNavn), culture);

            UniLockDBResult result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);

            return result;
        }

        #endregion FeltVisningsNavn

        #region KalenderPeriode

        /// <summary>
        /// Inserts a calendar period that does not exist yet; it never updates. A null period, or
        /// one with SpecialdagsKalender_OID 0, is traced and returns Error.
        /// </summary>
        private UniLockDBResult SaveKalenderPeriode(dbKalenderPeriode kalenderPeriode)
        {
            UniLockDBResult result = UniLockDBResult.Error;

            if (null == kalenderPeriode)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveKalenderPeriode  {0}  KalenderPeriode",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            string moreInfo = $"(SaveKalenderPeriode - SpecialdagsKalender_OID: {kalenderPeriode.SpecialdagsKalender_OID}";

            // A period must belong to a calendar, so an owner OID of 0 is refused before any
            // database access.
            if (kalenderPeriode.SpecialdagsKalender_OID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveKalenderPeriode  {0}  SpecialdagsKalender_OID: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, kalenderPeriode.SpecialdagsKalender_OID);
                return result;
            }

            UniLockObjectType objType = UniLockObjectType.KalenderPeriode;
            bool bKalenderPeriodeExist;

            result = SpecializedObjectExist(kalenderPeriode, objType, out bKalenderPeriodeExist);
            if (result == UniLockDBResult.OK)
            {
                string sqlStatement;
                int recordsAffected;

                // Only a new period is inserted. An existing one returns NotUnique with a warning,
                // so callers cannot overwrite a period through this method.
                if (!bKalenderPeriodeExist)
                {
                    sqlStatement = string.Format("INSERT INTO {0} {1}",
                        UTDatabase.TableNameFromType(objType), ValuelistFromType(objType,
                        kalenderPeriode, UpdateOrInsert.Insert));
                    result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);
                }
                else
                {
                    result = UniLockDBResult.NotUnique;

                    SyvotoTrace.Tracer.TraceWarning("DataLayerManager::SaveKalenderPeriode - KalenderPeriode {0} already exists. Not saved ",
                        kalenderPeriode);
                }
            }

            return result;
        }

        /// <summary>
        /// Saves every period in the list and keeps going after a failure, unlike
        /// SaveAllFeltVisningsNavne, which stops at the first one. It returns OK only when all
        /// saves returned OK. For example, one NotUnique among three periods still stores the other
        /// two but returns Error. An empty list returns OK; a null list returns Error.
        /// </summary>
        public UniLockDBResult SaveAllKalenderPerioder(List<dbKalenderPeriode> kalenderPeriodeList)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            bool saveOK = true;

            if (null == kalenderPeriodeList)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveAllKalenderPerioder  {0}  KalenderPeriodeList",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            foreach (dbKalenderPeriode kalenderPeriode in kalenderPeriodeList)
            {
                result = SaveKalenderPeriode(kalenderPeriode);
                saveOK &= (result == UniLockDBResult.OK);
            }

            return saveOK ? UniLockDBResult.OK : UniLockDBResult.Error;
        }

        /// <summary>
        /// Loads every period of one calendar. A tableID of 0 means the calendar is not given, and
        /// the first SpecialdagsKalender from LoadAllDomObjects is used instead.
        /// </summary>
        public UniLockDBResult LoadAllKalenderPerioder(out List<dbKalenderPeriode> kalenderPeriodeList, long tableID)
        {

            UniLockDBResult result;
            string moreInfo;
            moreInfo = "(LoadAllKalenderPerioder) - SpecialdagsKalender_OID: " + tableID;
            kalenderPeriodeList = new List<dbKalenderPeriode>();
            List<dbBaseType> dbList = null;
            string sqlStatement;
            if (tableID == 0)
            {
                List<dbBaseTypeDOM> dbCol;
                result = LoadAllDomObjects(out dbCol, UniLockObjectType.SpecialdagsKalender);
                if (result != UniLockDBResult.OK)
                {
                    return result;
                }
                // With no calendars at all, EmptyResultSet is returned and the list stays empty.
                if (dbCol.Count > 0)
                {
                    // The as cast assumes the first DOM object is a dbSpecialdagsKalender;
                    // otherwise reading OID throws.
                    tableID = (dbCol[0] as dbSpecialdagsKalender).OID;
                }
                else
                {
                    return UniLockDBResult.EmptyResultSet;
                }
            }
            sqlStatement = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.KalenderPeriode)} WHERE " +
                $"SpecialdagsKalender_OID={tableID}";
            result = ExecuteReaderAndCreateObjects(out dbList, 0, UniLockObjectType.KalenderPeriode, sqlStatement, moreInfo);
            if (result == UniLockDBResult.OK)
            {
                foreach (dbKalenderPeriode kalenderPeriode in dbList)
                {
                    // Any lock type other than Locked is rewritten to NotLocked, so callers only
                    // ever see these two values from this method.
                    if (kalenderPeriode.FastlaastType != CalendarPeriodLockedType.Locked)
                    {
                        kalenderPeriode.FastlaastType = CalendarPeriodLockedType.NotLocked;
                    }
                    kalenderPeriodeList.Add(kalenderPeriode);
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the periods of one calendar that overlap the given range. Unlike
        /// LoadAllKalenderPerioder, a tableID of 0 is an error here and no calendar is looked up.
        /// </summary>
        public UniLockDBResult LoadKalenderPerioder(out List<dbKalenderPeriode> kalenderPeriodeList, long tableID,
            DateTime periodStart, DateTime periodEnd)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objType = UniLockObjectType.KalenderPeriode;
            string moreInfo = "(LoadKalenderPerioder) - SpecialdagsKalender_OID: " + tableID;
            // The list is created before the checks, so even an Error return gives the caller an
            // empty list, not null.
            kalenderPeriodeList = new List<dbKalenderPeriode>();

            if (tableID == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadKalenderPerioder  {0}  SpecialdagsKalender_OID: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, tableID);
                return result;
            }

            // A period is returned if it starts inside [periodStart, periodEnd), ends inside
            // (periodStart, periodEnd], or covers the whole range. For example, with a range of 10
            // to 20, a period 5 to 25 is matched only by the third clause. Only periods whose
            // SpecialdagsKalender_OID equals tableID are returned.
            string sqlStatement = string.Format("SELECT * FROM {0} " +
                "WHERE SpecialdagsKalender_OID={7} AND ((Start >= {1} AND Start < {2}) OR " +
                "(Slut > {3} AND Slut <= {4}) OR " +
                "(Start <= {5} AND Slut >= {6}))",
                UTDatabase.TableNameFromType(objType),
                SqlFormatting.NormalizeDateTimeToSqlString(periodStart),
                SqlFormatting.NormalizeDateTimeToSqlString(periodEnd),
                SqlFormatting.NormalizeDateTimeToSqlString(periodStart),
                SqlFormatting.NormalizeDateTimeToSqlString(periodEnd),
                SqlFormatting.NormalizeDateTimeToSqlString(periodStart),
                SqlFormatting.NormalizeDateTimeToSqlString(periodEnd),
                tableID);

            List<dbBaseType> dbList = null;
            // Periods are returned as read; the lock-type normalization of LoadAllKalenderPerioder
            // is not applied here.
            result = ExecuteReaderAndCreateObjects(out dbList, 0, objType, sqlStatement, moreInfo);
            if (result == UniLockDBResult.OK)
            {
                foreach (dbKalenderPeriode kalenderPeriode in dbList)
                {
                    kalenderPeriodeList.Add(kalenderPeriode);
                }
            }

            return result;
        }

        #endregion KalenderPeriode

        #region LokalitetsNumre

        /// <summary>
        /// Delete LokalitetsNummer objects.
        /// </summary>
        public UniLockDBResult DeleteLocalityNumber(long localityOrKPunktOID, UniLockObjectType objectType,
            long objectNumberOrOID)
        {
            UniLockObjectType tableObjType = UniLockObjectType.LokalitetsNummer;
            string moreInfo = $"(DeleteLocalityNumber - localityOrKPunktOID: {localityOrKPunktOID}";
            int recordsAffected;
            string sqlStatement = string.Format("DELETE FROM {0} WHERE LokalitetID={1} AND Slags={2} AND " +
                "(ObjektNummer={3} OR ObjektID={3})",
                UTDatabase.TableNameFromType(tableObjType), localityOrKPunktOID, (uint)objectType, objectNumberOrOID);

            UniLockDBResult result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);
            return result;
        }

        /// <summary>
        /// Delete LokalitetsNummer objects.
        /// </summary>
        public UniLockDBResult ReleaseUnusedDasGroupLocalityNumbers()
        {
            UniLockObjectType tableObjType = UniLockObjectType.LokalitetsNummer;

            int recordsAffected;
            // DISTINCT in the subquery does not change which rows NOT IN keeps; the filter on
            // DASType limits the references counted to DAS-group setups.
            string sqlStatement = string.Format("DELETE FROM {0} WHERE Slags={1} AND ObjektID " +
                "NOT IN (SELECT DISTINCT DASGruppe_OID FROM KPunktAlarmSetup WHERE DASType={2})",
                UTDatabase.TableNameFromType(tableObjType), (int)UniLockObjectType.DasGruppe,
                (uint)KPunktAlarmSetup.DAS_Type.DAS_GROUP);

            UniLockDBResult result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, "ReleaseUnusedDasGroupLocalityNumbers");
            return result;
        }

        /// <summary>
        /// Save a class that is derived from dbLokalitetsNummer
        /// </summary>
        public UniLockDBResult SaveLokalitetsNumre(dbLokalitetsNummer lokalitetsNummer)
        {
            UniLockDBResult result = UniLockDBResult.Error;
            UniLockObjectType objType = UniLockObjectType.LokalitetsNummer;
            // The null-conditional operator lets moreInfo be built before the null check.
            string moreInfo = $"(SaveLokalitetsNumre - Lokalitet_OID: {lokalitetsNummer?.LokalitetOid}";

            if (null == lokalitetsNummer)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLokalitetsNumre  {0}  LokalitetsNummer",
                    ULServerStringResources.DataLayerManagerType_Trace5);
                return result;
            }

            if (lokalitetsNummer.LokalitetOid == 0)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveLokalitetsNumre  {0}  Lokalitet_OID: {1}",
                    ULServerStringResources.DataLayerManagerType_Trace9, lokalitetsNummer.LokalitetOid);
                return result;
            }

            string deleteQueryString = $"LokalitetID={lokalitetsNummer.LokalitetOid} AND " +
                $"Slags={(byte)lokalitetsNummer.Slags} AND (ObjektID={lokalitetsNummer.ObjektOid} " +
                $"OR ObjektNummer={lokalitetsNummer.ObjektNummer})";

            // The delete always runs before the insert, so an existing row for the same object is
            // replaced, not duplicated. The insert runs whatever the delete returned.
            DeleteBaseTypeObjects(DatabaseType.UniLockDataBase, objType, deleteQueryString);

            int recordsAffected = 0;
            string sqlStatement = string.Format("INSERT INTO {0} {1}",
                UTDatabase.TableNameFromType(objType), ValuelistFromType(objType, lokalitetsNummer, UpdateOrInsert.Insert));

            // The returned result is that of the insert only.
            result = ExecuteNonQuery(out recordsAffected, 0, sqlStatement, moreInfo);

            return result;
        }

        #endregion LokalitetsNumre
    }
}
