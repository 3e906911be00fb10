/*
 * Checks that LocalityNumbers does not give a table a number already stored for its control point
 * when the first load of stored numbers fails. The repository fake fails the first
 * LoadLokalitetsNumre with a null list. After that it reports table 1 of the control point as held
 * by another table.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The numbers the server gives the tables of a control unit, when the database does not answer once.</summary>
    public class LocalityNumbersTests
    {
        private static readonly long ControlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 3;
        private static readonly long StoredTable = UniLockOID.GetBaseOID(UniLockObjectType.Table) + 10;
        private static readonly long NewTable = UniLockOID.GetBaseOID(UniLockObjectType.Table) + 11;

        [Fact]
        public void ANumberAlreadyStoredIsNotGivenAgainAfterTheDatabaseFailedOnce()
        {
            // Counts the loads so only the first one fails.
            int loads = 0;
            var numbers = new LocalityNumbers(Fake.Create<IDataRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadLokalitetsNumre"] = a =>
                {
                    // The first load fails; the database holds table 1 of the control point.
                    if (loads++ == 0)
                    {
                        a[0] = null;
                        return UniLockDBResult.Error;
                    }
                    a[0] = new List<dbLokalitetsNummer> { new dbLokalitetsNummer { LokalitetOid = ControlPoint, ObjektOid = StoredTable, ObjektNummer = 1, Slags = UniLockObjectType.Table } };
                    return UniLockDBResult.OK;
                }
            }));

            // Its result is discarded; this call only meets the failing load.
            numbers.FindLS10ObjectNumber(UniLockObjectType.Table, ControlPoint, NewTable, out _);
            Assert.True(numbers.FindLS10ObjectNumber(UniLockObjectType.Table, ControlPoint, NewTable, out byte number));

            // Number 1 belongs to StoredTable, so NewTable gets 2, which needs the second call to
            // load the stored numbers again after the failure.
            Assert.Equal(2, number);
        }
    }
}
