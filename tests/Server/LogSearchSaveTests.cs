using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.LogSearchSetup;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// A log search setup is stored under the operator's session configuration; when that
    /// configuration cannot be loaded the caller learns that nothing was saved.
    /// </summary>
    public class LogSearchSaveTests
    {
        [Fact]
        public void ASearchSetupWithoutASessionConfigurationIsReportedAsNotSaved()
        {
            var saved = new List<LogSearchSetup>();
            // The session configuration load fails (Error).
            var sessions = InterfaceFake<IOperatorSessionConfigurationsManipulator>.Create((name, args) => null);
            var setups = InterfaceFake<ILogSearchSetupsRepository>.Create((name, args) =>
            {
                if (name == "Save")
                    saved.Add((LogSearchSetup)args[0]);
                return null;
            });

            var result = new LogSearchManipulator(sessions, setups).Save(new dbSessionInfo(AreaMonitoringOperator.Instance, BuiltInOperatorGroup.Instance, "PC1"),
                new LogSearchSetup(), new List<LogSearchSetupParameter>());

            Assert.False(result.IsOk);
            Assert.Empty(saved);
        }
    }
}
