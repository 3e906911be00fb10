/*
 * Checks that a timetable an area uses as its maximum stay timetable appears in the used-by list
 * and makes Delete answer ObjectInUse. The area lookup runs through a real DataRepositoryMssql
 * whose SQL provider records every query. One local function answers every other call for the four
 * fakes given to TimetableManipulator. The recorded SQL shows that the used-by load and the
 * delete's in-use check each send the area query once.
 */
using System.Collections.Generic;
using System.Data;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Timetables;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    public class TimetableUsedByTests
    {
        [Fact]
        public void ATimetableAnAreaUsesIsListedAsUsedByTheAreaAndIsNotDeleted()
        {
            long timetable = UniLockOID.GetBaseOID(UniLockObjectType.Tidstabel) + 5, area = UniLockOID.GetBaseOID(UniLockObjectType.Area) + 2;
            // The data database holds one area whose maximum stay timetable is this one.
            var areas = new DataTable();
            areas.Columns.Add("OID", typeof(int));
            areas.Columns.Add("Navn", typeof(string));
            areas.Rows.Add((int)area, "Lager");
            var sql = new List<string>();
            // Only text starting with the area select gets the one-row table; every other query
            // gets null.
            var data = new DataRepositoryMssql(new RecordingSqlProvider(sql, null, text => text.StartsWith("SELECT OID,Navn FROM Area ") ? areas : null));
            object Answer(string name, object[] args)
            {
                switch (name)
                {
                    // Every GetObjectId call reports the timetable's OID through its first
                    // argument.
                    case "GetObjectId":
                        args[0] = timetable;
                        return UniLockDBResult.OK;
                    case "LoadTidsTabelUsers_Area":
                        // This call is forwarded to the real repository, so its SQL is recorded,
                        // and its out result is copied back into the first argument.
                        var result = data.LoadTidsTabelUsers_Area(out var usedBy, (long)args[1]);
                        args[0] = usedBy;
                        return result;
                    // Other timetables, persons and groups (EF repositories), control points and DAS groups (their loads bind an
                    // SqlCommand, SQL Server only) use none.
                    case "UsingOtherTimetable":
                    case "LoadTidsTabelUsers_KPunkter":
                    case "LoadTidsTabelUsers_DASGrupper":
                        args[0] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                    case "LoadPersonsUsingTimeTable":
                    case "LoadGroupsUsingTimeTable":
                        // These two loads return their dictionary through the second argument,
                        // while the three above use the first.
                        args[1] = new dbOIDDictionary();
                        return UniLockDBResult.OK;
                }
                // Members not in the switch get null.
                return null;
            }
            var timetables = new TimetableManipulator(InterfaceFake<IBusinessLayerFactory>.Create(Answer), InterfaceFake<ITimetableRepository>.Create(Answer),
                InterfaceFake<ITimetableCache>.Create(Answer), InterfaceFake<IObjectIdentifierCache>.Create(Answer));

            // The editor's used-by tab and the delete's in-use check (TimetableManipulator.cs:226).
            Assert.True(timetables.LoadUsedBy(out var users, timetable).IsOk);
            Assert.Equal("Lager", users.GetObjects(UniLockObjectType.Area).Elements[area]);
            Assert.Equal(UniLockDBResultEnums.ObjectInUse, timetables.Delete(timetable, new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1")).Result);
            // Once for the used-by load, once for the delete's check.
            string query = $"SELECT OID,Navn FROM Area where MaximumStayTimeTable_OID = {timetable}";
            // The timetable's OID is written into the query text as a number, and the two
            // identical entries confirm exactly two area queries.
            Assert.Equal(new[] { query, query }, sql);
        }
    }
}
