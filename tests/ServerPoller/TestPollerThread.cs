/*
 * A PollerThreadContinuous built over a given poller factory, with its protected
 * CheckAndSendMessages step exposed as Poll. Its business-layer factory is a fake that returns
 * that poller factory and an activity-log chain. CreatePollerLog at the end of that chain builds a
 * dbLogEntry from the log number it is given.
 */
using System;
using System.Collections.Generic;
using PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using UniLock.Tests.Commands;

namespace UniLock.Tests.ServerPoller
{
    /// <summary>
    /// The poller thread over the given poller factory, its logs made but not saved, with its polling step
    /// open to the test as its polling loop calls it.
    /// </summary>
    internal class TestPollerThread : PollerThreadContinuous
    {
        /// <summary>
        /// Thread number 1, with an access-rights repository fake that is given no member handlers.
        /// </summary>
        public TestPollerThread(IPollerFactory pollerFactory) : base(1, Factory(pollerFactory), Fake.Create<IEffectiveAccessRightsRepository>(null)) { }

        /// <summary>
        /// Always passes true as the third argument, so every test poll runs the same way.
        /// </summary>
        public CommunicationStatus Poll(long localityOid, LDControlPoint controlPoint) => CheckAndSendMessages(localityOid, controlPoint, true);

        private static IBusinessLayerFactory Factory(IPollerFactory pollerFactory)
        {
            // Each link in the log chain (factory, handler, PCLog, CreatePollerLog) is a fake that
            // answers only the one member the chain needs.
            var logs = Fake.Create<IActivityLogFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetActivityLogFactoryHandler"] = a => Fake.Create<IActivityLogFactoryHandler>(new Dictionary<string, Func<object[], object>>
                {
                    ["get_PCLog"] = b => Fake.Create<IActivityLogPCFactory>(new Dictionary<string, Func<object[], object>> { ["CreatePollerLog"] = c => new dbLogEntry((PollingLogNumber)c[0]) })
                })
            });
            return Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPollerFactory"] = a => pollerFactory,
                ["GetActivityLogFactory"] = a => logs
            });
        }
    }
}
