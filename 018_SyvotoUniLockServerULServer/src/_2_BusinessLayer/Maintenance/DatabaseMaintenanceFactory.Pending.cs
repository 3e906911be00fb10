/*
 * Builds the maintenance plan for one database. It reads the revision stored in the MachineInfo
 * row, loads the updates recorded as executed, and filters the update factory's steps down to
 * those still pending. The data and log databases get different update factories; the rest of the
 * path is shared.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.LogDb;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance
{
    internal partial class DatabaseMaintenanceFactory : DatabaseMaintenanceBase, IDatabaseMaintenanceFactory
    {
        public const string TABLE_MACHINE_INFO = "MachineInfo";
        /// <summary>
        /// Used both to load the MachineInfo row here and to save it in DatabaseMaintenanceHandler,
        /// so the load and the save always address the same row type.
        /// </summary>
        public const uint OBJECT_TYPE_MACHINE_INFO = 53;

        public DatabaseMaintenanceFactory(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        public DatabaseMaintenance Get(DatabaseType databaseType)
        {
            // Any database type other than Log is treated as the data database.
            IDatabaseUpdateFactory updateFactory = databaseType == DatabaseType.Log
                ? new LogDbUpdateFactory(BizLayerFactory)
                : new DataDbUpdateFactory(BizLayerFactory);

            DateTime currentRevision = LoadDatabaseRevision(databaseType);

            // Before the DatabaseMaintenance table exists the load fails and leaves the dictionary
            // empty; the revision in MachineInfo then decides alone.
            BizLayerFactory.GetDatabaseFactory().GetDataManipulationFactory().MaintenanceManipulator
                .LoadAllExecutedUpdates(databaseType, out Dictionary<DateTime, DatabaseMaintenanceScriptInfo> executedUpdates);

            return new DatabaseMaintenance(currentRevision, executedUpdates, GetPendingUpdates(updateFactory.Get(), currentRevision, executedUpdates));
        }

        /// <summary>
        /// An update is pending when it is newer than the revision the database is at and is not
        /// recorded as executed.
        /// </summary>
        internal static DatabaseUpdateContainer GetPendingUpdates(
            DatabaseUpdateContainer updates,
            DateTime currentRevision,
            IDictionary<DateTime, DatabaseMaintenanceScriptInfo> executedUpdates)
        {
            var pendingUpdates = new DatabaseUpdateContainer(updates.DatabaseType);

            foreach (IDatabaseUpdate update in updates.Updates)
            {
                // Strictly newer: with the database at 2019-01-01, steps 2018-12-01, 2019-01-01,
                // 2019-03-01 and 2019-05-01, and 2019-03-01 recorded as executed, only 2019-05-01
                // is pending. Pending steps keep the order of updates.Updates.
                if (update.Revision > currentRevision && !executedUpdates.ContainsKey(update.Revision))
                {
                    pendingUpdates.Add(update);
                }
            }

            return pendingUpdates;
        }

        /// <summary>
        /// The revision stored in the MachineInfo row; a missing row or value gives DateTime.MinValue.
        /// </summary>
        private DateTime LoadDatabaseRevision(DatabaseType databaseType)
        {
            IRawBaseTypeObject machineInfo;

            // A row that exists but holds no DateTime in DatabaseRevision also falls through to
            // MinValue, which makes every step that is not recorded as executed pending.
            if (RawDataLayer.LoadBaseTypeObject(out machineInfo, OBJECT_TYPE_MACHINE_INFO, databaseType, TABLE_MACHINE_INFO).IsOk &&
                machineInfo != null &&
                machineInfo.TryGetValue(Strings.LogDb.MachineInfo.DatabaseRevision, out object revision) &&
                revision is DateTime)
            {
                return (DateTime)revision;
            }

            return DateTime.MinValue;
        }
    }
}
