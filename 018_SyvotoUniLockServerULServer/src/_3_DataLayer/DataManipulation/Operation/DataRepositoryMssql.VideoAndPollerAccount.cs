/*
 * Stores video cameras with their control point links and poller user accounts in the server
 * database, reads them back, and provides helpers that group person master data and fill base
 * fields from a data reader. Each public method builds SQL text from the table name for an object
 * type and, when writing, a value list built from the object. It then runs that text through
 * ExecuteNonQuery or ExecuteReaderAndCreateObjects on the server database and reports the outcome
 * as a UniLockDBResult. Three of the public methods catch exceptions, trace them and return Error.
 * Saving a camera follows a fixed order: insert the camera row, delete its old link rows, then
 * insert one link row per control point. PopulateBasePart relies on TryGetColumnOrdinal, so a
 * missing or null column leaves that base field unchanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Reflection;
using System.Data;
using System.Transactions;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Syvoto.SharedLibrary.TypeExtensions;
using Z.EntityFramework.Plus;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    /// <summary>Handling database (operations).</summary>    
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository
    {
        #region Video



        /// <summary>Save, Video camera</summary>
        public UniLockDBResult SaveVideoCamera(long videoServerOid, dbVideoCamera videoCamera)
        {
            UniLockDBResult result;
            // objType is reused for the link table later in this method, so the trace and debug
            // text change with the step being run.
            var objType = UniLockObjectType.VIDEO_VIDEOCAMERA;

            try
            {
                // The camera always gets a fresh OID here and is always inserted, never updated.
                // The OID is written back into the passed object, so the caller sees it and the
                // link rows below use it.
                long nextOid;
                GetNextOid(out nextOid, objType);
                videoCamera.OID = nextOid;
                videoCamera.VideoServerOID = videoServerOid;

                var debugInfo = $"SaveVideoCamera - {objType}";
                var cmdText = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, videoCamera, UpdateOrInsert.Insert)}";
                int recordsAffected;
                // Link rows are touched only if the camera insert reported OK. Otherwise the
                // insert result is returned as is.
                result = ExecuteNonQuery(out recordsAffected, DatabaseType.Server, cmdText, debugInfo);

                // Save the videocontrolpoint-camera-relation (first delete potential existing)
                if (result == UniLockDBResult.OK)
                {
                    objType = UniLockObjectType.VIDEO_VIDEOCAMERACONTROLPOINTLINK;
                    // All existing links for this camera OID are removed first, so the inserts
                    // below replace the whole link set rather than adding to it.
                    result = DeleteBaseTypeObjects(objType, "VideoCameraOID", videoCamera.OID);

                    if (result == UniLockDBResult.OK)
                    {
                        // Only the keys of VideoControlpoints.Elements are used, as control point
                        // OIDs. For example, keys 3 and 9 produce two link rows that both carry
                        // the new camera OID.
                        foreach (var controlpointOid in videoCamera.VideoControlpoints.Elements)
                        {
                            var link = new dbVideoCameraControlpointLink();
                            link.VideoCameraOID = videoCamera.OID;
                            link.ControlpointOID = controlpointOid.Key;

                            debugInfo = $"VideoControlpoints - {objType}";
                            cmdText = $"INSERT INTO {UTDatabase.TableNameFromType(objType)} {ValuelistFromType(objType, link, UpdateOrInsert.Insert)}";
                            result = ExecuteNonQuery(out recordsAffected, DatabaseType.Server, cmdText, debugInfo);

                            if (result != UniLockDBResult.OK)
                            {
                                // Stops at the first failed link insert and returns that result.
                                // Links inserted before it are not removed here.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception from OID allocation, SQL building or execution is caught here. The
                // method reports it through the returned result and a trace, not by rethrowing.
                result = UniLockDBResult.Error;
                result.Exception = exc;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveVideoCamera  Exception  {0}", exc.Message);
            }

            return result;
        }

        /// <summary>Load, Video camera control point links</summary>
        public UniLockDBResult LoadVideoCameraControlpointLinks(long searchOid, out List<long> linkedOids, VideoObjectLink searchType)
        {
            // result starts at None, but the checks at the end always replace it with OK or with
            // the failing result.
            var result = UniLockDBResult.None;
            var resultCheck = UniLockDBResult.OK;
            var objType = UniLockObjectType.VIDEO_VIDEOCAMERACONTROLPOINTLINK;

            linkedOids = new List<long>();
            // The list is interpolated as an object, not as its contents, so this text only
            // identifies the call and its search OID.
            var debugInfo = $"DataLayerManagerType:LoadVideoCameraControlpointLinks({searchOid},{linkedOids}...";

            try
            {
                string cmdText = null;
                // For VideoCamera the rows are matched on ControlpointOID and camera OIDs are
                // returned. For ControlPoint the rows are matched on VideoCameraOID and control
                // point OIDs are returned. Any other searchType leaves cmdText null, so nothing is
                // queried and OK is returned with an empty list.
                switch (searchType)
                {
                    case VideoObjectLink.VideoCamera:
                        cmdText = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE ControlpointOID={searchOid}";
                        break;
                    case VideoObjectLink.ControlPoint:
                        cmdText = $"SELECT * FROM {UTDatabase.TableNameFromType(objType)} WHERE VideoCameraOID={searchOid}";
                        break;
                }

                if (!string.IsNullOrEmpty(cmdText))
                {
                    List<dbBaseType> objects;
                    resultCheck = ExecuteReaderAndCreateObjects(out objects, DatabaseType.Server, objType, cmdText, debugInfo);

                    if (resultCheck == UniLockDBResult.OK)
                    {
                        switch (searchType)
                        {
                            case VideoObjectLink.VideoCamera:
                                foreach (var obj in objects)
                                {
                                    // Each object is cast directly, so a reader result that is not
                                    // a link object would throw and be reported as Error by the
                                    // catch below.
                                    var link = (dbVideoCameraControlpointLink)obj;
                                    linkedOids.Add(link.VideoCameraOID);
                                }

                                break;
                            case VideoObjectLink.ControlPoint:
                                foreach (var obj in objects)
                                {
                                    var link = (dbVideoCameraControlpointLink)obj;
                                    linkedOids.Add(link.ControlpointOID);
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result = UniLockDBResult.Error;
                result.Exception = exc;
                resultCheck = result;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadVideoCameraControlpointLinks  Exception  {0}", exc.Message);
            }

            // resultCheck holds the reader result or the exception result. If neither failed, the
            // method returns OK, even when no rows matched.
            if (resultCheck != UniLockDBResult.OK)
            {
                result = resultCheck;
            }
            else
            {
                result = UniLockDBResult.OK;
            }

            return result;
        }

        #endregion

        #region Poller

        /// <summary>Load, Poller user account</summary>
        public UniLockDBResult LoadPollerUserAccount(PollerProgramFunction programFunction, out dbPollerUserAccount pollerUserAccount)
        {
            // Stays null unless a matching account object is found, so callers must check both the
            // result and the out value.
            pollerUserAccount = null;

            var cmdText = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.POLLER_ACCOUNT)} WHERE ProgramFunction={(int)programFunction}";
            List<dbBaseType> dbObjects;
            // This method has no catch of its own, so exceptions from the reader call reach the
            // caller.
            var result = ExecuteReaderAndCreateObjects(out dbObjects, DatabaseType.Server, UniLockObjectType.POLLER_ACCOUNT, cmdText,
                DebugInfo.GetMethodInfo());
            if (result == UniLockDBResult.OK)
            {
                // The first object that is a dbPollerUserAccount wins and sets OK. Each object
                // before it that is not an account is traced and sets Error, which a later match
                // overrides.
                foreach (var obj in dbObjects)
                {
                    pollerUserAccount = obj as dbPollerUserAccount;
                    if (pollerUserAccount != null)
                    {
                        result = UniLockDBResult.OK;
                        break;
                    }

                    SyvotoTrace.Tracer.TraceError("DataLayerManager::LoadPollerUserAccount  {0}  userAccount: {1}",
                        ULServerStringResources.DataLayerManagerType_Trace9, obj);
                    result = UniLockDBResult.Error;
                }
            }

            // An empty row list turns any earlier result into EmptyResultSet. A null list makes
            // the check null rather than zero, so the reader's result is kept.
            if (dbObjects?.Count == 0)
            {
                result = UniLockDBResult.EmptyResultSet;
            }

            return result;
        }

        /// <summary>Save, Poller user account</summary>
        public UniLockDBResult SavePollerUserAccount(dbPollerUserAccount pollerUserAccount)
        {
            UniLockDBResult result;

            try
            {
                string cmdText;
                // AccountOid 0 marks a new account. It gets a fresh OID, written back into the
                // object, and is inserted. Any other value updates the row whose OID equals
                // AccountOid.
                if (pollerUserAccount.AccountOid == 0)
                {
                    long nextOid;
                    GetNextOid(out nextOid, UniLockObjectType.POLLER_ACCOUNT);
                    pollerUserAccount.AccountOid = nextOid;

                    cmdText = $"INSERT INTO {UTDatabase.TableNameFromType(UniLockObjectType.POLLER_ACCOUNT)} {ValuelistFromType(UniLockObjectType.POLLER_ACCOUNT, pollerUserAccount, UpdateOrInsert.Insert)}";
                }
                else
                {
                    cmdText = $"UPDATE {UTDatabase.TableNameFromType(UniLockObjectType.POLLER_ACCOUNT)} SET {ValuelistFromType(UniLockObjectType.POLLER_ACCOUNT, pollerUserAccount, UpdateOrInsert.Update)} WHERE OID={pollerUserAccount.AccountOid}";
                }

                var debugInfo = $"SavePollerUserAccount - Function:{pollerUserAccount.ProgramFunction} OID:{pollerUserAccount.AccountOid}";
                int recordsAffected;
                result = ExecuteNonQuery(out recordsAffected, DatabaseType.Server, cmdText, debugInfo);
            }
            catch (Exception exc)
            {
                // A null account, an OID allocation failure or a SQL failure all end here. The
                // caller gets Error with the exception attached.
                result = UniLockDBResult.Error;
                result.Exception = exc;

                SyvotoTrace.Tracer.TraceError("DataLayerManager::SavePollerUserAccount  Exception  {0}", exc.Message);
            }

            return result;
        }

        #endregion

        #region Help functions

        /// <summary>Help-function, generating master data for persons</summary>
        /// <param name="stamdataObjects">Stamdata</param>
        private void GenerateMasterDataForAllPersons(out Dictionary<long, List<dbStamdata>> stamdataObjects)
        {
            var debugInfo = DebugInfo.GetMethodInfo();
            // The dictionary maps Person_OID to all master data rows of that person. A fresh
            // dictionary is created on every call.
            stamdataObjects = new Dictionary<long, List<dbStamdata>>(); 

            var cmdText = $"SELECT * FROM {UTDatabase.TableNameFromType(UniLockObjectType.STAMDATA)}";

            List<dbBaseType> stamdataList;
            // The reader's result is not checked, so the loop relies on stamdataList being filled.
            ExecuteReaderAndCreateObjects(out stamdataList, DatabaseType.Server, UniLockObjectType.STAMDATA, cmdText, debugInfo);

            foreach (var obj in stamdataList)
            {
                // Objects that are not dbStamdata are skipped silently.
                var dao = obj as dbStamdata;
                if (dao != null)
                {
                    if (stamdataObjects.TryGetValue(dao.Person_OID, out var dataList))
                    {
                        dataList.Add(dao);
                    }
                    else
                    {
                        // For example, rows with Person_OID 5, 5 and 7 become {5: [first, second],
                        // 7: [third]}. The assignment below stores a newly created list and just
                        // re-stores an existing one.
                        dataList = new List<dbStamdata> { dao };
                    }
                    stamdataObjects[dao.Person_OID] = dataList;

                }
            }
        }

        /// <summary>Help-function, populate base part</summary>
        private void PopulateBasePart(dbBaseTypeDOM basePart, DbDataReader reader, string columnOid = "OID", string columnName = "Navn", string columnCreated = "Oprettet", string columnUpdated = "Aendret")
        {
            int fieldOrdinal;
            if (!string.IsNullOrEmpty(columnOid) && TryGetColumnOrdinal(reader, columnOid, out fieldOrdinal))
            {
                // The OID column is read as a 32-bit integer and cast to uint, so negative stored
                // values wrap to large unsigned numbers.
                basePart.OID = (uint)reader.GetInt32(fieldOrdinal);
            }
            if (!string.IsNullOrEmpty(columnName) && TryGetColumnOrdinal(reader, columnName, out fieldOrdinal) && !reader.IsDBNull(fieldOrdinal))
            {
                basePart.ObjectName = reader.GetString(fieldOrdinal);
            }
            if (!string.IsNullOrEmpty(columnCreated) && TryGetColumnOrdinal(reader, columnCreated, out fieldOrdinal))
            {
                // CreatedTime and UpdatedTime are read with GetSafeSQLDateTime, on the same
                // found-and-not-null condition as the other fields.
                basePart.CreatedTime = reader.GetSafeSQLDateTime(fieldOrdinal);
            }
            if (!string.IsNullOrEmpty(columnUpdated) && TryGetColumnOrdinal(reader, columnUpdated, out fieldOrdinal))
            {
                basePart.UpdatedTime = reader.GetSafeSQLDateTime(fieldOrdinal);
            }
        }


        /// <summary>
        /// Help function, TryGetColumnOrdinal (without throwing IndexOutOfRangeExceptions because of missing cloumns/ordinals)
        /// </summary>
        /// <param name="reader">Datareader</param>
        /// <param name="columnName">Columnname</param>
        /// <param name="ordinal">Columnordinal (is -1 if the variable is invalid)</param>
        /// <returns>True, if GetOrdinal was successful</returns>
        private bool TryGetColumnOrdinal(DbDataReader reader, string columnName, out int ordinal)
        {
            // -1 is the "not usable" marker, and the return value is derived only from whether
            // ordinal ended up non-negative.
            ordinal = -1;

            try
            {
                ordinal = reader.GetOrdinal(columnName);

                // IsDBNull needs the reader to be positioned on a row, so this helper is meant to
                // be called after Read. A null value counts as not found, just like a missing
                // column.
                if (reader.IsDBNull(ordinal))
                {
                    ordinal = -1;
                }
            }
            catch (IndexOutOfRangeException)
            {
                // Property does not exist
            }
            catch (Exception exc)
            {
                // Other exceptions are only traced. If one comes from IsDBNull after GetOrdinal
                // succeeded, ordinal keeps the found index and the method returns true.
                SyvotoTrace.Tracer.TraceError("DataLayerManager::TryGetColumnOrdinal  Exception  {0}", exc.Message);
            }

            return ordinal >= 0;
        }

        #endregion
    }
}
