/*
 * Ties three server lookups to the data model or to a fake repository. A private helper reads
 * column names from the SSDL store model embedded with the data layer, so table names and columns
 * used in queries can be checked against it. The licence test swaps UnityConfiguration's static
 * container for one holding a fake gateway repository and restores it afterwards. The connector
 * test runs DataRepositoryMssql over a recording SQL provider and compares the SQL text and the
 * parsed identifiers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.License;
using UniLock.Tests.LogsFields;
using Unity;
using Xunit;

namespace UniLock.Tests.Server
{
    public class ServerLookupTests
    {
        /// <summary>The columns of a table in the data database's model that ships with the server.</summary>
        private static string[] Columns(string table)
        {
            // Single throws unless exactly one EntityType carries the table's name. Its Property
            // elements give the column names in model order.
            using (var model = typeof(DataRepositoryMssql).Assembly.GetManifestResourceStream("_3_DataLayer.DataManipulation.UniLockData.ssdl"))
                return XDocument.Load(model).Descendants().Single(e => e.Name.LocalName == "EntityType" && (string)e.Attribute("Name") == table)
                    .Elements().Where(e => e.Name.LocalName == "Property").Select(e => (string)e.Attribute("Name")).ToArray();
        }

        /// <summary>
        /// A control point's used-timetable query (DataRepositoryMssql.GetTimetablesUsedByControlPoint) reads KPunkt_OID,
        /// Tidstabel_OID and IsDeleted of the table it names ControlPointAccessRight. Its SQL goes out through an SqlCommand
        /// (SQL Server only), so the table it names is checked.
        /// </summary>
        [Fact]
        public void AControlPointsUsedTimetableQueryReadsTheEffectiveAccessRights()
        {
            string table = UTDatabase.TableNameFromType(UniLockObjectType.ControlPointAccessRight);

            Assert.Equal("EffektiveAdgangsRettigheder", table);
            // Subset passes when all three names are among the model's columns, and extra columns
            // don't matter. The HashSet compares case-sensitively, so the model's spelling is what
            // is checked.
            Assert.Subset(new HashSet<string>(Columns(table)), new HashSet<string> { "KPunkt_OID", "Tidstabel_OID", "IsDeleted" });
        }

        /// <summary>A licence without a gateway right allows one gateway: its own check counts the gateways the repository holds.</summary>
        [Theory]
        [InlineData(1, DemoReasonFlags.UnknownReason)]
        [InlineData(2, DemoReasonFlags.ExtraGateways)]
        public void TheLicenceCountsTheGateways(int gateways, DemoReasonFlags reason)
        {
            // The licence code resolves the repository through this static container, so the test
            // replaces it and puts the old value back in finally, where later tests see it again.
            var field = typeof(UnityConfiguration).GetField("m_ContainerInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var before = field.GetValue(null);
            var container = new UnityContainer();
            container.RegisterInstance(InterfaceFake<IGatewayRepository>.Create((name, args) =>
            {
                // Every call on the fake writes the case's gateway count into its first argument,
                // but only GetObjectCount answers OK. With one gateway DemoReason stays
                // UnknownReason, and with two it becomes ExtraGateways.
                args[0] = gateways;
                return name == "GetObjectCount" ? UniLockDBResult.OK : null;
            }));
            field.SetValue(null, container);
            try
            {
                var general = new GeneralObjectManipulator(new DomObjectManipulator(), InterfaceFake<IULObjectManipulatorServer>.Create((name, args) => null));
                // The business-layer fake answers only the GeneralObject getter and gives null for
                // every other member.
                var server = InterfaceFake<IBusinessLayerFactory>.Create((name, args) => name == "get_GeneralObject" ? general : null);
                var licence = new LicenseManipulator(server, InterfaceFake<ILicenseRepository>.Create((name, args) => null), InterfaceFake<IAreaMonitoringLogic>.Create((name, args) => null));
                var info = new CfgInformation();

                // The private check is invoked through reflection on a fresh CfgInformation, and
                // its verdict is read back from DemoReason.
                typeof(LicenseManipulator).GetMethod("CheckForViolationOfExtraGateways", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(licence, new object[] { info });

                Assert.Equal(reason, info.DemoReason);
            }
            finally
            {
                field.SetValue(null, before);
            }
        }

        /// <summary>
        /// The Web API's gateway connectors and the server's identifier cache list the connectors by Guid and OID; their table
        /// has no name column.
        /// </summary>
        [Fact]
        public void TheGatewayConnectorsAreListedByGuidAndOid()
        {
            var connectors = new DataTable();
            connectors.Columns.Add("Guid", typeof(Guid));
            connectors.Columns.Add("Oid", typeof(int));
            var guid = Guid.NewGuid();
            // The OID is the connector type's base OID plus one. It is stored as int to match the
            // column and read back as long for the comparison.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.GatewayConnector) + 1;
            connectors.Rows.Add(guid, (int)oid);
            var sql = new List<string>();
            // The provider records each SQL text into sql and answers every query with the
            // connectors table.
            var data = new DataRepositoryMssql(new RecordingSqlProvider(sql, null, text => connectors));

            Assert.True(data.GetIdentifierList(out var identifiers, UniLockObjectType.GatewayConnector).IsOk);

            // Exactly one statement is expected, and it names only Guid and Oid.
            Assert.Equal(new[] { "Select Guid,Oid FROM GatewayConnectors ORDER BY OID" }, sql);
            Assert.Subset(new HashSet<string>(Columns("GatewayConnectors")), new HashSet<string> { "Guid", "OID" });
            // The single identifier must carry the row's Guid and the same OID widened back to
            // long.
            Assert.Equal((guid, oid), identifiers.Select(i => (i.Guid, i.Oid)).Single());
        }
    }
}
