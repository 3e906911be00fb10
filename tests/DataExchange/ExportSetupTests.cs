using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;
using Xunit;

namespace UniLock.Tests.DataExchange
{
    public class ExportSetupTests
    {
        /// <summary>
        /// The Salto channel panel's "all persons" choice is stored with the channel's items and
        /// read back when the channel is loaded again.
        /// </summary>
        [Fact]
        public void SaltoPersonGroupChoiceIsStoredAndReadBack()
        {
            var factory = new ExportDriverSetupFactory();
            var setupInfo = ExchangeDriverSetupInfo.GetExport(ExportChannelType.Salto, DataExchangeChannelNumber.ChannelA, true, ExportOutputFormats.CSV);
            var salto = (ExportDriverSetupSalto)factory.Create(setupInfo);
            salto.ExportSelectedPersonGroups = false;
            salto.ExportAllPersonGroups = true;

            Assert.True(salto.ConvertItems(new ExchangeResources(), out List<dbDataExchangeItem> items));
            // As the channel row is loaded back: its OID is the one the items were stored under.
            var channel = new dbDataExchange(salto.Info.Oid, DataExchangeType.Export, (int)ExportChannelType.Salto, DataExchangeChannelNumber.ChannelA, true);
            var reloaded = (ExportDriverSetupSalto)factory.Create(new ExchangeDriverSetupInfo(channel, items));

            Assert.False(reloaded.ExportSelectedPersonGroups);
            Assert.True(reloaded.ExportAllPersonGroups);
        }

        /// <summary>
        /// A person in two groups that both have a NOX profile gets the profile of the first
        /// (highest priority) group.
        /// </summary>
        [Fact]
        public void NoxPersonGetsTheProfileOfItsHighestPriorityGroup()
        {
            var task = new ExportTaskPerson(ExportTaskModeEnum.Create, 7, new LDPerson(), new Dictionary<long, string>(), new List<Tuple<string, string>>())
            {
                PersonGroups = new Dictionary<long, string> { { 5, "Staff" }, { 9, "Guests" } }
            };
            var profiles = new NoxProfileIdByPersonGroupOidList(new Dictionary<long, uint> { { 5, 100 }, { 9, 200 } });

            var row = new DriverSpecificFormatNox(1, task, null, profiles, false, false)
                .Cast<IDriverSpecificFormat>().ToDictionary(c => c.Name, c => c.Values.Single().Value);

            Assert.Equal("100", row["UserProfile"]);
        }
    }
}
