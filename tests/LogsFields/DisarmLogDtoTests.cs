/*
 * Sends an alarm disarm message through a poller thread over faked server factories. It then reads
 * the single resulting log entry through the Web API log mapper and checks its object reference.
 * The control point's DAS kind chooses the case: for a control point alarm the message's object is
 * the control point itself, and for a DAS group alarm it is an OID in the DAS group range. The
 * fakes supply the control point, a DAS group with its own Guid, the area monitoring operator as
 * the loaded operator, and an AddLog that collects entries.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoMappers.LogEntryDtoMapper;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.LogsFields
{
    public class DisarmLogDtoTests
    {
        /// <summary>
        /// A disarm of a control point's own alarm and of a DAS group, as the poller thread sends it from its queue and
        /// logs it, read through the Web API (GET /logs): the affected object keeps its type.
        /// </summary>
        [Theory]
        [InlineData(DASType.CUAlarm, WebAPIUniLockObjectType.ControlPoint)]
        [InlineData(DASType.DASGroupAlarm, WebAPIUniLockObjectType.DASGroup)]
        public void ADisarmLogShowsItsAffectedObjectsType(DASType kind, WebAPIUniLockObjectType expected)
        {
            long cpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 9;
            var controlPoint = new LDControlPoint { OID = cpOid, Name = "Indgang", LID = 4, DasKind = kind, Guid = Guid.NewGuid() };
            var dasGroup = new dbDASGroup { Guid = Guid.NewGuid() };
            var logs = new List<dbLogEntry>();
            // The finder reports success only when asked for cpOid, always handing out this
            // control point and a locality fake with no handlers. GetDASGroup succeeds for any
            // OID.
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLocality"] = b => { b[1] = controlPoint; b[2] = Fake.Create<ILocality>(null); return (long)b[0] == cpOid; },
                    ["GetDASGroup"] = b => { b[1] = dasGroup; return true; }
                })
            });
            // The operator of the queued message, as the database gives it.
            var data = Fake.Create<IDataManipulationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Operator"] = a => Fake.Create<IOperatorManipulator>(new Dictionary<string, Func<object[], object>> { ["Load"] = b => { b[0] = AreaMonitoringOperator.Instance; b[1] = BuiltInOperatorGroup.Instance; return UniLockDBResult.OK; } })
            });
            // Only the poller, database and activity log factory members are answered.
            var thread = new DisarmThread(Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerFactory"] = a => pollerFactory,
                ["GetDatabaseFactory"] = a => Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulationFactory"] = b => data }),
                ["GetActivityLogFactory"] = a => Fake.Create<IActivityLogFactory>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetActivityLogHandler"] = b => Fake.Create<IActivityLogHandler>(new Dictionary<string, Func<object[], object>> { ["AddLog"] = c => { logs.Add((dbLogEntry)c[0]); return UniLockDBResult.OK; } })
                })
            }));

            // For CUAlarm the object OID is cpOid, so the reference must carry controlPoint.Guid.
            // For DASGroupAlarm it is the DAS group base OID plus 5, which must give
            // dasGroup.Guid.
            thread.Send(Fake.Create<ILocalityCommunicationHandler>(null),
                new dbPollerMessage { Type = PollerMessageType.UnarmAlarm, ControlPointOID = cpOid, ObjectOID = kind == DASType.CUAlarm ? cpOid : UniLockOID.GetBaseOID(UniLockObjectType.DASGruppe) + 5 });

            var dto = new LogDtoMapper(null).MapToDto(Assert.Single(logs), false);
            // The entry must reference exactly one object.
            var reference = Assert.Single(dto.ObjectReferences).Value;
            // Guid and Web API type are compared together as one pair.
            Assert.Equal((kind == DASType.CUAlarm ? controlPoint.Guid : dasGroup.Guid, expected), (reference.Guid, reference.ObjectType));
        }

        /// <summary>The poller thread, with its sender open to the test as its polling loop calls it.</summary>
        private class DisarmThread : PollerThreadContinuous
        {
            /// <summary>
            /// The effective access rights repository is a fake with no handlers.
            /// </summary>
            public DisarmThread(IBusinessLayerFactory factory) : base(1, factory, Fake.Create<IEffectiveAccessRightsRepository>(null)) { }

            /// <summary>
            /// Exposes the inherited DoSendPollerMessage so the test can send one message directly.
            /// </summary>
            public CommunicationStatus Send(ICommunicationHandler comHandler, dbPollerMessage message) => DoSendPollerMessage(comHandler, message);
        }
    }
}
