using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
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
            var repository = new DataRepositoryMssql(new Provider(sql));
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.Afdeling) + 1;

            Assert.True(repository.SaveDomObject(new dbAfdeling { OID = oid, ObjectName = "Salg" }, UniLockObjectType.Afdeling, out long saved).IsOk);

            Assert.Equal(oid, saved);
            Assert.Equal($"SELECT COUNT(*) FROM Afdelinger WHERE OID={oid}", sql[0]);
            Assert.StartsWith("UPDATE Afdelinger SET ", sql[1]);
            Assert.EndsWith($"WHERE OID={oid}", sql[1]);
        }

        [Fact]
        public void AnAreasDeleteLooksForItsControlPointsAndDasGroupsInTheAlarmSetupTables()
        {
            var sql = new List<string>();
            var repository = new DataRepositoryMssql(new Provider(sql));
            long oid = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 1;

            Assert.True(repository.LoadControlpointsUsingArea(oid, out _).IsOkOrEmptyResult);
            Assert.True(repository.LoadDasGroupsUsingArea(oid, out _).IsOkOrEmptyResult);

            Assert.Equal(new[]
            {
                $"SELECT KPunkter.OID, KPunkter.Navn FROM KPunkter INNER JOIN KPunktAlarmSetup ON KPunkter.OID = KPunktAlarmSetup.KPunkt_OID INNER JOIN AlarmSetup ON KPunkter.OID = AlarmSetup.OID WHERE(KPunktAlarmSetup.DASType = 1) AND(AlarmSetup.Area_OID = {oid})",
                $"SELECT DASGruppe.OID, DASGruppe.Navn FROM DASGruppe INNER JOIN AlarmSetup ON DASGruppe.Alarmsetup_OID = AlarmSetup.OID WHERE(AlarmSetup.Area_OID = {oid})",
            }, sql);
        }

        private class Provider : IDatabaseConnectionProvider
        {
            private readonly List<string> m_Sql;
            public Provider(List<string> sql) { m_Sql = sql; }
            public event Action ClosingConnections { add { } remove { } }
            public bool IsStarted => true;
            public string DataDbConnectionString => string.Empty;
            public string LogDbConnectionString => string.Empty;
            public void Start() { }
            public void Stop() { }
            public DbConnection CreateConnection(DatabaseType databseType) => new Connection(m_Sql);
            public void CloseConnections() { }
            public string GetSqlExceptionErrors(SqlException exception) => string.Empty;
        }

        private class Connection : DbConnection
        {
            private readonly List<string> m_Sql;
            private ConnectionState m_State;
            public Connection(List<string> sql) { m_Sql = sql; }
            public override string ConnectionString { get; set; }
            public override string Database => string.Empty;
            public override string DataSource => string.Empty;
            public override string ServerVersion => string.Empty;
            public override ConnectionState State => m_State;
            public override void ChangeDatabase(string databaseName) { }
            public override void Close() { m_State = ConnectionState.Closed; }
            public override void Open() { m_State = ConnectionState.Open; }
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException();
            protected override DbCommand CreateDbCommand() => new Command(m_Sql) { Connection = this };
        }

        /// <summary>Records each command's text; every count finds one row, every query none.</summary>
        private class Command : DbCommand
        {
            private readonly List<string> m_Sql;
            public Command(List<string> sql) { m_Sql = sql; }
            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbParameterCollection DbParameterCollection => null;
            protected override DbTransaction DbTransaction { get; set; }
            public override void Cancel() { }
            public override int ExecuteNonQuery() { m_Sql.Add(CommandText); return 1; }
            public override object ExecuteScalar() { m_Sql.Add(CommandText); return 1; }
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() => throw new NotSupportedException();
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { m_Sql.Add(CommandText); return new DataTable().CreateDataReader(); }
        }
    }
}
