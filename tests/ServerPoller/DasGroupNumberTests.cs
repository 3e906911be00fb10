/*
 * Checks that arming a control point whose DAS kind is a group alarm sends the arm by the group's
 * stored number at the locality, not by the control point's own LID. A LokalitetsNumre row is
 * built in a DataTable and turned into a dbLokalitetsNummer by the repository's non-public row
 * factory. That row is fed to a real LocalityNumbers through a faked repository, which the poller
 * thread reaches through faked factories. The test calls the thread's send step with one ArmAlarm
 * message and records what the fake control-unit handler receives.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation;
using UniLock.Tests.Commands;
using UniLock.Tests.Server;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class DasGroupNumberTests
    {
        /// <summary>
        /// Each OID is an offset from its object type's base OID: locality +2, control point +9,
        /// DAS group +5.
        /// </summary>
        private static readonly long LocalityOid = UniLockOID.GetBaseOID(UniLockObjectType.Locality) + 2;
        private static readonly long CpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 9;
        private static readonly long DasGroupOid = UniLockOID.GetBaseOID(UniLockObjectType.DASGruppe) + 5;

        /// <summary>The locality's LokalitetsNumre row as the DAS group save stores it (DASGroupManipulator: Slags Kontrolgruppe, group number 3).</summary>
        private static List<dbLokalitetsNummer> StoredNumbers()
        {
            // The table holds one row: the locality's ID, kind Kontrolgruppe, object number 3 and
            // the group's ID, with the OIDs cast to int for the int columns.
            var table = new DataTable();
            table.Columns.Add("LokalitetID", typeof(int));
            table.Columns.Add("Slags", typeof(byte));
            table.Columns.Add("ObjektNummer", typeof(byte));
            table.Columns.Add("ObjektID", typeof(int));
            table.Rows.Add((int)LocalityOid, (byte)UniLockObjectType.Kontrolgruppe, (byte)3, (int)DasGroupOid);
            var reader = table.CreateDataReader();
            // Read moves the reader onto the single row, so the row factory has a current row to
            // read its columns from.
            reader.Read();
            // LoadLokalitetsNumre's row factory, with the type the load reads its rows as.
            var args = new object[] { null, reader, UniLockObjectType.dbLokalitetsNumre };
            typeof(DataRepositoryMssql).GetMethod("CreateObjectFromRow", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(dbBaseType).MakeByRefType(), typeof(DbDataReader), typeof(UniLockObjectType) }, null)
                .Invoke(new DataRepositoryMssql(new RecordingSqlProvider(new List<string>(), null)), args);
            // IsType fails the test unless the created object is a dbLokalitetsNummer, and it
            // returns that object already typed.
            return new List<dbLokalitetsNummer> { Assert.IsType<dbLokalitetsNummer>(args[0]) };
        }

        [Fact]
        public void ALocalitysStoredDasGroupNumberLoadsAndArmsTheGroupByIt()
        {
            // The fake LoadLokalitetsNumre fills its first argument with the stored row and
            // reports OK, so LocalityNumbers finds group number 3 for the DAS group.
            var numbers = new LocalityNumbers(Fake.Create<IDataRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadLokalitetsNumre"] = a => { a[0] = StoredNumbers(); return UniLockDBResult.OK; }
            }));
            // LID 4 is the control point's own address. The expected arm is "0 3", so an arm sent
            // with 4 would fail the assertion.
            var controlPoint = new LDControlPoint { OID = CpOid, Name = "Indgang", LocalityOID = LocalityOid, LID = 4, DasKind = DASType.DASGroupAlarm, DASGruppeOID = DasGroupOid };
            var sent = new List<string>();
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetLocalityNumbers"] = a => numbers,
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b =>
                    {
                        // b[0] is the OID being looked up; b[1] and b[2] receive the control point
                        // and the live data. The lookup succeeds only for CpOid.
                        b[1] = controlPoint;
                        // The live data's locality reports LocalityOid, which is the locality
                        // whose number table holds the group.
                        b[2] = Fake.Create<ILocalityLiveData>(new Dictionary<string, Func<object[], object>> { ["get_Locality"] = c => Fake.Create<ILocality>(new Dictionary<string, Func<object[], object>> { ["get_OID"] = d => LocalityOid }) });
                        return (long)b[0] == CpOid;
                    }
                })
            });
            // The operator of the queued message, as the database gives it.
            var data = Fake.Create<IDataManipulationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Operator"] = a => Fake.Create<IOperatorManipulator>(new Dictionary<string, Func<object[], object>> { ["Load"] = b => { b[0] = AreaMonitoringOperator.Instance; b[1] = BuiltInOperatorGroup.Instance; return UniLockDBResult.OK; } })
            });
            // The business-layer fake hands out the poller factory above and a database factory
            // whose data-manipulation handler loads the message's operator.
            var thread = new ArmThread(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerFactory"] = a => pollerFactory,
                ["GetDatabaseFactory"] = a => Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulationFactory"] = b => data })
            }));
            // Each arm is recorded as "arm", the first argument and the second, so the assertion
            // sees exactly the LID and number that were sent.
            var comHandler = Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["GetControlUnitComHandler"] = a => Fake.Create<IControlUnitCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["SendArmAlarm"] = b => { sent.Add($"arm {b[0]} {b[1]}"); return CommunicationStatus.OxOK; }
                })
            });

            // The control point's arm (ArmAlarm), as the thread sends it from its queue.
            thread.Send(comHandler, new dbPollerMessage { Type = PollerMessageType.ArmAlarm, LocalityOID = LocalityOid, ControlPointOID = CpOid, ObjectOID = CpOid });

            // A group is armed by its number at the locality, with LID 0.
            Assert.Equal(new[] { "arm 0 3" }, sent);
        }

        /// <summary>The poller thread, with its sender open to the test as its polling loop calls it.</summary>
        private class ArmThread : PollerThreadContinuous
        {
            /// <summary>
            /// Thread number 1, with an access-rights repository fake that is given no member
            /// handlers.
            /// </summary>
            public ArmThread(IBusinessLayerFactory factory) : base(1, factory, Fake.Create<IEffectiveAccessRightsRepository>(null)) { }

            /// <summary>
            /// Exposes the protected DoSendPollerMessage, so one message can be sent without
            /// running the polling loop.
            /// </summary>
            public CommunicationStatus Send(ICommunicationHandler comHandler, dbPollerMessage message) => DoSendPollerMessage(comHandler, message);
        }
    }
}
