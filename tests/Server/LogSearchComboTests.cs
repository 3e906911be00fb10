/*
 * Checks the server side of the log search combos. For control points and shared exceptions, the
 * OID list comes from DataRepositoryMssql, whose only statement is recorded and compared. For
 * security levels, GeneralObjectManipulator must use the ISecurityTimetableRepository resolved
 * from a Unity container placed in UnityConfiguration's static field.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityTimetables;
using UniLock.Tests.Commands;
using Unity;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// The operator-log and poller-log searches fill their combos with GetPersistedULOIDDictionary(type) for the
    /// types they name (SearchOperator.FillCombos, SearchPoller.FillCombos); the server answers it through
    /// GeneralObjectManipulator.GetOidDictionary.
    /// </summary>
    public class LogSearchComboTests
    {
        /// <summary>The control-point and shared-exception combos: the UniLock manipulator's OID list query (DataRepositoryMssql.GetOIDDictionary).</summary>
        [Theory]
        [InlineData(UniLockObjectType.KPoint, "KPunkter")]
        [InlineData(UniLockObjectType.CEI, "UndtagelsesPerioder")]
        public void TheComboListsTheTypesTable(UniLockObjectType comboType, string table)
        {
            var sql = new List<string>();

            // Only the recorded SQL is checked, not the returned list.
            new DataRepositoryMssql(new RecordingSqlProvider(sql, null)).GetOIDDictionary(out _, comboType);

            // One SELECT of OID and Navn from the type's table, sorted by Navn.
            Assert.Equal(new[] { $"SELECT OID,Navn FROM {table} ORDER BY Navn" }, sql);
        }

        /// <summary>The security-level combo: the security timetables' repository.</summary>
        [Fact]
        public void TheSecurityLevelComboListsTheSecurityTimetables()
        {
            // A SikkerhedsniveauTidstabel OID, while the combo below asks for SecurityLevel;
            // getting this entry back shows that the SecurityLevel request goes to this
            // repository.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.SikkerhedsniveauTidstabel) + 3;
            var field = typeof(UnityConfiguration).GetField("m_ContainerInstance", BindingFlags.NonPublic | BindingFlags.Static);
            var container = new UnityContainer();
            // The fake's GetOidDictionary writes one entry into its out argument; no other member
            // is configured.
            container.RegisterInstance(Fake.Create<ISecurityTimetableRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["GetOidDictionary"] = a => { a[0] = new dbOIDDictionary(new Dictionary<long, string> { [oid] = "Nat" }); return UniLockDBResult.OK; }
            }));
            // Reset in the finally block so later tests resolve from their own container.
            field.SetValue(null, container);
            try
            {
                new GeneralObjectManipulator(new DomObjectManipulator(), null).GetOidDictionary(out var list, UniLockObjectType.SecurityLevel);

                // Dictionary equality compares entries, so the list must hold exactly this OID
                // with its name.
                Assert.Equal(new Dictionary<long, string> { [oid] = "Nat" }, list.Elements);
            }
            finally
            {
                field.SetValue(null, null);
            }
        }
    }
}
