/*
 * Raw-SQL helpers for data exchanges in the MSSQL data manipulator. SaveDataExchangeSubObjects
 * replaces the stored sub-objects of one object type: it runs DeleteBaseTypeObjects first and
 * inserts only if that succeeds. GetSqlDataExchangesUsingObject builds a SELECT whose columns
 * ReadDataExchangeUsingObject reads back into a caller-supplied OID dictionary, with names
 * formatted by the exchange driver. RarelyUsedKey is a nested usage counter with last-used
 * timestamps.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation {
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator, IDataManipulatorBase {

        /// <summary>
        /// Stops at the first failing insert and returns its result. No transaction is opened here,
        /// so earlier inserts from the same call stay written.
        /// </summary>
        private UniLockDBResult SaveDataExchangeSubObjects<TSubObject>(UniLockObjectType objectType, Dictionary<dbDataExchange, List<TSubObject>> subObjects)
            where TSubObject : dbDataExchangeSubObject
        {
            const string METHOD_NAME = "SaveDataExchangeSubObjects<TSubObject>";

            // This check runs before the delete, so stored rows survive a null dictionary.
            if (subObjects == null) {
                SyvotoTrace.Tracer.TraceError("DataLayerManager::SaveDataExchangeSubObjects<TSubObject>  {0}  subObjects", ULServerStringResources.DataLayerManagerType_Trace5);
                return UniLockDBResult.Error;
            }

            string sqlCmd;
            int rowsAffected;

            // Its result gates the insert loop. With an empty dictionary only this call runs, and
            // its result is returned.
            UniLockDBResult result = DeleteBaseTypeObjects(objectType, string.Empty, 0);

            // just save the sub objects if no error occured
            if (result.IsOk) {
                foreach (KeyValuePair<dbDataExchange, List<TSubObject>> subObjectItem in subObjects) {
                    if (subObjectItem.Value.Any()) {
                        foreach (TSubObject subObject in subObjectItem.Value) {
                            // Each sub-object is changed in place so that its owner key matches
                            // the dictionary key before its values are listed.
                            subObject.DataExchangeOid = subObjectItem.Key.OID;

                            sqlCmd = string.Format("INSERT INTO {0} {1}",
                                                   UTDatabase.TableNameFromType(objectType),
                                                   ValuelistFromType(objectType, subObject));

                            result = ExecuteNonQuery(out rowsAffected, DatabaseType.Mssql, sqlCmd, METHOD_NAME);
                            if (!result.IsOk)
                                return result;
                        }
                    }
                }
            }

            // If the delete fails, its result is returned and the inserts are skipped.
            return result;
        }

        /// <summary>
        /// The WHERE clause is the exchange type AND one equality per secondaryConditions entry on
        /// the joined table. Two entries give three comparisons, and an empty dictionary filters by
        /// type alone. DISTINCT folds an exchange joined to several matching rows into one row. The
        /// selected columns are the ones ReadDataExchangeUsingObject reads.
        /// </summary>
        private string GetSqlDataExchangesUsingObject(DataExchangeType exchangeType, UniLockObjectType secondaryTable, Dictionary<string, object> secondaryConditions)
        {
            string primaryTable = UTDatabase.TableNameFromType(UniLockObjectType.DataExchange);
            string schemaTable = UTDatabase.TableNameFromType(secondaryTable);

            ISqlLogicCondition condition = new SqlLogicCondition(SqlCompareCondition.Equals(primaryTable, "ExchangeType", exchangeType), false);
            foreach (KeyValuePair<string, object> secondaryCondition in secondaryConditions) {
                condition.Append(SqlLogicOperator.And, SqlCompareCondition.Equals(schemaTable, secondaryCondition.Key, secondaryCondition.Value), false);
            }

            string sqlCmd = string.Format("SELECT DISTINCT {0}.OID,{0}.ChannelType,{0}.ChannelNumber FROM {0} INNER JOIN {1} ON {0}.OID={1}.DataExchange_OID WHERE {2} ORDER BY {0}.ChannelNumber", primaryTable, schemaTable, condition.ToString());

            return sqlCmd;
        }

        /// <summary>
        /// Adds to usedByDataExchange without clearing it, so repeated calls accumulate entries.
        /// oid only labels the operation. Exceptions become an Error result carrying the exception,
        /// and the reader is closed in every case.
        /// </summary>
        private UniLockDBResult ReadDataExchangeUsingObject(long oid, DataExchangeType exchangeType, string sql, ref dbOIDDictionary usedByDataExchange)
        {
            DbDataReader reader = null;
            UniLockDBResult result;
            try {
                uint dataExchangeOID;
                int dataExchangeType;
                DataExchangeChannelNumber dataExchangeChannelNumber;

                string operationName = $"(ReadDataExchangeUsingObject - OID: {oid}";

                result = ExecuteReader(out reader, DatabaseType.Mssql, sql, operationName);
                if (result.IsOk) {
                    int ordinal = -1;
                    while (reader.Read()) {
                        dataExchangeOID = 0;
                        dataExchangeType = 0;
                        dataExchangeChannelNumber = default(DataExchangeChannelNumber);
                        // Columns are looked up by name on each row; a missing column leaves that
                        // field at its zero default.
                        if (TryGetColumnOrdinal(reader, "OID", out ordinal)) {
                            dataExchangeOID = (uint)reader.GetInt32(ordinal);
                        }

                        if (TryGetColumnOrdinal(reader, "ChannelType", out ordinal)) {
                            dataExchangeType = reader.GetInt32(ordinal);
                        }

                        if (TryGetColumnOrdinal(reader, "ChannelNumber", out ordinal)) {
                            dataExchangeChannelNumber = (DataExchangeChannelNumber)reader.GetInt32(ordinal);
                        }

                        // Rows with OID zero are skipped, including rows where the OID column was
                        // not found.
                        if (dataExchangeOID != 0) {
                            // exchangeType together with the row's ChannelType picks the driver
                            // info that names the channel number.
                            IExchangeDriverInfo driverInfo = ExchangeDriverInfoFactory.Get(exchangeType, dataExchangeType);
                            usedByDataExchange.Elements.Add(dataExchangeOID, driverInfo.GetCompleteName(dataExchangeChannelNumber));
                        }
                    }
                }
            } catch (System.Exception ex) {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError("DataLayerManager::ReadDataExchangeUsingObject  Exception  {0}", ex.Message);
            } finally {
                CloseReader(reader);
            }

            return result;
        }

        private class RarelyUsedKey
        {
            public uint TimesUsed { get; private set; }

            public DateTime LastUsedPCTime { get; private set; }

            public DateTime? LastUsedKpTime { get; private set; }

            public RarelyUsedKey()
            {
                this.TimesUsed = 0;
                this.LastUsedPCTime = DateTime.MinValue;
                this.LastUsedKpTime = DateTime.MinValue;
            }

            public RarelyUsedKey(uint number, DateTime usedTimePC, DateTime? usedTimeKp)
            {
                this.TimesUsed = number;
                this.LastUsedPCTime = usedTimePC;
                this.LastUsedKpTime = usedTimeKp;
            }

            /// <summary>
            /// TimesUsed always grows, but the timestamps move only when usedTimePC is later than
            /// the stored one. Example: stored PC 10:00 and Kp 09:58; a call with PC 11:00 and Kp
            /// null gives PC 11:00 and Kp null; a later call with PC 10:30 only raises TimesUsed.
            /// </summary>
            public void AddUsage(DateTime usedTimePC, DateTime? usedTimeKp)
            {
                ++this.TimesUsed;
                if (usedTimePC > this.LastUsedPCTime) {
                    this.LastUsedPCTime = usedTimePC;
                    if (usedTimeKp != null) {
                        if (this.LastUsedKpTime == null) {
                            this.LastUsedKpTime = (DateTime)usedTimeKp;
                        } else if (usedTimeKp > this.LastUsedKpTime) {
                            this.LastUsedKpTime = usedTimeKp;
                        }
                    } else {
                        this.LastUsedKpTime = null;
                    }
                }
            }
        }
    }
}
