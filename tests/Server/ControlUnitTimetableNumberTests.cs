using System;
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>The timetable numbers a control point's setup string carries, from the server's locality numbers.</summary>
    public class ControlUnitTimetableNumberTests
    {
        private static readonly long ControlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 3;
        private static readonly long Timetable = UniLockOID.GetBaseOID(UniLockObjectType.Timetable) + 5;

        /// <summary>The locality numbers of the control point as stored: the timetable is its table 7.</summary>
        private static LocalityNumbers Numbers()
        {
            return new LocalityNumbers(Fake.Create<IDataRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadLokalitetsNumre"] = a =>
                {
                    a[0] = new List<dbLokalitetsNummer> { new dbLokalitetsNummer { LokalitetOid = ControlPoint, ObjektOid = Timetable, ObjektNummer = 7, Slags = UniLockObjectType.Timetable } };
                    return UniLockDBResult.OK;
                }
            }));
        }

        [Fact]
        public void ATimeControlledOutputIsSentWithItsTimetableNumber()
        {
            var numbers = Numbers();
            var handler = new ControlUnitSetupDataHandler(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerFactory"] = a => Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>> { ["GetLocalityNumbers"] = b => numbers })
            }));
            // Output 1 set to the editor's third mode, "time function" (ObjectControlpoints item 3).
            var controlPoint = new dbKPunkt { OID = ControlPoint };
            controlPoint.OutputSetup.Add(new dbOutputOpsaetning { Udgang = 1, UdgangsStyring = UdgangsStyringsType.Tidsfunktion, TidsstyringsTidstabel_OID = Timetable });
            var data = new List<byte>(new byte[98]);

            // CreateDriftString's step for the outputs (the rest of it loads the control point from SQL Server).
            typeof(ControlUnitSetupDataHandler).GetMethod("SetOutputTimeControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(handler, new object[] { data, controlPoint });

            Assert.Equal(7, data[10]);
        }

        [Theory]
        [InlineData(SpecialTimetables.AlwaysTimetable)]
        [InlineData(SpecialTimetables.NeverTimetable)]
        public void TheSpecialTimetablesNeedNoTableOnTheUnit(SpecialTimetables special)
        {
            // As the setup string and the engine ask for a timetable's number (ControlUnitSetupDataHandler, PollerEngine).
            Assert.True(Numbers().FindLS10ObjectNumber(UniLockObjectType.Timetable, ControlPoint, (long)special, out byte number));
            Assert.Equal(0, number);
        }
    }
}
