using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.PollerMessages;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Xunit;

namespace UniLock.Tests.Commands
{
    public class DoorCommandTests
    {
        [Fact]
        public void TheEditorsUnlockDoorReachesTheThreadThatPollsTheControlPoint()
        {
            long cpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 7;
            var controlPoint = new LDControlPoint { OID = cpOid, Name = "Hoveddør", LocalityOID = 99 };
            var queued = new List<dbPollerMessage>();
            var threads = new List<PollerThreadBase>();
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerEngine"] = a => null,
                ["GetPollerObjects"] = a => Fake.Create<IPollerObjects>(new Dictionary<string, Func<object[], object>> { ["get_ThreadList"] = b => new ThreadListContainer(threads) }),
                ["GetPollerMessageHandler"] = a => Fake.Create<IPollerMessageHandler>(new Dictionary<string, Func<object[], object>> { ["AddSingleLocalityMessage"] = b => { queued.Add((dbPollerMessage)b[0]); return null; } }),
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b =>
                    {
                        b[1] = controlPoint;
                        b[2] = Fake.Create<ILocalityLiveData>(new Dictionary<string, Func<object[], object>> { ["get_PollingAktiv"] = c => true });
                        return (long)b[0] == cpOid;
                    }
                })
            });
            var bizFactory = Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>> { ["GetPollerFactory"] = a => pollerFactory });
            var thread = new PollerThreadContinuous(1, bizFactory, Fake.Create<IEffectiveAccessRightsRepository>(null));
            thread.ComHandlers.Add(Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>> { ["get_ControlUnits"] = a => new List<LDControlPoint> { controlPoint } }));
            threads.Add(thread);
            var handler = new ClientToServerMessageHandler(pollerFactory, Fake.Create<IDatabaseFactory>(null), Fake.Create<IIntegrationFactory>(null));

            var result = handler.HandleMessage(new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"), ClientToServerMessageType.UnlockDoor, cpOid);

            Assert.Equal(UniLockDBResult.OK, result);
            var message = Assert.Single(queued);
            Assert.Equal(PollerMessageType.UnlockDoor, message.Type);
            Assert.Equal(cpOid, message.ObjectOID);
        }
    }

    /// <summary>
    /// An interface that answers the named calls as told; other calls give a further such fake
    /// for an interface result and the default value otherwise.
    /// </summary>
    internal class Fake : RealProxy
    {
        private readonly Dictionary<string, Func<object[], object>> m_Answers;

        private Fake(Type type, Dictionary<string, Func<object[], object>> answers) : base(type)
        {
            m_Answers = answers ?? new Dictionary<string, Func<object[], object>>();
        }

        public static T Create<T>(Dictionary<string, Func<object[], object>> answers)
        {
            return (T)new Fake(typeof(T), answers).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object[] args = call.Args;
            object value;
            if (m_Answers.TryGetValue(call.MethodName, out var answer))
                value = answer(args);
            else if (returnType.IsInterface)
                value = new Fake(returnType, null).GetTransparentProxy();
            else
                value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            return new ReturnMessage(value, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
