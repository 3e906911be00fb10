/*
 * Checks that a timetable a control point no longer uses is emptied on its control unit.
 * DeleteTimeTables from QICheckUsedTimeTablesBase queues the work, and the next poll of the
 * control point sends an empty-timetable command with the table's number. A real LocalityNumbers
 * over a faked repository maps the table's OID to number 7, and the thread's fake communication
 * handler records each send.
 */
using System;
using System.Collections.Generic;
using PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class UnusedTimetableTests
    {
        private static readonly long LocalityOid = UniLockOID.GetBaseOID(UniLockObjectType.Locality) + 2;
        private static readonly long CpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 9;
        /// <summary>
        /// The table's OID is the Timetable base +5, the same value the number row below uses as
        /// its ObjektOid.
        /// </summary>
        private static readonly long TableOid = UniLockOID.GetBaseOID(UniLockObjectType.Timetable) + 5;

        /// <summary>The timetable-sync tasks' shared step for the tables a control point no longer uses.</summary>
        private class UnusedTables : QICheckUsedTimeTablesBase
        {
            public UnusedTables(IPollerFactory factory) : base(factory) { }

            /// <summary>
            /// Exposes the protected DeleteTimeTables, with the locality fixed to LocalityOid.
            /// </summary>
            public void Delete(LDControlPoint controlPoint, params long[] tables) => DeleteTimeTables(controlPoint, LocalityOid, tables);
        }

        [Fact]
        public void ATimetableTheControlUnitNoLongerUsesIsEmptiedOnTheUnit()
        {
            var controlPoint = new LDControlPoint { OID = CpOid, Name = "Indgang", LocalityOID = LocalityOid, LID = 4 };
            controlPoint.OnlineStatus.OnlineStatus = ULNodeStatus.Online;
            var sent = new List<string>();
            var messages = new PollerMessageHandler();
            var numbers = new LocalityNumbers(Fake.Create<Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.IDataRepository>(new Dictionary<string, Func<object[], object>>
            {
                ["LoadLokalitetsNumre"] = a =>
                {
                    // The single number row maps the table's OID to object number 7, of kind
                    // Timetable. That 7 is the number the empty command must carry.
                    a[0] = new List<dbLokalitetsNummer> { new dbLokalitetsNummer { LokalitetOid = CpOid, ObjektOid = TableOid, ObjektNummer = 7, Slags = UniLockObjectType.Timetable } };
                    return UniLockDBResult.OK;
                }
            }));
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerMessageHandler"] = a => messages,
                ["GetLocalityNumbers"] = a => numbers,
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b => { b[1] = controlPoint; return (long)b[0] == CpOid; },
                    ["GetControlUnit"] = b => { b[1] = controlPoint; return (long)b[0] == CpOid; }
                })
            });
            var thread = new TestPollerThread(pollerFactory);
            // Each empty-timetable send is recorded as "empty", the first argument and the second.
            thread.ComHandlers.Add(Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_OID"] = a => LocalityOid,
                ["GetControlUnitComHandler"] = a => Fake.Create<IControlUnitCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["SendEmptyTimeTable"] = b => { sent.Add($"empty {b[0]} {b[1]}"); return CommunicationStatus.OxOK; }
                })
            }));

            // The deletion is queued first, so the poll that follows has it to send.
            new UnusedTables(pollerFactory).Delete(controlPoint, TableOid);
            thread.Poll(LocalityOid, controlPoint);

            // The command carries LID 4 and table number 7, and the queue is empty afterwards.
            Assert.Equal(new[] { "empty 4 7" }, sent);
            Assert.Equal(0, messages.NumberOfMessages);
        }
    }
}
