/*
 * Checks that the import and export channel info panels, filled from the driver info factory the
 * way the setup pages fill them, list every channel. The factory's import and export lists are
 * compared against fixed orders of channel types. Each panel's single flow layout panel must then
 * hold one header plus a title and a description for each of the eight channels.
 */
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Common.DriverInfo;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Xunit;

namespace UniLock.Tests.SetupPanels
{
    public class ExchangeChannelListTests
    {
        [Fact]
        public void TheSetupWindowsChannelInfosListEveryImportAndExportChannel()
        {
            // As SPImportMain and SPExportMain fill their info tabs.
            var imports = new SPExchangeChannelInfos();
            imports.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Import));
            var exports = new SPExchangeChannelInfos();
            // Only the export call passes the second argument; the order check below uses this
            // same call, so the panel and the asserted list show the same eight channels.
            exports.Init(ExchangeDriverInfoFactory.GetAll(DataExchangeType.Export, true));

            Assert.Equal(new[] { ImportChannelType.None, ImportChannelType.File, ImportChannelType.WebService, ImportChannelType.MsExchangeServer, ImportChannelType.Conventus, ImportChannelType.Winkas, ImportChannelType.ActiveDirectory, ImportChannelType.Pronestor },
                ExchangeDriverInfoFactory.GetAll(DataExchangeType.Import).Select(i => (ImportChannelType)i.Type).ToArray());
            Assert.Equal(new[] { ExportChannelType.UniLockLog, ExportChannelType.UniLockObject, ExportChannelType.Nortec, ExportChannelType.TransactionRegistration, ExportChannelType.AccessRegistration, ExportChannelType.Salto, ExportChannelType.Nox, ExportChannelType.Sia },
                ExchangeDriverInfoFactory.GetAll(DataExchangeType.Export, true).Select(i => (ExportChannelType)i.Type).ToArray());
            // A header, then a title and a description per channel.
            Assert.Equal(1 + 2 * 8, imports.Controls.OfType<FlowLayoutPanel>().Single().Controls.Count);
            Assert.Equal(1 + 2 * 8, exports.Controls.OfType<FlowLayoutPanel>().Single().Controls.Count);
        }
    }
}
