/*
 * Checks that door commands from a client go through ClientToServerMessageHandler and reach the
 * poller thread that polls the control point. CreateHandler wires fakes for the poller, database
 * and business factories around one control point and one TestThread. It records every message
 * queued through AddSingleLocalityMessage in m_Queued. The timed-arm test then hands that queued
 * message to the thread's send method, with a fake control unit handler that writes each
 * SendArmAlarm call into m_Sent. Fake, a RealProxy, answers named interface calls from a
 * dictionary and gives defaults for any other call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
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
        /// <summary>
        /// Seven above the KPunkt base OID; the finder fake reports a hit only for this OID.
        /// </summary>
        private static readonly long CpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 7;
        private readonly List<dbPollerMessage> m_Queued = new List<dbPollerMessage>();
        private readonly List<string> m_Sent = new List<string>();
        /// <summary>
        /// The single control point returned by the finder and listed by the thread's communication
        /// handler.
        /// </summary>
        private readonly LDControlPoint m_ControlPoint = new LDControlPoint { OID = CpOid, Name = "Hoveddør", LocalityOID = 99, LID = 3, DasKind = DASType.Local };
        /// <summary>
        /// Set only by CreateHandler, so a test must call CreateHandler before it uses the thread.
        /// </summary>
        private TestThread m_Thread;

        private ClientToServerMessageHandler CreateHandler()
        {
            var threads = new List<PollerThreadBase>();
            var pollerFactory = Fake.Create<IPollerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerEngine"] = a => null,
                ["GetPollerObjects"] = a => Fake.Create<IPollerObjects>(new Dictionary<string, Func<object[], object>> { ["get_ThreadList"] = b => new ThreadListContainer(threads) }),
                ["GetPollerMessageHandler"] = a => Fake.Create<IPollerMessageHandler>(new Dictionary<string, Func<object[], object>> { ["AddSingleLocalityMessage"] = b => { m_Queued.Add((dbPollerMessage)b[0]); return null; } }),
                ["GetPollerObjectsFinder"] = a => Fake.Create<IPollerObjectsFinder>(new Dictionary<string, Func<object[], object>>
                {
                    ["GetControlUnitAndLiveData"] = b =>
                    {
                        // The finder's by-ref outputs: the control point at index 1 and live data
                        // that reports polling as active at index 2.
                        b[1] = m_ControlPoint;
                        b[2] = Fake.Create<ILocalityLiveData>(new Dictionary<string, Func<object[], object>> { ["get_PollingAktiv"] = c => true });
                        // The finder's result is true only for CpOid, so a command for any other
                        // OID finds no control point.
                        return (long)b[0] == CpOid;
                    }
                })
            });
            // The operator of a queued message and the control point's alarm setup, as the database gives them.
            var data = Fake.Create<IDataManipulationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["get_Operator"] = a => Fake.Create<IOperatorManipulator>(new Dictionary<string, Func<object[], object>> { ["Load"] = b => { b[0] = AreaMonitoringOperator.Instance; b[1] = BuiltInOperatorGroup.Instance; return UniLockDBResult.OK; } }),
                ["get_Controlpoint"] = a => Fake.Create<IControlpointManipulator>(new Dictionary<string, Func<object[], object>> { ["Load"] = b => { b[4] = new dbAlarmSetup { TidsforskudtTilkoblingTilladt = true }; return UniLockDBResult.OK; } })
            });
            var bizFactory = Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerFactory"] = a => pollerFactory,
                ["GetDatabaseFactory"] = a => Fake.Create<IDatabaseFactory>(new Dictionary<string, Func<object[], object>> { ["GetDataManipulationFactory"] = b => data })
            });
            m_Thread = new TestThread(bizFactory);
            m_Thread.ComHandlers.Add(Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>> { ["get_ControlUnits"] = a => new List<LDControlPoint> { m_ControlPoint } }));
            threads.Add(m_Thread);
            // The database and integration factories have no answers, so every call on them
            // returns a further fake or a default value.
            return new ClientToServerMessageHandler(pollerFactory, Fake.Create<IDatabaseFactory>(null), Fake.Create<IIntegrationFactory>(null));
        }

        private dbSessionInfo Session => new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1");

        [Fact]
        public void TheEditorsUnlockDoorReachesTheThreadThatPollsTheControlPoint()
        {
            // Unlocking only queues a poller message here; nothing is sent until a thread
            // processes the queue.
            var result = CreateHandler().HandleMessage(Session, ClientToServerMessageType.UnlockDoor, CpOid);

            Assert.Equal(UniLockDBResult.OK, result);
            // Assert.Single fails when nothing or more than one message was queued, and it returns
            // the message when there is exactly one.
            var message = Assert.Single(m_Queued);
            Assert.Equal(PollerMessageType.UnlockDoor, message.Type);
            Assert.Equal(CpOid, message.ObjectOID);
        }

        [Fact]
        public void TheDASWindowsTimedArmOfALocalDASSendsTheArmTimeToTheControlUnit()
        {
            // The extra argument evaluates to 450 (7 * 60 + 30).
            var result = CreateHandler().HandleMessage(Session, ClientToServerMessageType.MASTER_TimedOn, CpOid, 7 * 60 + 30);
            var comHandler = Fake.Create<ILocalityCommunicationHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["GetControlUnitComHandler"] = a => Fake.Create<IControlUnitCommunicationHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["SendArmAlarm"] = b => { m_Sent.Add(string.Format("arm {0} {1} {2:X2}:{3:X2}", b)); return CommunicationStatus.OxOK; }
                })
            });
            // Sends the one message that HandleMessage queued through the thread's own send path,
            // which is where SendArmAlarm is reached.
            m_Thread.Send(comHandler, Assert.Single(m_Queued));

            Assert.Equal(UniLockDBResult.OK, result);
            Assert.Equal(new[] { "arm 3 0 87:30" }, m_Sent);
        }

        /// <summary>
        /// The poller thread, with its sender open to the test as its polling loop calls it.
        /// </summary>
        private class TestThread : PollerThreadContinuous
        {
            /// <summary>
            /// Passes thread number 1 and a fake access-rights repository that has no answers.
            /// </summary>
            public TestThread(IBusinessLayerFactory factory) : base(1, factory, Fake.Create<IEffectiveAccessRightsRepository>(null)) { }

            /// <summary>
            /// Makes the protected DoSendPollerMessage callable from the test without starting the
            /// polling loop.
            /// </summary>
            public CommunicationStatus Send(ICommunicationHandler comHandler, dbPollerMessage message) => DoSendPollerMessage(comHandler, message);
        }
    }

    /// <summary>
    /// An interface that answers the named calls as told; other calls give a further such fake
    /// for an interface result and the default value otherwise.
    /// </summary>
    internal class Fake : RealProxy
    {
        /// <summary>
        /// Keyed by method name, so every overload shares one answer; property getters are named
        /// "get_" plus the property name.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> m_Answers;

        private Fake(Type type, Dictionary<string, Func<object[], object>> answers) : base(type)
        {
            // A null dictionary gives an empty one, so every call falls through to a default value
            // or a further fake.
            m_Answers = answers ?? new Dictionary<string, Func<object[], object>>();
        }

        public static T Create<T>(Dictionary<string, Func<object[], object>> answers)
        {
            // The transparent proxy can be cast only to an interface or to a MarshalByRefObject
            // type, which is why every faked type here is an interface.
            return (T)new Fake(typeof(T), answers).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
            object[] args = call.Args;
            ParameterInfo[] parameters = call.MethodBase.GetParameters();
            // A null value-type argument is replaced by its default, so that unboxing it in an
            // answer, such as (long)b[0], cannot fail.
            for (int i = 0; i < args.Length; i++)
            {
                // For a by-ref parameter the element type decides, so an unset out long still
                // becomes 0.
                Type type = parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType;
                if (args[i] == null && type.IsValueType)
                    args[i] = Activator.CreateInstance(type);
            }
            object value;
            if (m_Answers.TryGetValue(call.MethodName, out var answer))
                value = answer(args);
            else if (returnType.IsInterface)
                value = new Fake(returnType, null).GetTransparentProxy();
            else
                value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            // Returning args as the out arguments copies the by-ref values back to the caller.
            return new ReturnMessage(value, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
