/*
 * Reads and writes workfile-database rows for video cameras and their control point links, poller
 * user accounts, the active windows of a program setup and program setup lookups; it also builds a
 * person search-name generator, groups master data by person and fills common base columns from a
 * data reader. Each database method composes SQL text with string.Format, taking the table name
 * from UTDatabase.TableNameFromType and the column values from ValuelistFromType, then runs it
 * through ExecuteNonQuery or ExecuteReaderAndCreateObjects against DatabaseType.Workfile. Outcomes
 * are passed back as UniLockDBResult values, and several methods catch exceptions and return Error
 * with the exception attached rather than throwing. GetPersonNameGenerator throws
 * DataManipulationException instead. SaveVideoCamera and SaveActiveWindows delete the existing
 * child rows before inserting the new ones one row at a time.
 */
using Dapper;
using EntityFramework.Utilities;
using FluentValidation;
using FluentValidation.Resources;
using Ionic.Zlib;
using LinqKit;
using Microsoft.AspNet.SignalR;
using Microsoft.Exchange.WebServices.Data;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersonSearchName;
using Syvoto.UniLock.Common.InterfaceTypes;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.Attributes;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Authorization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Graph;
using Syvoto.UniLock.Common.Types.DataContracts.GraphObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Maresos.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Services;
using Syvoto.UniLock.Common.Types.DataContracts.UserSettings;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.MessageQueue;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Web;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebServices;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Action;
using Syvoto.UniLock.Server.ULServer._4_Api.Message;
using Syvoto.UniLock.Server.ULServer.Security.MultiFactor.Wizard;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>
    /// Class DataManipulatorMssql
    /// </summary>
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        /// <summary>
        /// Always inserts the camera as a new row. It draws a fresh OID, ties the camera to the
        /// given video server, inserts the camera row and then rewrites its control point links.
        /// Links are only written when the camera insert succeeded. Otherwise the insert's result
        /// is returned.
        /// </summary>
        public UniLockDBResult SaveVideoCamera(long videoServerOid, dbVideoCamera videoCamera)
        {
            UniLockDBResult result;

            UniLockObjectType type = UniLockObjectType.VideoCamera;

            // Save the object
            try
            {
                // Get OID
                long nextOid;
                // The OID is assigned before the INSERT because the link rows below must carry the
                // same VideoCameraOID. It is written onto the caller's object, so the caller sees
                // the new OID after the call.
                GetNextOid(out nextOid, type);
                videoCamera.OID = nextOid;
                videoCamera.VideoServerOID = videoServerOid;

                string trace = string.Format("SaveVideoCamera - {0}", type);
                string query = string.Format("INSERT INTO {0} {1}", (UTDatabase.TableNameFromType(type)), ValuelistFromType(type, videoCamera, UpdateOrInsert.Insert));

                int rowsAffected;
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, query, trace);

                if (result == UniLockDBResultEnums.OK)
                {
                    // Insert all control point links
                    type = UniLockObjectType.VideoCameraControlpointLink;

                    // First make sure that there are no old links...
                    result = DeleteBaseTypeObjects(type, dbVideoCameraControlpointLink.ColumnNames.VideoCameraOID_Attribute, videoCamera.OID); 
                    // Links are inserted only when the delete succeeded. If it did not, the
                    // delete's result is what the method returns.
                    if (result == UniLockDBResult.OK)
                    {

                        // The key of each element is used as the control point OID. With no
                        // elements, result stays the OK returned by the delete.
                        foreach (var videoControlpointLink in videoCamera.VideoControlpoints.Elements)
                        {
                            dbVideoCameraControlpointLink videoControlpointObject = new dbVideoCameraControlpointLink();

                            videoControlpointObject.VideoCameraOID = videoCamera.OID;
                            videoControlpointObject.ControlpointOID = videoControlpointLink.Key;

                            trace = string.Format("VideoControlpoints - {0}", type);
                            query = string.Format("INSERT INTO {0} {1}", (UTDatabase.TableNameFromType(type)), ValuelistFromType(type, videoControlpointObject, UpdateOrInsert.Insert));

                            result = ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, query, trace);
                            // Stopping here leaves result holding the failing code, which the
                            // method returns.
                            if (result != UniLockDBResultEnums.OK)
                            {
                                // Break out of the loop and report error
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from OID generation, query building or execution ends up here. The
                // caller gets Error with the exception attached, while only the message is traced.
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveVideoCamera  Exception  {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Returns the OIDs on the opposite side of the link table. Searching by control point OID
        /// returns camera OIDs, and searching by camera OID returns control point OIDs. For
        /// example, with link rows (camera 5, control point 9) and (camera 7, control point 9),
        /// searching control point 9 yields [5, 7]. A searchType not handled by the switch leaves
        /// query null, so nothing is read and linkedOids stays empty.
        /// </summary>
        public UniLockDBResult LoadVideoCameraControlpointLinks(long searchOid, out List<long> linkedOids, VideoObjectLink searchType)
        {
            UniLockDBResult result = UniLockDBResult.None;
            UniLockDBResult readResult = UniLockDBResult.OK;
            UniLockObjectType type = UniLockObjectType.VideoCameraControlpointLink;

            linkedOids = new List<long>();

            string trace = string.Format("DataLayerManagerType:LoadVideoCameraControlpointLinks({0},{1}...", searchOid, linkedOids);

            // Create objects
            try
            {
                string query = null;

                switch (searchType)
                {
                    case VideoObjectLink.SearchControlpointOID:
                        query = string.Format("SELECT * FROM {0} WHERE ControlpointOID={1}", (UTDatabase.TableNameFromType(type)), searchOid);
                        break;

                    case VideoObjectLink.SearchVideoCameraOID:
                        query = string.Format("SELECT * FROM {0} WHERE VideoCameraOID={1}", (UTDatabase.TableNameFromType(type)), searchOid);
                        break;
                }

                if (!string.IsNullOrEmpty(query))
                {
                    List<dbBaseType> objects;
                    readResult = ExecuteReaderAndCreateObjects(out objects, DatabaseType.Workfile, type, query, trace);

                    if (readResult == UniLockDBResult.OK)
                    {
                        switch (searchType)
                        {
                            case VideoObjectLink.SearchControlpointOID:
                                // The foreach casts every returned object to
                                // dbVideoCameraControlpointLink, so an object of another type
                                // would throw InvalidCastException, which is handled by the catch
                                // block below.
                                foreach (dbVideoCameraControlpointLink cur in objects)
                                {
                                    linkedOids.Add(cur.VideoCameraOID);
                                }
                                break;

                            case VideoObjectLink.SearchVideoCameraOID:
                                foreach (dbVideoCameraControlpointLink cur in objects)
                                {
                                    linkedOids.Add(cur.ControlpointOID);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCameraControlpointLinks  Exception  {0}", ex.Message);
            }

            result = (readResult != UniLockDBResult.OK) ? (readResult) : (UniLockDBResult.OK);

            return result;
        }

        /// <summary>
        /// Looks up the account stored for one program function; the enum is sent as its Int32
        /// value. The first row that is a dbPollerUserAccount is returned and ends the loop. A row
        /// of another type is traced and sets Error, but the loop keeps going, so a later matching
        /// row sets OK again.
        /// </summary>
        public UniLockDBResult LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount)
        {
            pollerUserAccount = null;

            string query = string.Format("SELECT * FROM {0} WHERE ProgramFunction={1}", (UTDatabase.TableNameFromType(UniLockObjectType.PollerUserAccount)), (Int32)programFunction);
            List<dbBaseType> objects;
            UniLockDBResult result = ExecuteReaderAndCreateObjects(out objects, DatabaseType.Workfile, UniLockObjectType.PollerUserAccount, query, DebugInfo.GetMethodInfo());

            if (result == UniLockDBResult.OK)
            {
                foreach (dbBaseType cur in objects)
                {
                    dbPollerUserAccount tmp = cur as dbPollerUserAccount;
                    if (tmp != null)
                    {
                        pollerUserAccount = tmp;
                        result = UniLockDBResult.OK;
                        break;
                    }
                    else
                    {
                        SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPollerUserAccount  {0}  userAccount: {1}", ULServerStringResources.DataLayerManagerType_Trace9, cur);
                        result = UniLockDBResult.Error;
                    }
                }
            }

            // An empty result becomes EmptyResultSet, whatever the reader returned. The
            // null-conditional keeps this check from throwing when objects is null.
            if (objects?.Count == 0)
            {
                result = UniLockDBResult.EmptyResultSet;
            }

            return result;
        }

        /// <summary>
        /// AccountOid 0 marks a new account. It gets a fresh OID, written back onto the passed
        /// object, and an INSERT. Any other value updates the row whose OID equals AccountOid.
        /// </summary>
        public UniLockDBResult SavePollerUserAccount(dbPollerUserAccount pollerUserAccount)
        {
            UniLockDBResult result;

            try
            {
                string query;
                // Save the user account
                if (pollerUserAccount.AccountOid == 0)
                {
                    // Get OID
                    long nextOid;
                    GetNextOid(out nextOid, UniLockObjectType.PollerUserAccount);
                    pollerUserAccount.AccountOid = nextOid;

                    query = string.Format("INSERT INTO {0} {1}", (UTDatabase.TableNameFromType(UniLockObjectType.PollerUserAccount)), ValuelistFromType(UniLockObjectType.PollerUserAccount, pollerUserAccount, UpdateOrInsert.Insert));
                }
                else
                {
                    query = string.Format("UPDATE {0} SET {1} WHERE OID={2}", (UTDatabase.TableNameFromType(UniLockObjectType.PollerUserAccount)), ValuelistFromType(UniLockObjectType.PollerUserAccount, pollerUserAccount, UpdateOrInsert.Update), pollerUserAccount.AccountOid);
                }

                string trace = string.Format("SavePollerUserAccount - Function:{0} OID:{1}", pollerUserAccount.ProgramFunction, pollerUserAccount.AccountOid);

                int rowsAffected;
                result = ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, query, trace, 0);


            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePollerUserAccount  Exception  {0}", ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Rows come back sorted by Prioritet, so the list order matches the order
        /// SaveActiveWindows stored them in. On a failed read the list stays empty. The Cast throws
        /// if any returned object is not a dbAktivVindue.
        /// </summary>
        UniLockDBResult LoadActiveWindows(Int64 programSetupOID, out List<dbAktivVindue> activeWindows)
        {
            activeWindows = new List<dbAktivVindue>();

            string selectSQL = string.Format("SELECT * FROM {0} WHERE ProgramOpsaetnings_OID={1} ORDER BY Prioritet", (UTDatabase.TableNameFromType(UniLockObjectType.AktivVindue)), 
                                            programSetupOID);

            List<dbBaseType> baseTypes;
            UniLockDBResult result = ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.Workfile, UniLockObjectType.AktivVindue, selectSQL, "");
            if (result == UniLockDBResult.OK)
            {
                activeWindows = baseTypes.Cast<dbAktivVindue>().ToList();
            }

            return result;
        }
        /// <summary>
        /// Replaces every active window of a program setup. All existing rows for the setup are
        /// deleted, and the list is then inserted in order, with each window's priority taken from
        /// its position.
        /// </summary>
        UniLockDBResult SaveActiveWindows(Int64 programSetupOID, List<dbAktivVindue> activeWindows)
        {
            UniLockDBResult result = UniLockDBResult.OK;

            try
            {
                // First off, delete all previous windows
                string query = string.Format("DELETE FROM {0} WHERE ProgramOpsaetnings_OID={1}", (UTDatabase.TableNameFromType(UniLockObjectType.AktivVindue)), programSetupOID);

                int rowsAffected;
                // The delete's result is not checked, so inserting goes ahead even if it fails.
                ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, query, "", 0);

                // Then add all new ones
                Byte counter = 0;  // The priority
                foreach (var cur in activeWindows)
                {
                    cur.ProgramSetupOID = programSetupOID;
                    // Priorities follow list order starting at zero, so three windows get 0, 1 and
                    // 2. The counter is a Byte, so in the default unchecked context the 257th
                    // window wraps back to 0.
                    cur.Prioritet = counter++;

                    query = string.Format("INSERT INTO {0} {1}", (UTDatabase.TableNameFromType(UniLockObjectType.AktivVindue)), ValuelistFromType(UniLockObjectType.AktivVindue, cur, UpdateOrInsert.Insert));

                    string trace = string.Format("Save active window, ProgramSetup_OID={0:x8}  Priority={1}  Window number={2}", cur.ProgramSetupOID, cur.Prioritet, cur.VinduesNummer);
                    // result is overwritten on each insert, so only the last insert's outcome is
                    // returned. An empty list returns the initial OK.
                    result = ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, query, trace, 0);
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveActiveWindows  Exception  {0}", ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Finds the stored setup matching programSetup and copies its OID onto the passed object,
        /// returning true when one was found. It returns false at once if the first query fails. If
        /// no exact match exists, it retries while ignoring screen resolution.
        /// </summary>
        bool LoadProgramSetupOid(dbProgramSetup programSetup)
        {
            bool foundSetup = false;
            var type = UniLockObjectType.ProgramSetup;

            // Trailing spaces are trimmed on the caller's object before GetSelectSqlString builds
            // the query from it.
            programSetup.PCNavn = programSetup.PCNavn.TrimEnd(' ');

            List<dbBaseType> baseTypes;
            string tableName = UTDatabase.TableNameFromType(type);
            string selectSQL = programSetup.GetSelectSqlString(tableName);
            var result = ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.Workfile, UniLockObjectType.ProgramSetup, selectSQL, "");
            if (!result.IsOkOrEmptyResult)
            {
                return false;
            }

            if (baseTypes.Count == 0)
            {
                // No match was found - But maybe it exists with a different resolution?
                selectSQL = programSetup.GetSelectSqlStringIgnoreResolution(UTDatabase.TableNameFromType(type));
                // The result of this second query is not checked; only the number of returned rows
                // drives what follows.
                ExecuteReaderAndCreateObjects(out baseTypes, DatabaseType.Workfile, UniLockObjectType.ProgramSetup, selectSQL, "");

                // The stored resolution is brought up to date only when exactly one row matched.
                // With several matches, no row is updated, but the first match's OID is still used
                // below.
                if (baseTypes.Count == 1)
                {
                    // The object was found, but with a different resolution - update to the current one
                    selectSQL = string.Format("UPDATE {0} SET {1}={2}, {3}={4} WHERE OID={5}",
                                                tableName, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.ScreenResolutionX), programSetup.ScreenResolutionX,
                                                dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.ScreenResolutionY), programSetup.ScreenResolutionY, ((dbProgramSetup)baseTypes[0]).OID);
                    int rowsAffected;
                    ExecuteNonQuery(out rowsAffected, DatabaseType.Workfile, selectSQL, "", 0);
                }
            }

            // Reached after either query. The first returned row supplies the OID whenever any row
            // matched.
            if (baseTypes.Count > 0)
            {
                foundSetup = true;
                programSetup.OID = ((dbProgramSetup)baseTypes[0]).OID;
            }

            return foundSetup;
        }

        /// <summary>
        /// Builds a search-name generator from two settings sources. The generator type comes from
        /// the stored AutoUdfyldPersonnavn setting. The field layout comes from the
        /// NavnefeltUdfyldning rows, keyed by FeltNr.
        /// </summary>
        IPersonSearchNameGenerator GetPersonNameGenerator()
        {
            dbIndstillingsOmgivelse indstilling;
            var result = LoadIndstillingsOmgivelse(out indstilling);
            // The loaded object is checked rather than the result, so a missing setting throws
            // whatever result the load reported.
            if (indstilling == null)
            {
                throw new DataManipulationException(result, "", "", "");
            }
            AutoGenerateSearchname generatorType = (AutoGenerateSearchname)indstilling.AutoUdfyldPersonnavn;

            List<dbBaseTypeDOM> domObjects;
            result = LoadAllDomObjects(out domObjects, UniLockObjectType.NavnefeltUdfyldning);
            if (!result.IsOkOrEmptyResult)
            {
                throw new DataManipulationException(result, "", "", "");
            }
            int searchNameField = -1;
            int field1 = -1;
            int field2 = -1;
            int field3 = -1;
            string separator1 = String.Empty;
            string separator2 = String.Empty;
            string separator3 = String.Empty;
            // FeltNr 0 names the master-data field that receives the search name. FeltNr 1 to 3
            // name the source fields, each with its leading separator. Other FeltNr values are
            // ignored, duplicate values let the last row win, and unset slots stay -1 with an
            // empty separator.
            foreach (var cur in domObjects.Cast<dbNavnefeltUdfyldning>().ToList())
            {
                switch (cur.FeltNr)
                {
                    case 0:
                        searchNameField = cur.StamdataFeltNr;
                        break;

                    case 1:
                        field1 = cur.StamdataFeltNr;
                        separator1 = cur.LeadingSeparator;
                        break;

                    case 2:
                        field2 = cur.StamdataFeltNr;
                        separator2 = cur.LeadingSeparator;
                        break;

                    case 3:
                        field3 = cur.StamdataFeltNr;
                        separator3 = cur.LeadingSeparator;
                        break;
                }
            }

            return PersonSearchNameGeneratorFactory.GetGenerator(generatorType, searchNameField, field1, field2, field3, separator1, separator2, separator3, true);
        }

        /// <summary>
        /// Loads every master-data row and groups it by Person_OID. For example, rows a and b for
        /// person 4 and row c for person 7 give {4: [a, b], 7: [c]}. Objects that are not
        /// dbStamdata are skipped. The reader's result is not checked.
        /// </summary>
        void GenerateMasterDataForAllPersons(out Dictionary<Int64, List<dbStamdata>> stamdataObjects)
        {
            string trace = DebugInfo.GetMethodInfo();

            stamdataObjects = new Dictionary<long, List<dbStamdata>>();

            string query = string.Format("SELECT * FROM {0}", (UTDatabase.TableNameFromType(UniLockObjectType.StamData)));

            List<dbBaseType> objects;
            ExecuteReaderAndCreateObjects(out objects, DatabaseType.Workfile, UniLockObjectType.StamData, query, trace);

            foreach (var cur in objects)
            {
                var current = cur as dbStamdata;
                if (current != null)
                {
                    List<dbStamdata> domMasterdata;
                    if (stamdataObjects.TryGetValue(current.Person_OID, out domMasterdata))
                    {
                        domMasterdata.Add(current);
                    }
                    else
                    {
                        domMasterdata = new List<dbStamdata>();
                        domMasterdata.Add(current);
                    }

                    // Save back
                    stamdataObjects[current.Person_OID] = domMasterdata;
                }
            }
        }

        #region Utilities

        /// <summary>
        /// Populates the base part of a database object
        /// </summary>
        void PopulateBasePart(dbBaseTypeDOM basePart, DbDataReader reader, string columnOid = dbBaseTypeID.ColumnNames.OID_Attribute, string columnName = dbBaseTypeName.ColumnNames.Navn_Attribute, string columnCreated = dbBaseTypeDateTime.ColumnNames.Oprettet_Attribute, string columnUpdated = dbBaseTypeDateTime.ColumnNames.Aendret_Attribute)
        {
            // OID
            int ordinal;
            // Each column is read only when its name is non-empty and TryGetColumnOrdinal finds a
            // non-NULL value, so callers can pass null or an empty name to skip a part. The OID is
            // read as Int32 and reinterpreted as UInt32 before widening, so a stored -1 becomes
            // 4294967295 rather than -1.
            if (!string.IsNullOrEmpty(columnOid) && TryGetColumnOrdinal(reader, columnOid, out ordinal))
            {
                basePart.OID = (Int64)(UInt32)reader.GetInt32(ordinal);
            }

            // Name
            if (!string.IsNullOrEmpty(columnName) && TryGetColumnOrdinal(reader, columnName, out ordinal))
            {
                if (!reader.IsDBNull(ordinal))
                {
                    basePart.Navn = reader.GetString(ordinal);
                }
            }

            // Create date
            if (!string.IsNullOrEmpty(columnCreated) && TryGetColumnOrdinal(reader, columnCreated, out ordinal))
            {
                basePart.Oprettet = reader.GetSafeSQLDateTime(ordinal);
            }

            // Last updated
            if (!string.IsNullOrEmpty(columnUpdated) && TryGetColumnOrdinal(reader, columnUpdated, out ordinal))
            {
                basePart.Aendret = reader.GetSafeSQLDateTime(ordinal);
            }
        }

        /// <summary>
        /// Returns true only when the reader has the column and its value in the current row is not
        /// NULL, so the reader must already be positioned on a row. DbDataReader.GetOrdinal throws
        /// IndexOutOfRangeException for an unknown column name, which is treated as not found. Any
        /// other exception is traced and also gives false.
        /// </summary>
        bool TryGetColumnOrdinal(DbDataReader reader, string columnName, out int ordinal)
        {
            ordinal = -1;

            try
            {
                ordinal = reader.GetOrdinal(columnName);

                // In case the column exists but the value is NULL, set ordinal to -1 and return false
                if (reader.IsDBNull(ordinal))
                {
                    ordinal = -1;
                }
            }
            catch (IndexOutOfRangeException) 
            {
                // Column not found - do nothing
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::TryGetColumnOrdinal  Exception  {0}", ex.Message);
            }

            return (ordinal >= 0);
        }

        /// <summary>
        /// True only for a value declared by T, so a flags combination that is not itself declared
        /// gives false. Enum.IsDefined throws ArgumentException when T is not an enum or its
        /// underlying type is not Int32.
        /// </summary>
        bool IsValidEnum<T>(Int32 enumValue)
        {
            return Enum.IsDefined(typeof(T), enumValue);
        }

        #endregion // Utilities
    }
}
