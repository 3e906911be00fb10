/*
 * Checks that the client's driver-test request for an export setup ends up calling Test on the
 * export driver with that setup OID. It builds an ExportModule without running its constructor and
 * holding one fake driver, serves it through a fake integration factory, and sends the message
 * through ClientToServerMessageHandler.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Xunit;

namespace UniLock.Tests.Commands
{
    public class ExportValidateTests
    {
        [Fact]
        public void TheExportChannelsValidateRunsTheDriversTest()
        {
            const long setupOid = 4711;
            int tests = 0;
            // The export module as the server holds it, with the driver of one active channel.
            var module = (ExportModule)FormatterServices.GetUninitializedObject(typeof(ExportModule));
            typeof(ExportModule).GetField("m_Drivers", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(module, new List<IDriverEngine>
            {
                Fake.Create<IDriverEngine>(new Dictionary<string, Func<object[], object>> { ["get_SetupOid"] = a => setupOid, ["Test"] = a => { tests++; return null; } })
            });
            var integration = Fake.Create<IIntegrationFactory>(new Dictionary<string, Func<object[], object>> { ["GetExportModule"] = a => module });
            var handler = new ClientToServerMessageHandler(Fake.Create<IPollerFactory>(null), Fake.Create<IDatabaseFactory>(null), integration);

            // What the channel panel's Validate button sends (SPLoginInfo).
            var result = handler.HandleMessage(new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"),
                ClientToServerMessageType.ExportDriverTestSetup, setupOid);

            Assert.Equal(UniLockDBResult.OK, result);
            // Exactly one call shows the handler found the driver by its setup OID and tested it
            // once.
            Assert.Equal(1, tests);
        }
    }
}
