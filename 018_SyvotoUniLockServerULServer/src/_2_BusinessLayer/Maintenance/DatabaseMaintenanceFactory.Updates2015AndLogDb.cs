/*
 * Migrates a data database and a log (audit) database to a new schema. On the data side, polling
 * columns are added to LokalitetsForbindelser, and three tables are loaded as raw objects that the
 * steps edit in memory and then save back by OID. The edits copy polling flags from
 * PollingActivity general elements onto connections, matched by a derived old OID. They also move
 * each locality's PollingType onto its connection and clone IP connections for localities whose
 * PollingType is 0. The in-memory steps read Lokaliteter.PollingType and the PollingActivity
 * elements, so dropping that column and deleting those elements must come after them. On the log
 * side, LogEntries is renamed aside and rebuilt, and a cross-reference table and typed element
 * tables cascade from the new log entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    partial class DatabaseMaintenanceFactory
    {
        #region Data DB
        #region 2015-12-07 - 2.0  migration 

        private void MaintainDataDB_20151207_AddPollingActiveToLocalityConnectionTable(DatabaseType dbType)
        {
            // The later steps write PollingAktiv and PollingMetode into loaded connection rows, so
            // these columns must exist before the rows are saved.
            var columns = new List<ColumnSetup>
            {
                new ColumnSetup("PollingAktiv", ULDataType.Bit, true),
                new ColumnSetup("PollingMetode", ULDataType.Int, true),
            };

            SchemaManipulator.AddColumns(dbType, "LokalitetsForbindelser", columns);
        }

        private void MaintainDataDB_20151207_RemoveForeignKeyFromSecurityV2(DatabaseType dbType)
        {
            SchemaManipulator.DropForeignKeys(dbType, "Security_V2", new[] { "FK_Security_V2" });
        }

        private void MaintainDataDB_20151207_DeletePollingMethodColoumnFromLokalitet(DatabaseType dbType)
        {
            // The clone and move steps read locality["PollingType"], so this column has to be
            // dropped only after both have run on the loaded localities.
            SchemaManipulator.DropColumns(dbType, "Lokaliteter", new[] { "PollingType" });
        }

        /// <summary>
        /// The three collections are the shared state of the migration: later steps change them in
        /// place, and the save steps write them back.
        /// </summary>
        private void MaintainDataDB_20151207_LoadRawLocalityConnectionsAndGeneralElementsObjectData(
            out IRawBaseTypeObjects rawLocalityConnections,
            out IRawBaseTypeObjects rawGeneralElements,
            out IRawBaseTypeObjects rawLocalities, 
            DatabaseType dbType)
        {
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalityConnections, (uint)UniLockObjectType.LocalityConnection, dbType, "LokalitetsForbindelser");
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawGeneralElements, (uint)UniLockObjectType.GeneralElement, dbType, "GeneralElement");
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawLocalities, (uint)UniLockObjectType.Locality, dbType, "Lokaliteter");
        }

        private void MaintainDataDB_20151207_AddPollingActiveToLocalityConnections(IRawBaseTypeObjects rawLocalityConnections, IRawBaseTypeObjects rawGeneralElements)
        {
            // The map's key is the old type OID that a connection's own fields derive to, and its
            // value is the stored polling flag.
            var knownLocalityConnections = GetKnownLocalityConnections(rawGeneralElements);

            UpdateConnections(rawLocalityConnections, knownLocalityConnections);
        }

        /// <summary>
        /// Every connection gets a PollingAktiv value: the mapped flag when its derived old OID is
        /// in the map, and true otherwise. A connection whose fields fail to parse derives OID 0,
        /// so it also gets true unless some element stored UserField 0.
        /// </summary>
        private void UpdateConnections(IRawBaseTypeObjects rawLocalityConnections, Dictionary<uint, bool> knownLocalityConnections)
        {
            foreach (var localityConnection in rawLocalityConnections)
            {
                if (knownLocalityConnections.ContainsKey(GetOldTypeOID(localityConnection)))
                    ((IDictionary<string, object>)localityConnection)["PollingAktiv"] = knownLocalityConnections[GetOldTypeOID(localityConnection)];
                else
                {
                    ((IDictionary<string, object>)localityConnection)["PollingAktiv"] = true;
                }
            }
        }

        /// <summary>
        /// Reads PollingMetode from each connection, so it relies on the move step having filled
        /// that field; otherwise ToString on a missing value would throw out of this loop.
        /// </summary>
        private void MaintainDataDB_20151207_SetComportOnTimePolledLocalityConnection(IRawBaseTypeObjects rawLocalityConnections)
        {
            foreach (var localityConnection in rawLocalityConnections)
            {
                if (IsConnectionTimePolledIP(localityConnection))
                    ((IDictionary<string, object>)localityConnection)["COMPort"] = 0;
            }
        }

        /// <summary>
        /// uint.Parse throws on a non-numeric or negative value, and neither this method nor its
        /// caller catches, so one bad row stops the loop.
        /// </summary>
        private static bool IsConnectionTimePolledIP(IRawBaseTypeObject localityConnection)
        {
            return uint.Parse(localityConnection["PollingMetode"].ToString()) == 1 && uint.Parse(localityConnection["ForbindelsesMetode"].ToString()) == 2;
        }

        /// <summary>
        /// Only elements whose GeneralElementType parses to PollingActivity and whose UserField and
        /// BoolValue both parse are kept; others are skipped without a trace. A second element with
        /// the same UserField makes Add throw, which is traced, so the first flag wins.
        /// </summary>
        private static Dictionary<uint, bool> GetKnownLocalityConnections(IRawBaseTypeObjects rawGeneralElements)
        {
            Dictionary<uint, bool> knownLocalityConnections = new Dictionary<uint, bool>();
            
            foreach (var rgElement in rawGeneralElements)
            {
                try
                {
                    GeneralElementType type;
                    int elementType;

                    if (Int32.TryParse(rgElement["GeneralElementType"].ToString(), out elementType))
                    {
                        type = (GeneralElementType) elementType;
                        if (type == GeneralElementType.PollingActivity)
                        {
                            int userField;
                            if (Int32.TryParse(rgElement["UserField"].ToString(), out userField))
                            {
                                uint oldTypeOID = (uint)userField;

                                bool pollingActive;
                                // bool.TryParse accepts only "True" or "False" in any casing, so a
                                // stored value such as "1" leaves the element out of the map.
                                if (bool.TryParse(rgElement["BoolValue"].ToString(), out pollingActive))
                                    knownLocalityConnections.Add(oldTypeOID, pollingActive);                                
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(ex.Message);
                }
            }

            return knownLocalityConnections;
        }

        /// <summary>
        /// Rebuilds the OID the connection had under the older per-port object types. For example,
        /// Serial on COMPort 3 gives the COM base OID plus 3, PlainTextFile adds the port to the
        /// TXTCom base, and IP ignores the port. Other methods, or either field failing to parse,
        /// give 0.
        /// </summary>
        private uint GetOldTypeOID(IRawBaseTypeObject localityConnection)
        {
            uint oldTypeOID = 0;

            int forbindelsesMetode;
            if (!Int32.TryParse(localityConnection["ForbindelsesMetode"].ToString(), out forbindelsesMetode))
                return 0;

            int comport;
            if (!Int32.TryParse(localityConnection["COMPort"].ToString(), out comport))
                return 0;

            switch ((LocalityConnectionType)forbindelsesMetode)
            {
                case LocalityConnectionType.Serial:
                    oldTypeOID = (uint)(UniLockOID.GetBaseOID(UniLockObjectType.COM) + comport);
                    break;
                case LocalityConnectionType.IP:
                    oldTypeOID = (uint)UniLockOID.GetBaseOID(UniLockObjectType.IPCom);
                    break;
                case LocalityConnectionType.PlainTextFile:
                    oldTypeOID = (uint)(UniLockOID.GetBaseOID(UniLockObjectType.TXTCom) + comport);
                    break;
                default:
                    break;
            }
            return oldTypeOID;
        }

        /// <summary>
        /// For each locality with PollingType 0 whose connection uses IP, the connection is cloned
        /// under a fresh OID and the locality is repointed to the clone. The original row is left
        /// for any other localities. If GetNextOid fails, no clone is made. A parse failure is
        /// traced and the loop moves on to the next locality.
        /// </summary>
        private void MaintainDataDB_20151207_CreateToLocalityConnectionsForContinousPolledLocalities(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
        {
            foreach (var locality in localities)
            {
                try
                {
                    if (int.Parse(locality["PollingType"].ToString()) == 0)
                    {
                        // The Where is evaluated anew for each locality, so clones appended on
                        // earlier iterations can also be found here.
                        var connection = localityConnections.Where(lc => uint.Parse(lc["OID"].ToString()) == uint.Parse(locality["LokalitetsForbindelse_OID"].ToString())).FirstOrDefault();

                        long oid;
                        if (connection != null && int.Parse(connection["ForbindelsesMetode"].ToString()) == (int)LocalityConnectionType.IP &&
                            RawDataLayer.GetNextOid(out oid, "LokalitetsForbindelser", (uint)UniLockObjectType.LocalityConnection).IsOk)
                        {
                            // The clone starts as a copy of the matched connection's fields; the
                            // OID is overwritten next so that saving it does not hit the source
                            // row.
                            IRawBaseTypeObject newLocatityConnection = new RawBaseTypeObject(22, connection as RawBaseTypeObject);
                            ((IDictionary<string, object>)newLocatityConnection)["OID"] = oid;
                            ((IDictionary<string, object>)newLocatityConnection)["PollingAktiv"] = true;

                            ((IDictionary<string, object>)locality)["LokalitetsForbindelse_OID"] = oid;

                            // Adding the clone to the shared collection is what makes the later
                            // save step write it to the database.
                            localityConnections.Add(newLocatityConnection);
                        }
                    }                   
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
                }
            }
        }

        /// <summary>
        /// The reset has to come first: connections that no locality references keep PollingMetode
        /// 0 instead of whatever was loaded.
        /// </summary>
        private void MaintainDataDB_20151207_MoveLocalityPollingMetodeToLocalityConnection(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
        {
            SetPollingMetodeDefaultValue(localityConnections);

            SetLocalityConnectionPollingMetode(localityConnections, localities);
        }

        private void SetLocalityConnectionPollingMetode(IRawBaseTypeObjects localityConnections, IRawBaseTypeObjects localities)
        {
            foreach (var locality in localities)
            {
                try
                {
                    // If several localities point to the same connection, each overwrites
                    // PollingMetode, so the last locality enumerated sets the value.
                    var connection = localityConnections.Where(lc => uint.Parse(lc["OID"].ToString()) == uint.Parse(locality["LokalitetsForbindelse_OID"].ToString())).FirstOrDefault();
                    if (connection != null)
                    {
                        ((IDictionary<string, object>)connection)["PollingMetode"] = locality["PollingType"];
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
                }
            }
        }

        private void SetPollingMetodeDefaultValue(IRawBaseTypeObjects localityConnections)
        {
            foreach (var localityconnection in localityConnections)
            {
                try
                {
                    ((IDictionary<string, object>)localityconnection)["PollingMetode"] = 0;
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo(ex.Message));
                }
            }
        }

        /// <summary>
        /// Each row, including any clone appended by the create step, is saved with an OID equality
        /// condition as its match.
        /// </summary>
        private void MaintainDataDB_20151207_SaveDOMLocalityConnections(DatabaseType dbType, IRawBaseTypeObjects rawLocalityConnections)
        {
            foreach (var localityConnection in rawLocalityConnections)
            {
                var equalCondition = SqlCompareCondition.Equals("OID", localityConnection["OID"].ToString());
                RawDataLayerWrapped.SaveBaseTypeObject(localityConnection, dbType, "LokalitetsForbindelser", equalCondition.ToString());
            }
        }

        private void MaintainDataDB_20151207_SaveDOMLocalities(DatabaseType dbType, IRawBaseTypeObjects rawLocalities)
        {
            foreach (var devicelogin in rawLocalities)
            {
                var equalCondition = SqlCompareCondition.Equals("OID", devicelogin["OID"].ToString());
                RawDataLayerWrapped.SaveBaseTypeObject(devicelogin, dbType, "Lokaliteter", equalCondition.ToString());
            }
        }

        /// <summary>
        /// Removes every PollingActivity general element, after which the map builder would find
        /// nothing. This must therefore follow the step that copies their flags.
        /// </summary>
        private void MaintainDataDB_20151207_DeleteUnusedGeneralElements(DatabaseType dbType)
        {
            RawDataLayerWrapped.DeleteBaseTypeObjects(dbType, "GeneralElement", "GeneralElementType", (int)GeneralElementType.PollingActivity);
        }

        /// <summary>
        /// Moves each operator's right from the old (ObjectType, UnderObjektType) pair to the new
        /// pair. If an operator already has the new pair, the old rows are deleted so no duplicate
        /// remains. Otherwise the first old row found is relabelled and saved over its old key. For
        /// example, an operator holding only (old parent, old child) ends with one row of (new
        /// parent, new child).
        /// </summary>
        private void UpgradeUserRight(DatabaseType dbType, uint oldParentRight, uint oldChildRight, uint newParentRight, uint newChildRight)
        {
            IRawBaseTypeObjects rawOperatorRights;
            RawDataLayerWrapped.LoadBaseTypeObjects(out rawOperatorRights, (uint)UniLockObjectType.OperatorRight, dbType, "OperatoerRettigheder");

            // The (int) casts unbox the stored values, so these columns must load as int. The
            // comparisons against uint parameters then widen both sides to long.
            foreach (IGrouping<int, IRawBaseTypeObject> operetorRights in rawOperatorRights.GroupBy(r => (int)r["Operatoer_OID"]))
            {
                if (operetorRights.Any(r => (int)r["ObjectType"] == newParentRight && (int)r["UnderObjektType"] == newChildRight))
                {
                    string where = string.Format("Operatoer_OID={0} AND ObjectType = {1} AND UnderObjektType={2}",
                        operetorRights.Key, oldParentRight, oldChildRight);
                    RawDataLayerWrapped.DeleteBaseTypeObjects(dbType, "OperatoerRettigheder", where);
                }
                else
                {
                    IRawBaseTypeObject right = operetorRights.FirstOrDefault(r => (int)r["ObjectType"] == oldParentRight && (int)r["UnderObjektType"] == oldChildRight);
                    if (right != null)
                    {
                        ((IDictionary<string, object>)right)["ObjectType"] = newParentRight;
                        ((IDictionary<string, object>)right)["UnderObjektType"] = newChildRight;

                        // The condition is built from the old pair because that is the key the row
                        // still has in the database while it is saved with its new values.
                        string where = string.Format("Operatoer_OID={0} AND ObjectType = {1} AND UnderObjektType={2}",
                            operetorRights.Key, oldParentRight, oldChildRight);

                        RawDataLayerWrapped.SaveBaseTypeObject(right, dbType, "OperatoerRettigheder", @where);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region Audit DB

        /// <summary>
        /// LogEntries is renamed first so the name is free for the new table; the rename is issued
        /// against DatabaseType.Log, whatever dbType is passed.
        /// </summary>
        private void MaintainLogDB_CreateLogEntriesNewTable(DatabaseType dbType)
        {
            SchemaManipulator.RenameTable(DatabaseType.Log, "LogEntries", "LogEntriesOld");

            List<ColumnSetup> columns = new List<ColumnSetup>();
            columns.Add(new ColumnSetup("ID", ULDataType.BigInt, false, true));
            columns.Add(new ColumnSetup("PCDateTime", ULDataType.DateTime));
            columns.Add(new ColumnSetup("LogNumber", ULDataType.Int));
            columns.Add(new ColumnSetup("AlarmType", ULDataType.Int));

            string tableName = "LogEntries";
            SchemaManipulator.CreateTable(dbType, tableName, columns);

            // ID is the clustered primary key, and the element tables' foreign keys point at it.
            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName(tableName, "ID"), ULIndexKeyType.ClusteredPrimaryKey, new List<string>() { "ID" });
            SchemaManipulator.AddIndexes(dbType, tableName, index);
        }

        /// <summary>
        /// Maps each new BigInt log entry OID to its old Int OID, and IsConverted marks progress.
        /// The clustered key on the old OID allows one row per old entry.
        /// </summary>
        private void MaintainLogDB_CreateLogEntriesXrefTable(DatabaseType dbType)
        {
            List<ColumnSetup> columns = new List<ColumnSetup>();

            columns.Add(new ColumnSetup("LogEntryOidNew", ULDataType.BigInt, false, true));
            columns.Add(new ColumnSetup("LogEntryOidOld", ULDataType.Int));
            columns.Add(new ColumnSetup("IsConverted", ULDataType.Bit));

            string tableName = "NewAndOldLogXRef";
            SchemaManipulator.CreateTable(dbType, tableName, columns);

            IndexSetup index = new IndexSetup(IndexSetup.GetDefaultName(tableName, "LogEntryOidOld"), ULIndexKeyType.ClusteredPrimaryKey, new List<string>() { "LogEntryOidOld" });
            SchemaManipulator.AddIndexes(dbType, tableName, index);
        }

        private void MaintainLogDB_CreateLogEntryOidElementsTable(DatabaseType dbType)
        {
            string tableName = "LogEntryOidElements";
            ULDataType valueType = ULDataType.BigInt;

            CreateLogEntryElementsTable(dbType, valueType, tableName);
        }

        private void MaintainLogDB_CreateLogEntryNumberElementsTable(DatabaseType dbType)
        {
            string tableName = "LogEntryNumberElements";
            ULDataType valueType = ULDataType.BigInt;

            CreateLogEntryElementsTable(dbType, valueType, tableName);
        }

        private void MaintainLogDB_CreateLogEntryTextElementsTable(DatabaseType dbType)
        {
            string tableName = "LogEntryTextElements";
            // Text values are limited to 4000 characters by the column type.
            ULDataType valueType = ULDataType.NVarChar(4000);

            CreateLogEntryElementsTable(dbType, valueType, tableName);
        }

        private void MaintainLogDB_CreateLogEntryBoolElementsTable(DatabaseType dbType)
        {
            string tableName = "LogEntryBoolElements";
            ULDataType valueType = ULDataType.Bit;

            CreateLogEntryElementsTable(dbType, valueType, tableName);
        }

        private void MaintainLogDB_CreateLogEntryDatetimeElementsTable(DatabaseType dbType)
        {
            string tableName = "LogEntryDatetimeElements";
            ULDataType valueType = ULDataType.DateTime;

            CreateLogEntryElementsTable(dbType, valueType, tableName);
        }

        /// <summary>
        /// Every typed element table shares this shape and differs only in the Value column's type.
        /// The key on (LogEntryID, ItemType) allows one value per item type per log entry. The
        /// foreign key to the log entry table's ID uses cascading actions, so a log entry's changes
        /// carry through to its elements.
        /// </summary>
        private void CreateLogEntryElementsTable(DatabaseType dbType, ULDataType dataType, string tableName)
        {
            List<ColumnSetup> columns = new List<ColumnSetup>();
            columns.Add(new ColumnSetup("LogEntryID", ULDataType.BigInt));
            columns.Add(new ColumnSetup("ItemType", ULDataType.Int));
            columns.Add(new ColumnSetup("Value", dataType));

            SchemaManipulator.CreateTable(dbType, tableName, columns);

            // The index name is derived from "ID", although the key covers LogEntryID and
            // ItemType.
            IndexSetup pk = new IndexSetup(IndexSetup.GetDefaultName(tableName, "ID"), ULIndexKeyType.ClusteredPrimaryKey, new List<string>() { "LogEntryID", "ItemType" });

            SchemaManipulator.AddIndexes(dbType, tableName, pk);

            ForeignKeySetup fk = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, 
                ForeignKeySetup.GetDefaultName(tableName, "ID"), "LogEntryID", 
                UTDatabase.TableNameFromType(UniLockObjectType.LogEntry, false), "ID");

            SchemaManipulator.AddForeignKeys(dbType, tableName, fk);
        }

        #endregion
    }
}
