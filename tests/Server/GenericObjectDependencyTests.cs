/*
 * Checks that the locality-number rows a DAS group save writes are the same rows a later release
 * of unused DAS group numbers deletes. It runs the real MSSQL data repository over a recording SQL
 * provider and compares every statement it sends, in order. A fake business-layer factory supplies
 * one gateway as the only locality and returns the repository whenever a data manipulator is asked
 * for.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>Objects another object's rows depend on, with the SQL the server's data layer sends recorded.</summary>
    public class GenericObjectDependencyTests
    {
        [Fact]
        public void TheDasGroupLocalityNumbersTheDasGroupSaveWritesAreTheOnesTheControlPointSaveReleases()
        {
            // Collects each SQL text in the order it is sent; the final assertion compares the
            // whole list, so any extra, missing or reordered statement fails the test.
            var sql = new List<string>();
            // Every count finds one row, every query none.
            var provider = new RecordingSqlProvider(sql, 1);
            var data = new DataRepositoryMssql(provider);
            // Each OID is one above its type's base OID.
            long locality = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1, dasGroup = UniLockOID.GetBaseOID(UniLockObjectType.DASGruppe) + 1;
            var biz = InterfaceFake<IBusinessLayerFactory>.Create((name, args) =>
            {
                // LoadAll fills its first out argument with one gateway whose OID is the locality,
                // so the save numbers the group at exactly one locality.
                if (name == "LoadAll")
                    args[0] = new List<Gateway> { new Gateway { OID = locality } };
                // Every other call returns null.
                return name == "GetDataManipulator" ? data : null;
            });

            // The DAS group save (DASGroupManipulator.Save) numbers the group at every locality; the control point save and delete then release the unused ones.
            typeof(DASGroupManipulator).GetMethod("AddDasGroupNumberToLocalities", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new DASGroupManipulator(biz, null), new object[] { new dbDASGroup { OID = dasGroup }, (byte?)3 });
            // The release runs after the save, and its statement is the last one expected.
            Assert.True(data.ReleaseUnusedDasGroupLocalityNumbers().IsOk);

            // The type's byte value, as it appears in the SQL text.
            byte kind = (byte)UniLockObjectType.DASGruppe;
            // The save first deletes any row at that locality for this group or holding number 3,
            // then inserts the new row. The release then deletes DAS group rows whose object is
            // not used by a control point alarm setup with DASType 2.
            Assert.Equal(new[]
            {
                $"DELETE FROM LokalitetsNumre WHERE LokalitetID={locality} AND Slags={kind} AND (ObjektID={dasGroup} OR ObjektNummer=3)",
                $"INSERT INTO LokalitetsNumre (LokalitetID,Slags,ObjektNummer,ObjektID) VALUES ({locality},{kind},3,{dasGroup})",
                $"DELETE FROM LokalitetsNumre WHERE Slags={kind} AND ObjektID NOT IN (SELECT DISTINCT DASGruppe_OID FROM KPunktAlarmSetup WHERE DASType=2)",
            }, sql);
        }
    }
}
