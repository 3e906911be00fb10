/*
 * Helpers for the MSSQL data manipulator that turn UniLock objects into SQL text and run it.
 * ValuelistFromType produces either a full insert command or the comma-separated "column=value"
 * part of an update. The two existence checks pick a key by object category, build a SELECT
 * COUNT(*) over it and run it through ExecuteScalar, reporting the answer through an out bool and
 * the outcome as a UniLockDBResult. Readers map rows into objects, the table helpers clear tables,
 * and the related-object helpers gather timetable-related items into a caller-owned list, keeping
 * one entry per OID.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Text;

    using Syvoto.SharedLibrary.Diagnostics;
    using Syvoto.SharedLibrary.Sql;
    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.SqlGeneration;

    using ULServerStringResources = Syvoto.UniLock.Server.ULServer.ULServerResources.Resources.ULServerStringResources;

    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase
    {
        #region Methods

        /// <summary>
        /// For Insert this returns the complete insert command from SqlCommandGenerator. For any
        /// other update type it returns only the assignment list for an update, built by hand for a
        /// few object types and from the object's column map for the rest. String values are
        /// embedded as literals with each single quote doubled.
        /// </summary>
        private string ValuelistFromType(UniLockObjectType objectType, dbBaseType databaseObject, UpdateOrInsert updateType)
        {
            // Stays null when a type-specific case is reached with an update type other than
            // Update, so the caller receives null.
            string sqlCommand = null;
            if (updateType == UpdateOrInsert.Insert)
            {
                sqlCommand = SqlCommandGenerator.CreateSqlCommandInsert(objectType, databaseObject);
            }
            else
            {
                // Shared head for the hand-built cases. For OID 5 and Navn "O'Brien" it becomes
                // "OID=5, Navn='O''Brien',Aendret=" followed by the normalized date text.
                string specificSql = "OID={0}, Navn='{1}',Aendret={2}";

                switch (objectType)
                {
                    case UniLockObjectType.Kpunkt:
                    case UniLockObjectType.KpunktGruppe:
                        {
                            if (updateType == UpdateOrInsert.Update)
                            {
                                // The casts require the object to derive from the ID, name and DOM
                                // base types. A null Navn is written as an empty quoted string.
                                sqlCommand = string.Format(specificSql,
                                    ((dbBaseTypeID)databaseObject).OID,
                                    (((dbBaseTypeName)databaseObject).Navn ?? string.Empty).Replace("'", "''"),
                                    SqlFormatting.NormalizeDateTimeToSqlString(((dbBaseTypeDOM)databaseObject).Aendret));
                            }

                            break;
                        }
                    case UniLockObjectType.AlarmSetup:
                        {
                            // With the "as" cast, a non-dbAlarmSetup object gives null, and the
                            // property reads in the Update branch would then throw.
                            dbAlarmSetup alarmSetup = databaseObject as dbAlarmSetup;
                            if (updateType == UpdateOrInsert.Update)
                            {
                                var areaOid = alarmSetup.Area_OID;
                                // A missing area is written with the NULL_VALUE constant rather
                                // than a number, so the column can be set to SQL NULL.
                                string areaOidStr = areaOid.HasValue ? areaOid.Value.ToString() : NULL_VALUE;

                                // Placeholders {3} to {17} add the alarm columns to the shared
                                // head. Placeholders wrapped in quotes are emitted as string
                                // literals, and the rest are emitted as the values' own text.
                                sqlCommand = string.Format(specificSql + ",ArbejdstidTidstabel_OID={3},FrakobleAlarmVedArbejdstidStart='{4}',Koebetid={5},BagstopperTidstabel_OID={6},AlarmTilbagemeldingBruges='{7}',PreAlarmVedManuelTilkobling='{8}',PreAlarmTid={9},PreAlarmLydTid={10},PreAlarmPauseTid={11},TidsforskudtTilkoblingBruges='{12}',AlarmTilkoblingsStjernetal={13},ForsinketTilkobling={14},DisarmByKeyAndPin='{15}',DisarmByMasterKeysOnly='{16}',Area_OID={17}",
                                    alarmSetup.OID,
                                    (alarmSetup.Navn ?? string.Empty).Replace("'", "''"),
                                    SqlFormatting.NormalizeDateTimeToSqlString(alarmSetup.Aendret),
                                    alarmSetup.ArbejdsTidstabel_OID,
                                    alarmSetup.FrakobleVedArbejdstidStart,
                                    alarmSetup.Koebetid,
                                    alarmSetup.BagstopperTidstabel_OID,
                                    alarmSetup.TilbagemeldingAktiv,
                                    alarmSetup.PrealarmManuelTilkobling,
                                    alarmSetup.PreAlarmTid,
                                    alarmSetup.PrealarmOntid,
                                    alarmSetup.PrealarmOfftid,
                                    alarmSetup.TidsforskudtTilkoblingTilladt,
                                    alarmSetup.StjernetalManuelTilkobling,
                                    alarmSetup.ForsinketTilkobling,
                                    alarmSetup.DisarmByKeyAndPin,
                                    alarmSetup.DisarmByMasterKeysOnly,
                                   areaOidStr);
                            }

                            break;
                        }
                    case UniLockObjectType.AneToolConfiguration:
                        {
                            // This configuration is read from a dbAlarmSetup object, so the same
                            // cast rule applies as in the AlarmSetup case.
                            dbAlarmSetup alarmSetup = databaseObject as dbAlarmSetup;
                            if (updateType == UpdateOrInsert.Update)
                            {
                                // This list does not start with the shared OID/Navn/Aendret head.
                                // DASType is written as its numeric byte value.
                                sqlCommand = string.Format("UdlaeserFunktion={1},TilbagemeldingIndgangAktiv='{2}',TilbagemeldingIndgang={3},AlarmUdgangAktiv='{4}',AlarmUdgang={5},PreAlarmUdgangAktiv='{6}',PreAlarmUdgang={7},ForsinketOplaasningAktiv='{8}',ForsinketOplaasning={9},StjernetalTotalAktiv='{10}',StjernetalTotal={11},DASType={12},DASGruppe_OID={13},GulLysdiode={14},DisarmByKeyAndPin='{15}',DisarmByMasterKeysOnly='{16}'",
                                           alarmSetup.KPunkt_OID,
                                           alarmSetup.UdlaeserFunktion,
                                           alarmSetup.TilbagemeldingIndgangAktiv,
                                           alarmSetup.TilbagemeldingIndgang,
                                           alarmSetup.AlarmUdgangAktiv,
                                           alarmSetup.AlarmUdgang,
                                           alarmSetup.PreAlarmUdgangAktiv,
                                           alarmSetup.PreAlarmUdgang,
                                           alarmSetup.ForsinketOplaasningAktiv,
                                           alarmSetup.ForsinketOplaasningstid,
                                           alarmSetup.StjernetalTotalTilkoblingAktiv,
                                           alarmSetup.StjernetalTotalTilkobling,
                                           (byte)alarmSetup.DASType,
                                           alarmSetup.DASGruppe_OID,
                                           alarmSetup.GulLysdiodeStatus,
                                           alarmSetup.DisarmByKeyAndPin,
                                           alarmSetup.DisarmByMasterKeysOnly);
                            }

                            break;
                        }
                    default:
                        {
                            // Generic path: every entry in the object's column map becomes "Key="
                            // followed by the value as rendered by AddColumnObject, in the map's
                            // enumeration order.
                            StringBuilder sql = new StringBuilder();
                            foreach (KeyValuePair<string, object> pair in databaseObject.m_ColumnNameObjects)
                            {
                                sql.Append(string.Format("{0}=", pair.Key));
                                if (pair.Value is string)
                                {
                                    // Only string values get their quotes doubled here. Other
                                    // values go to AddColumnObject unchanged.
                                    string fixSingleQuote = ((string)(pair.Value)).Replace("'", "''");
                                    SqlCommandGenerator.AddColumnObject(ref sql, fixSingleQuote, false, false);
                                }
                                else
                                {
                                    SqlCommandGenerator.AddColumnObject(ref sql, pair.Value, false, false);
                                }
                            }

                            // Remove last comma
                            sql.Remove(sql.Length - 1, 1);

                            // Removing the final character assumes at least one column entry was
                            // written. With an empty map the builder length is zero, and Remove is
                            // called with index -1.
                            sqlCommand = sql.ToString();
                        }

                        break;
                }
            }

            return sqlCommand;
        }

        /// <summary>
        /// Checks whether a DOM or POM object already has a row. DOM types are matched on OID
        /// alone, and the three supported POM types are matched on their composite key. The out
        /// flag is false unless the count query returns a value above zero.
        /// </summary>
        private UniLockDBResult DomObjectExist(dbBaseTypeDOM databaseObject, UniLockObjectType objectType, out bool result)
        {
            result = false;

            // The trace text is built from databaseObject.OID before any other check runs.
            string traceExInfo = string.Format("(ObjectExist - OID/Type: {0}/{1}", databaseObject.OID, objectType);

            UnilockObjectTypeCategory typeCategory = GetTypeCategory(objectType);
            // Every category other than DOM and POM is rejected before any SQL is built.
            if (typeCategory != UnilockObjectTypeCategory.DOM && typeCategory != UnilockObjectTypeCategory.POM)
            {
                return UniLockDBResult.NotSupported;
            }

            if (databaseObject == null)
            {
                return UniLockDBResult.Error;
            }

            string sqlCommandExist = null;
            UniLockDBResult dbResult = UniLockDBResult.Error;
            switch (typeCategory)
            {
                case UnilockObjectTypeCategory.DOM:
                    {
                        // DOM rows are identified by OID in the table that UTDatabase maps the
                        // type to.
                        sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE OID={1}", UTDatabase.TableNameFromType(objectType), databaseObject.OID);
                        break;
                    }

                case UnilockObjectTypeCategory.POM:
                    {
                        switch (objectType)
                        {
                            // Each POM case casts to its concrete type and returns Error if the
                            // object is of another class. The key is the control point together
                            // with the input number.
                            case UniLockObjectType.InputOpsaetning:
                                {
                                    dbInputOpsaetning input = databaseObject as dbInputOpsaetning;
                                    if (input == null)
                                    {
                                        return UniLockDBResult.Error;
                                    }

                                    sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE KPunkt_OID={1} AND Indgang={2}", UTDatabase.TableNameFromType(objectType), input.KPunkt_OID, input.Indgang);
                                    break;
                                }

                            case UniLockObjectType.OutputOpsaetning:
                                {
                                    dbOutputOpsaetning output = databaseObject as dbOutputOpsaetning;
                                    if (output == null)
                                    {
                                        return UniLockDBResult.Error;
                                    }

                                    // Output rows are keyed by control point plus output number,
                                    // mirroring the input case.
                                    sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE KPunkt_OID={1} AND Udgang={2}", UTDatabase.TableNameFromType(objectType), output.KPunkt_OID, output.Udgang);
                                    break;
                                }

                            case UniLockObjectType.OperatoerModulRettighed:
                                {
                                    dbOperatoerModulRettighed operatorModuleRight = databaseObject as dbOperatoerModulRettighed;
                                    if (operatorModuleRight == null)
                                    {
                                        return UniLockDBResult.Error;
                                    }

                                    // Operator module rights are keyed by the operator and program
                                    // module pair.
                                    sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Operatoer_OID={1} AND ProgramModul_OID={2}", UTDatabase.TableNameFromType(objectType), operatorModuleRight.OperatorOid, operatorModuleRight.ProgramModuleOid);
                                    break;
                                }

                            default:
                                {
                                    // A POM type outside these three is reported as NotSupported,
                                    // the same result as an unsupported category.
                                    return UniLockDBResult.NotSupported;
                                }
                        }

                        break;
                    }
            }

            try
            {
                object objectDB;
                // ExecuteScalar reports its own outcome. A failing result is traced but not
                // returned early, so the flag is still read from whatever value came back.
                dbResult = ExecuteScalar(out objectDB, DatabaseType.MSSQL_UniLock, sqlCommandExist, traceExInfo);
                if (dbResult != UniLockDBResult.OK)
                {
                    SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectExist  {0}  sql: {1}", ULServerStringResources.DataLayerManagerType_Trace10, sqlCommandExist);
                }

                if (objectDB != null)
                {
                    // The unboxing cast relies on COUNT(*) coming back from SQL Server as an int.
                    // Any count of one or more counts as existing.
                    result = (int)objectDB > 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed unboxing, turns into Error with the exception
                // attached. The out flag keeps its last value.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::DOMObjectExist  Exception  {0}", ex.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Existence check for SPOM objects, which have no single OID key. Each supported type has
        /// its own natural key, such as list plus element, table plus date range, or person plus
        /// group. The key is turned into a COUNT(*) query, and the flag is set only when the query
        /// succeeds with a count above zero.
        /// </summary>
        private UniLockDBResult SpecializedObjectExist(dbBaseType baseTypeObject, UniLockObjectType objectType, out bool result)
        {
            result = false;
            // Starts as Error, so SPOM types without a case below, and a ProgramSetup object of
            // the wrong class, end with Error rather than NotSupported.
            UniLockDBResult dbResult = UniLockDBResult.Error;

            if (GetTypeCategory(objectType) != UnilockObjectTypeCategory.SPOM)
            {
                return UniLockDBResult.NotSupported;
            }

            try
            {
                string sqlCommandExist = string.Empty;
                string traceExInfo;

                // Key fields are read while holding the object's monitor, so other code that locks
                // the same object cannot change them halfway through building the query. The query
                // itself runs after the lock is released.
                lock (baseTypeObject)
                {
                    switch (objectType)
                    {
                        case UniLockObjectType.Liste:
                            {
                                // Casts here are direct, so an object of the wrong class throws
                                // InvalidCastException, which the outer catch turns into the
                                // returned result.
                                traceExInfo = string.Format("(ListElementExist - ListeID/Element_OID: {0}/{1}", ((dbListe)baseTypeObject).ListOid, ((dbListe)baseTypeObject).ElementOid);

                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE ListeID={1} AND Element_OID={2}", UTDatabase.TableNameFromType(objectType), ((dbListe)baseTypeObject).ListOid, ((dbListe)baseTypeObject).ElementOid);

                                break;
                            }

                        case UniLockObjectType.Prioritet:
                            {
                                traceExInfo = string.Format("(PrioritetsListElementExist - ListeID/Prioritet/Element_OID: {0}/{1}", ((dbPrioritet)baseTypeObject).ListeID, ((dbPrioritet)baseTypeObject).Prioritet, ((dbPrioritet)baseTypeObject).ElementOid);

                                // Priority list entries count as existing when the list already
                                // has an entry at that priority, whatever the element is.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE ListeID={1} AND Prioritet={2}", UTDatabase.TableNameFromType(objectType), ((dbPrioritet)baseTypeObject).ListeID, ((dbPrioritet)baseTypeObject).Prioritet);

                                break;
                            }

                        case UniLockObjectType.GyldighedsPeriode:
                            {
                                traceExInfo = "(GyldighedsPeriodeExist)";

                                // A validity period matches only when the table and both the start
                                // and end date-times are equal after normalization.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Tabel_OID={1} AND FraDatoTid={2} AND TilDatoTid={3}",
                                                                UTDatabase.TableNameFromType(objectType),
                                                                ((dbGyldighedsPeriode)baseTypeObject).TableOid,
                                                                SqlFormatting.NormalizeDateTimeToSqlString(((dbGyldighedsPeriode)baseTypeObject).FromDateTime),
                                                                SqlFormatting.NormalizeDateTimeToSqlString(((dbGyldighedsPeriode)baseTypeObject).ToDateTime));

                                break;
                            }

                        case UniLockObjectType.TidsPeriode:
                            {
                                traceExInfo = "(TidsPeriodeExist)";

                                // Day enums are written as their integer values and times through
                                // the shared date normalization, so all six key parts must match.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Tabel_OID={1} AND StartTid={2} AND StartDag={3} AND SlutTid={4} AND SlutDag={5}",
                                                            UTDatabase.TableNameFromType(objectType),
                                                            ((dbTidsPeriode)baseTypeObject).TabelOid,
                                                            SqlFormatting.NormalizeDateTimeToSqlString(((dbTidsPeriode)baseTypeObject).StartTid),
                                                            (int)((dbTidsPeriode)baseTypeObject).StartDag,
                                                            SqlFormatting.NormalizeDateTimeToSqlString(((dbTidsPeriode)baseTypeObject).SlutTid),
                                                            (int)((dbTidsPeriode)baseTypeObject).SlutDag);

                                break;
                            }

                        case UniLockObjectType.TidstabelUndtagelse:
                            {
                                traceExInfo = "(TidstabelUndtagelseExist)";

                                // Timetable exceptions are keyed by timetable plus priority, so
                                // two exceptions cannot share a priority within one timetable.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Tidstabel_OID={1} AND Prioritet={2}",
                                                            UTDatabase.TableNameFromType(objectType),
                                                            ((dbTidstabelUndtagelse)baseTypeObject).TidstabelOID,
                                                            ((dbTidstabelUndtagelse)baseTypeObject).Prioritet);

                                break;
                            }

                        case UniLockObjectType.SikkerhedsniveauSkift:
                            {
                                traceExInfo = "(SikkerhedsniveauSkiftExist)";

                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Tabel_OID={1} AND Dag={2} AND Tid={3}",
                                                            UTDatabase.TableNameFromType(objectType),
                                                            ((dbSikkerhedsniveauSkift)baseTypeObject).TabelOid,
                                                            (int)((dbSikkerhedsniveauSkift)baseTypeObject).Dag,
                                                            SqlFormatting.NormalizeDateTimeToSqlString(((dbSikkerhedsniveauSkift)baseTypeObject).Tid));

                                break;
                            }

                        case UniLockObjectType.EffektivAdgangsRettighed:
                            {
                                traceExInfo = "(EffektivAdgangsRettighedExist)";

                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE KPunkt_OID={1} AND Person_OID={2}",
                                                            UTDatabase.TableNameFromType(objectType),
                                                            ((dbEffektivAdgangsRettighed)baseTypeObject).KPunktOid,
                                                            ((dbEffektivAdgangsRettighed)baseTypeObject).PersonOid);

                                break;
                            }

                        case UniLockObjectType.FeltVisningsNavn:
                            {
                                traceExInfo = "(FeltVisningsNavnExist)";

                                // Display names are keyed by the culture's integer value and the
                                // field number.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Culture={1} AND FeltNr={2}",
                                                            UTDatabase.TableNameFromType(objectType),
                                                            (int)((dbFeltVisningsNavn)baseTypeObject).Culture,
                                                            ((dbFeltVisningsNavn)baseTypeObject).FeltNr);

                                break;
                            }

                        case UniLockObjectType.KalenderPeriode:
                            {
                                traceExInfo = "(KalenderperiodeExist)";

                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE SpecialdagsKalender_OID={1} AND Start={2} AND Slut={3}",
                                    UTDatabase.TableNameFromType(objectType),
                                    ((dbKalenderPeriode)baseTypeObject).SpecialdagsKalender_OID,
                                    SqlFormatting.NormalizeDateTimeToSqlString(((dbKalenderPeriode)baseTypeObject).Start),
                                    SqlFormatting.NormalizeDateTimeToSqlString(((dbKalenderPeriode)baseTypeObject).Slut));

                                break;
                            }

                        case UniLockObjectType.LokalitetsNummer:
                            {
                                traceExInfo = "(LokalitetsNummerExist)";

                                // Slags and ObjektID are written inside quotes, so they are
                                // compared as string literals. Slags is first converted to its
                                // byte value.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE LokalitetID={1} AND Slags='{2}' AND ObjektID='{3}'",
                                    UTDatabase.TableNameFromType(objectType),
                                    ((dbLokalitetsNummer)baseTypeObject).LokalitetOid,
                                    (byte)((dbLokalitetsNummer)baseTypeObject).Slags,
                                    ((dbLokalitetsNummer)baseTypeObject).ObjektOid);

                                break;
                            }

                        case UniLockObjectType.ProgramSetup:
                            {
                                traceExInfo = "(ProgramSetupExist)";

                                // ProgramSetup supplies its own select text through
                                // GetSelectSqlString. If the cast fails, the command stays empty
                                // and no query runs.
                                dbProgramSetup progamSetup = baseTypeObject as dbProgramSetup;
                                if (progamSetup != null)
                                {
                                    sqlCommandExist = progamSetup.GetSelectSqlString(UTDatabase.TableNameFromType(objectType));
                                }

                                break;
                            }

                        case UniLockObjectType.LogSearch:
                            {
                                traceExInfo = "(LogSearchExist)";

                                // Saved log searches are keyed by the owning program setup and the
                                // search type's integer value.
                                sqlCommandExist = string.Format(
                                    "SELECT COUNT(*) FROM {0} WHERE ProgramSetupOID={1} AND Type={2}",
                                    UTDatabase.TableNameFromType(objectType),
                                    ((dbLogSoegning)baseTypeObject).ProgramSetupOid,
                                    (int)((dbLogSoegning)baseTypeObject).Type);
                                break;
                            }

                        case UniLockObjectType.GroupAccessRightValidityPeriod:
                            {
                                traceExInfo = "(GroupAccessRightValidityPeriodExist)";

                                // Group validity periods are keyed by the person and person group
                                // pair.
                                sqlCommandExist = string.Format("SELECT COUNT(*) FROM {0} WHERE Person_OID={1} AND PersonGroup_OID={2}",
                                    UTDatabase.TableNameFromType(objectType),
                                    ((dbGroupAccessRightValidityPeriods)baseTypeObject).Person_OID,
                                    ((dbGroupAccessRightValidityPeriods)baseTypeObject).PersonGroup_OID);
                                break;
                            }

                        default:
                            {
                                return dbResult;
                            }
                    }
                }

                // The empty-string check skips execution when no command was built, leaving
                // dbResult at Error and the flag false.
                if (sqlCommandExist.Length > 0)
                {
                    object objectDB;
                    dbResult = ExecuteScalar(out objectDB, DatabaseType.MSSQL_UniLock, sqlCommandExist, traceExInfo);
                    // Unlike DomObjectExist, the count is read only when ExecuteScalar reports OK.
                    if (dbResult == UniLockDBResult.OK && objectDB != null)
                    {
                        result = (int)objectDB > 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is attached to whatever result dbResult held at that point, which
                // is Error unless ExecuteScalar had already returned.
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SpecializedObjectExist  Exception  {0}", ex.Message);
            }

            return dbResult;
        }

        /// <summary>
        /// Convenience overload that wraps raw SQL text in a SqlCommand and disposes that command
        /// once the reader overload has finished with it.
        /// </summary>
        private UniLockDBResult ExecuteReaderAndCreateObjects(out List<dbBaseType> databaseObjects, DatabaseType dbType, UniLockObjectType objectType, string sql, string traceExInfo)
        {
            using (SqlCommand sqlCommand = new SqlCommand(sql))
            {
                return ExecuteReaderAndCreateObjects(out databaseObjects, dbType, objectType, sqlCommand, traceExInfo);
            }
        }

        /// <summary>
        /// Opens a new connection for each call, runs the command as a reader and maps each row
        /// through CreateObjectFromRow for the given object type. The out list is created before
        /// anything else, so callers always get a list.
        /// </summary>
        private UniLockDBResult ExecuteReaderAndCreateObjects(out List<dbBaseType> databaseObjects, DatabaseType dbType, UniLockObjectType objectType, DbCommand dbCommand, string traceExInfo)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            databaseObjects = new List<dbBaseType>();
            try
            {
                // When the connection provider has not been started, the result is Error with no
                // exception attached, and the list is empty.
                if (!DatabaseConnectionProvider.IsStarted)
                {
                    return UniLockDBResult.Error;
                }

                using (DbConnection sqlCon = DatabaseConnectionProvider.CreateConnection(dbType))
                {
                    sqlCon.Open();
                    // The caller's command is bound to this connection and keeps that connection
                    // after it is closed. Its timeout is set to 60 seconds on every call.
                    dbCommand.Connection = sqlCon;
                    dbCommand.CommandTimeout = 60;

                    using (DbDataReader dr = dbCommand.ExecuteReader())
                    {
                        // Map DB-record to object
                        while (dr.Read())
                        {
                            dbBaseType dbObject;
                            CreateObjectFromRow(out dbObject, dr, objectType);
                            // Rows that CreateObjectFromRow leaves as null are skipped rather than
                            // failing the read.
                            if (dbObject != null)
                            {
                                databaseObjects.Add(dbObject);
                            }
                        }
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // The list is not cleared on failure, so it may hold the objects mapped before the
                // exception. SQL errors are traced with the provider's error details and the
                // caller's trace text.
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = sqlEx;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("SqlException  {0}   TraceExInfo: {1}   Errors: {2}", false, 2, sqlEx.ToString(), traceExInfo, DatabaseConnectionProvider.GetSqlExceptionErrors(sqlEx)));
            }
            catch (Exception ex)
            {
                dbResult = UniLockDBResult.Error;
                dbResult.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}   TraceExInfo: {1}", false, 2, ex.ToString(), traceExInfo));
            }

            return dbResult;
        }

        /// <summary>
        /// Clears a table by formatting the table name into the SQL_DELETE_SCRIPT constant and
        /// running the result through ExecuteScalar, whose scalar value is discarded.
        /// </summary>
        private UniLockDBResult EmptyTable(DatabaseType database, string tableName)
        {
            string sqlCommandTrace = string.Format("Delete from {0} ", tableName);
            string sqlCommand = string.Format(SQL_DELETE_SCRIPT, tableName);
            object objectDB;
            return ExecuteScalar(out objectDB, database, sqlCommand, sqlCommandTrace);
        }

        /// <summary>
        /// Empties the table with TRUNCATE TABLE instead of the delete script. The table name is
        /// inserted into the SQL unescaped.
        /// </summary>
        private UniLockDBResult TruncateTable(DatabaseType database, string tableName)
        {
            string sqlCommandTrace = string.Format("Delete from {0} ", tableName);
            string sqlCommand = string.Format("TRUNCATE TABLE {0}", tableName);
            object objectDB;
            return ExecuteScalar(out objectDB, database, sqlCommand, sqlCommandTrace);
        }

        /// <summary>
        /// Appends one item per row to the caller's list. Column 0 is read as an int OID and column
        /// 1 as a string name, and a NULL in either leaves that property at its default. Every item
        /// is stamped with the given object type.
        /// </summary>
        private UniLockDBResult GetItems(string sql, UniLockObjectType objectType, ref List<dbTimetableRelatedObjects> timetableRelatedObjects)
        {
            UniLockDBResult result;

            string sqlCommandTrace = "GetItemsWithTimetablesRelatedToControlpoint";
            DbDataReader dr = null;
            try
            {
                // ExecuteReader hands back an open reader. The finally block disposes it whether
                // reading succeeds or throws.
                result = ExecuteReader(out dr, DatabaseType.MSSQL_UniLock, sql, sqlCommandTrace);
                if (result == UniLockDBResult.OK)
                {
                    // Map DB-record to object
                    while (dr.Read())
                    {
                        dbTimetableRelatedObjects item = new dbTimetableRelatedObjects();

                        if (!dr.IsDBNull(0))
                        {
                            item.OID = dr.GetInt32(0);
                        }

                        if (!dr.IsDBNull(1))
                        {
                            item.Name = dr.GetString(1);
                        }

                        item.ObjectType = objectType;

                        timetableRelatedObjects.Add(item);
                    }
                }
            }
            catch (Exception)
            {
                // Exceptions are swallowed without tracing and become Error. Items already
                // appended stay in the caller's list.
                result = UniLockDBResult.Error;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Merges the elements one by one through AddRelatedObject. An OID that repeats inside the
        /// added list is also kept only once, because each added item is visible to the next check.
        /// </summary>
        private void AddRelatedObjects(ref List<dbTimetableRelatedObjects> timetableRelatedObjects, List<dbTimetableRelatedObjects> addElement)
        {
            foreach (dbTimetableRelatedObjects element in addElement)
            {
                AddRelatedObject(ref timetableRelatedObjects, element);
            }
        }

        private void AddRelatedObject(ref List<dbTimetableRelatedObjects> timetableRelatedObjects, dbTimetableRelatedObjects addElement)
        {
            // Duplicates are detected by OID alone, whatever the object type, and the first entry
            // with a given OID wins. Each check scans the whole list.
            if (timetableRelatedObjects.FirstOrDefault(ro => ro.OID == addElement.OID) == null)
            {
                // add if it not exist
                timetableRelatedObjects.Add(addElement);
            }
        }

        #endregion
    }
}
