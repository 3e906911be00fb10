using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Sessions;
using Xunit;

namespace UniLock.Tests.ServerMaintenance
{
    // The maintenance classes are internal to the server; the test reaches them the way the
    // update factory itself finds its steps, by reflection over the server assembly.
    public class DataDbUpdateTests
    {
        private const string MaintenanceNamespace = "Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance";

        private static readonly Assembly Server = typeof(ClientSessions).Assembly;

        private static List<DateTime> Revisions(object container)
        {
            var updates = (IEnumerable)container.GetType().GetProperty("Updates").GetValue(container);
            return updates.Cast<object>().Select(u => (DateTime)u.GetType().GetProperty("Revision").GetValue(u)).ToList();
        }

        [Fact]
        public void DataDatabaseMaintenanceRunsEveryStepNewerThanTheDatabaseAndNotYetExecuted()
        {
            Type factoryType = Server.GetType(MaintenanceNamespace + ".DataDb.DataDbUpdateFactory", true);
            object factory = Activator.CreateInstance(factoryType, new object[] { null });
            object allUpdates = factoryType.GetMethod("Get").Invoke(factory, null);

            List<DateTime> all = Revisions(allUpdates);
            int stepTypes = Server.GetTypes().Count(t => t.Namespace == MaintenanceNamespace + ".DataDb" && t.Name.StartsWith("Update_DataDb_"));
            Assert.Equal(stepTypes, all.Count);
            Assert.Equal(new DateTime(2010, 6, 25), all.First());

            var executed = new Dictionary<DateTime, DatabaseMaintenanceScriptInfo> { { new DateTime(2019, 5, 18), new DatabaseMaintenanceScriptInfo() } };
            MethodInfo getPending = Server.GetType(MaintenanceNamespace + ".DatabaseMaintenanceFactory", true)
                .GetMethod("GetPendingUpdates", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
            List<DateTime> pending = Revisions(getPending.Invoke(null, new object[] { allUpdates, new DateTime(2019, 5, 16), executed }));

            Assert.Equal(all.Where(r => r > new DateTime(2019, 5, 16) && r != new DateTime(2019, 5, 18)), pending);
            Assert.Contains(new DateTime(2019, 10, 29), pending);
        }
    }
}
