/*
 * Opens the two Entity Framework contexts on connection strings built from the model resources,
 * and turns LINQ queries into SQL with ToString without running them. The assertions look for
 * table and key-column names in the generated SQL. Their presence shows which tables and columns
 * the navigation properties map to.
 */
using System.Data.Entity.Core.EntityClient;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    // The contexts load the shipped model metadata the way DataLayerOperationFactory names it;
    // building the SQL of a query needs the model and the provider, not a running SQL Server.
    public class EfModelTests
    {
        private static string ConnectionString(string model)
        {
            return new EntityConnectionStringBuilder
            {
                Metadata = $"res://*/_3_DataLayer.DataManipulation.{model}.csdl|res://*/_3_DataLayer.DataManipulation.{model}.ssdl|res://*/_3_DataLayer.DataManipulation.{model}.msl",
                Provider = "System.Data.SqlClient",
                ProviderConnectionString = "Data Source=.;Initial Catalog=UniLock;Integrated Security=True"
            }.ToString();
        }

        [Fact]
        public void DataContextQueriesFollowTheTablesAndTheirRelations()
        {
            using (var context = new UniLockDataContext(ConnectionString("UniLockData")))
            {
                // Navigating to keys and group memberships brings Noegler and PersonGrupper into
                // the SQL; NoegleEjer_OID shows the column used in the key join.
                string sql = context.Personer.Where(p => p.Noegler.Any(k => k.NoegleKode == 42) && p.PersonGroupMembership.Any(m => m.PersonGrupper.Navn == "A")).ToString();
                Assert.Contains("[dbo].[Personer]", sql);
                Assert.Contains("[dbo].[Noegler]", sql);
                Assert.Contains("[dbo].[PersonGrupper]", sql);
                Assert.Contains("[NoegleEjer_OID]", sql);

                // OfType picks one derived entity type from TaskActions, and its table in the SQL
                // shows where that subtype is mapped.
                string tasks = context.TaskActions.OfType<efTaskActionSharedExceptionPeriod>().Where(a => a.SharedExceptionPeriod_OID == 3).Select(a => a.Task_OID).ToString();
                Assert.Contains("[dbo].[TaskActionSharedExceptionPeriod]", tasks);
            }
        }

        [Fact]
        public void LogContextJoinsEntriesToTheirUniqueTexts()
        {
            using (var context = new LogDbContext(ConnectionString("LogDb")))
            {
                string sql = context.LogEntries.Where(e => e.UniqueLogTextElements.Any(t => t.CIValue == "Door")).ToString();
                Assert.Contains("[dbo].[LogEntryTextElementRelations]", sql);
                Assert.Contains("[UniqueTextID]", sql);
            }
        }
    }
}
