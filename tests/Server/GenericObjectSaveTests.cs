/*
 * xUnit tests that run DataRepositoryMssql against RecordingSqlProvider and assert the exact SQL
 * text it sends, in order. A scalar of 1 answers every count query, and every reader comes back
 * empty. The stamdata test also compares the ambient transaction ids recorded for each non-query
 * statement.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The generic save and the area delete's checks, with the SQL they send recorded.</summary>
    public class GenericObjectSaveTests
    {
        [Fact]
        public void SavingAnExistingDepartmentUpdatesItsRowInTheDepartmentsTable()
        {
            var sql = new List<string>();
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(sql, 1));
            // An OID one above the department base OID, so the OID falls in the Afdeling range.
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.Afdeling) + 1;

            // The count of 1 tells the save the row exists, so it takes the update path the second
            // statement asserts.
            Assert.True(repository.SaveDomObject(new dbAfdeling { OID = oid, ObjectName = "Salg" }, UniLockObjectType.Afdeling, out long saved).IsOk);

            Assert.Equal(oid, saved);
            Assert.Equal($"SELECT COUNT(*) FROM Afdelinger WHERE OID={oid}", sql[0]);
            Assert.StartsWith("UPDATE Afdelinger SET ", sql[1]);
            Assert.EndsWith($"WHERE OID={oid}", sql[1]);
        }

        [Fact]
        public void APersonsStamdataIsDeletedAndInsertedInOneTransaction()
        {
            var sql = new List<string>();
            var provider = new RecordingSqlProvider(sql, 1);
            long person = UniLockOID.GetBaseOID(UniLockObjectType.Person) + 1;

            Assert.True(new DataRepositoryMssql(provider).SaveStamdata(person, new List<dbStamdata> { new dbStamdata(person, MasterDataFieldNumber.Field01, "Salg") }).IsOk);

            Assert.StartsWith($"DELETE FROM Stamdata WHERE Person_OID = {person}", sql[0]);
            Assert.StartsWith("INSERT INTO Stamdata ", sql[1]);
            // The delete ran inside an ambient transaction, so its id was recorded and is not
            // null.
            Assert.NotNull(provider.Transactions[0]);
            // Equal ids show that the delete and the insert ran in the same transaction.
            Assert.Equal(provider.Transactions[0], provider.Transactions[1]);
        }

        [Fact]
        public void AnAreasDeleteLooksForItsControlPointsAndDasGroupsInTheAlarmSetupTables()
        {
            var sql = new List<string>();
            var repository = new DataRepositoryMssql(new RecordingSqlProvider(sql, 1));
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;

            // With no rows returned, each load can only report OK or EmptyResultSet, so these
            // checks pass on either.
            Assert.True(repository.LoadControlpointsUsingArea(oid, out _).IsOkOrEmptyResult);
            Assert.True(repository.LoadDasGroupsUsingArea(oid, out _).IsOkOrEmptyResult);

            // The text must match exactly, including the missing space in WHERE( and AND(.
            Assert.Equal(new[]
            {
                $"SELECT KPunkter.OID, KPunkter.Navn FROM KPunkter INNER JOIN KPunktAlarmSetup ON KPunkter.OID = KPunktAlarmSetup.KPunkt_OID INNER JOIN AlarmSetup ON KPunkter.OID = AlarmSetup.OID WHERE(KPunktAlarmSetup.DASType = 1) AND(AlarmSetup.Area_OID = {oid})",
                $"SELECT DASGruppe.OID, DASGruppe.Navn FROM DASGruppe INNER JOIN AlarmSetup ON DASGruppe.Alarmsetup_OID = AlarmSetup.OID WHERE(AlarmSetup.Area_OID = {oid})",
            }, sql);
        }
    }
}
