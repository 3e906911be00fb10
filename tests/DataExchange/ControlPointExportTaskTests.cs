/*
 * Follows a new control point from the operator log to the export. A Channel1 UniLockObject XML
 * export setup feeds a TaskGeneratorFactory, whose generator reports to Subscriber. A fake
 * activity log handler forwards each added log to the factory's OnActivityLogAdded. Saving the
 * operator action through OperatorActionManipulator must then yield exactly one
 * ExportTaskControlPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.TaskGenerator;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ControlPointExportTaskTests
    {
        /// <summary>
        /// Collects the tasks handed to it and drops nulls, so Assert.Single counts only real
        /// tasks; SetupOid carries the export setup's Oid.
        /// </summary>
        private class Subscriber : ITaskSubscriber
        {
            public long SetupOid { get; set; }
            public List<IExportTask> Tasks { get; } = new List<IExportTask>();
            public void OnNewTasks(IEnumerable<IExportTask> exportTasks) => Tasks.AddRange(exportTasks.Where(t => t != null));
        }

        [Fact]
        public void ASavedControlPointMakesAnExportControlPointTask()
        {
            var setup = (ExportDriverSetup)new ExportDriverSetupFactory().Create(
                ExchangeDriverSetupInfo.GetExport(ExportChannelType.UniLockObject, DataExchangeChannelNumber.Channel1, true, ExportOutputFormats.Xml));
            var factory = new TaskGeneratorFactory(Fake.Create<IPollerFactory>(null), Fake.Create<IIntegrationFactory>(null), new List<ExportDriverSetup> { setup }, false, true);
            var subscriber = new Subscriber { SetupOid = setup.Info.Oid };
            // The generator is created before the operator action is saved below, so the log
            // written by that save can reach the subscriber.
            factory.CreateExportTaskGenerator(subscriber);
            // The activity log handler whose LogAdded the export's task generators listen to (BusinessLayerManager.cs:558).
            var handler = Fake.Create<IActivityLogHandler>(new Dictionary<string, Func<object[], object>>
            {
                ["AddLog"] = a => { factory.OnActivityLogAdded(new LDLogEntryId(null, (dbLogEntry)a[0])); return UniLockDBResult.OK; }
            });
            // This business-layer fake exposes only GetActivityLogFactory. Its factory returns the
            // handler above, which links the manipulator's AddLog to the export factory.
            var bizFactory = Fake.Create<IBusinessLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetActivityLogFactory"] = a => Fake.Create<IActivityLogFactory>(new Dictionary<string, Func<object[], object>> { ["GetActivityLogHandler"] = b => handler })
            });
            long controlPoint = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 7;

            // The operator log that ControlPointManipulator.Save writes for a new control point (ControlPointManipulator.cs:123-125).
            new OperatorActionManipulator(bizFactory).SaveLogInternal(new dbOperatorAction(PollingLogNumber.LogAdded, controlPoint, "Hoveddør", Guid.NewGuid()), null, null,
                new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"), true, true);

            // Assert.Single fails on zero tasks or on several. IsType then requires the single
            // task to be exactly an ExportTaskControlPoint.
            Assert.IsType<ExportTaskControlPoint>(Assert.Single(subscriber.Tasks));
        }
    }
}
