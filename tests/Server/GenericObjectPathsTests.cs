/*
 * Exercises the generic object paths of the data layer without a database. The first test sends
 * list, load and delete for persons, person groups and control points through DataRepositoryMssql
 * over a RecordingSqlProvider, and checks the SQL each sends. The second test puts a Unity
 * container into UnityConfiguration's static field, holding timetable and gateway repositories
 * whose operation factories count requests for an EF context. It then checks that
 * GeneralObjectManipulator sends timetable and locality OID lists to the matching repository.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Gateways;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture;
using Unity;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The generic object list, load and delete of the server's data layer, with the SQL they send recorded.</summary>
    public class GenericObjectPathsTests
    {
        [Fact]
        public void OidListLoadAndDeleteOfPersonsGroupsAndControlPointsReachTheirTables()
        {
            var sql = new List<string>();
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(sql, null));

            // Each object type is paired with the table its statements must name.
            foreach (var (type, table) in new[] { (UniLockObjectType.Person, "Personer"), (UniLockObjectType.PersonGruppe, "PersonGrupper"), (UniLockObjectType.KPunkt, "KPunkter") })
            {
                long oid = UniLockOID.GetBaseOID(type) + 1;
                // Cleared per type so the assertion sees only this type's statements.
                sql.Clear();
                Assert.True(repository.GetOIDDictionary(out _, type).IsOk);
                // The load's SqlCommand takes only an SqlConnection: binding it to this one is as far as the load gets here.
                Assert.Contains("InvalidCastException", repository.LoadDomObject(out _, oid, type).UException.ExceptionType);
                Assert.True(repository.DeleteBaseTypeIdObject(oid).IsOk);

                // Exactly two statements: the failed load records none, leaving the list query and
                // the delete.
                Assert.Equal(new[] { $"SELECT OID,Navn FROM {table} ORDER BY Navn", $"DELETE FROM {table} WHERE OID = {oid}" }, sql);
            }
        }

        [Fact]
        public void OidListsOfTimetablesAndLocalitiesReachTheirRepositories()
        {
            var field = typeof(UnityConfiguration).GetField("m_ContainerInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var timetables = new OperationFactory();
            var gateways = new OperationFactory();
            var container = new UnityContainer();
            container.RegisterInstance<ITimetableRepository>(new TimetableRepository(timetables));
            container.RegisterInstance<IGatewayRepository>(new GatewayRepository(gateways));
            // UnityConfiguration reads its container from this static field; the finally block
            // resets it so other tests do not resolve these repositories.
            field.SetValue(null, container);
            try
            {
                var general = new GeneralObjectManipulator(new DomObjectManipulator(), null);
                general.GetOidDictionary(out _, UniLockObjectType.Tidstabel);
                // A timetable list asks only the timetable repository's factory for a context; the
                // locality list then adds one request on the gateway side, giving (1, 1).
                Assert.Equal((1, 0), (timetables.Contexts, gateways.Contexts));
                general.GetOidDictionary(out _, UniLockObjectType.Lokalitet);
                Assert.Equal((1, 1), (timetables.Contexts, gateways.Contexts));
            }
            finally
            {
                field.SetValue(null, null);
            }
        }

        /// <summary>Counts the EF contexts a repository asks for; there is no SQL Server to open one on.</summary>
        private class OperationFactory : IDataLayerOperationFactory
        {
            public int Contexts;
            /// <summary>
            /// Counted before the throw, so a request is recorded even though no context is ever
            /// returned.
            /// </summary>
            public UniLockDataContext GetUniLockDataContext() { Contexts++; throw new InvalidOperationException("no SQL Server"); }
            /// <summary>
            /// The remaining members throw, so any use of them fails the test.
            /// </summary>
            public IDataRepository GetDataManipulator() => throw new NotSupportedException();
            public IPictureAccessor GetPictureAccessor() => throw new NotSupportedException();
            public LogDbContext GetLogDbContext() => throw new NotSupportedException();
        }
    }
}
