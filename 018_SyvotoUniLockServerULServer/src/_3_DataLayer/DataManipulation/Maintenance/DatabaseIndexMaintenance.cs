/*
 * Runs ALTER INDEX ALL against every table in two databases, using the requested mode. It does the
 * UniLock data context first and the log context second, and opens and disposes each context in
 * turn.
 */
using System;
using System.Data.Entity;

using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance
{
   public class DatabaseIndexMaintenance:IDatabaseIndexMaintenance
   {
      private readonly IDataLayerOperationFactory m_DatabaseProvider;

      public DatabaseIndexMaintenance(IDataLayerOperationFactory databaseProvider)
      {
         m_DatabaseProvider = databaseProvider;
      }

      public void MaintainDatabaseIndexes(IndexMaintenanceType maintenanceType)
      {

         // The enum name is formatted straight into the statement. For example, Rebuild gives
         // ALTER INDEX ALL ON ? Rebuild, and sp_msforeachtable puts each table name in place of
         // the question mark.
         var cmd = string.Format("Exec sp_msforeachtable 'ALTER INDEX ALL ON ? {0}'", maintenanceType);

         using (var unilockContext = m_DatabaseProvider.GetUniLockDataContext())
         {
            // The timeout is set to 3600 seconds for the command over all tables.
            // DoNotEnsureTransaction stops Entity Framework from wrapping the command in a
            // transaction.
            unilockContext.Database.CommandTimeout = (int)TimeSpan.FromHours(1).TotalSeconds;
            unilockContext.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, cmd);
         }

         using (var logContext = m_DatabaseProvider.GetLogDbContext())
         {
            logContext.Database.CommandTimeout = (int)TimeSpan.FromHours(1).TotalSeconds;
            logContext.Database.ExecuteSqlCommand(TransactionalBehavior.DoNotEnsureTransaction, cmd);
         }
      }

      public enum IndexMaintenanceType
      {
         Reorganize,
         Rebuild
      }
   }
}
