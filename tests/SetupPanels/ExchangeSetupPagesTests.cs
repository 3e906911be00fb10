/*
 * Builds the editor's Setup window as the connected editor does and checks what its Import and
 * Export pages make of channel lists. The first test runs the server's channel manipulators over
 * fakes of an empty data layer and empty resource repositories, then hands their results to the
 * pages. The second builds two export setups directly. ShowPages puts the lists into the editor
 * data fake, marks the shared service client's status as connected, sets a demo licence, opens
 * Setup, selects each page and reads the private tab lists by reflection. The service client and
 * licence are singletons, so every call sets them again before the window is built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.License;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.ChannelPanels;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.DataExchange;
using UniLock.Tests.EditorWindows;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.SetupPanels
{
    /// <summary>
    /// The editor's Setup window, built as the editor builds it once connected, with the Import and Export
    /// pages fed the channels the server's channel load gives.
    /// </summary>
    public class ExchangeSetupPagesTests
    {
        /// <summary>
        /// On a fresh database the server's channel load (DataExportChannelManipulator/DataImportChannelManipulator
        /// over an empty data layer) makes every channel an unused one of type None; both pages show a tab for each.
        /// </summary>
        [Fact]
        public void TheImportAndExportPagesShowTheUnusedChannelsOfAFreshDatabase()
        {
            // The business layer fake answers by method name through EmptyDataLayer.
            var biz = InterfaceFake<IBusinessLayerFactory>.Create(EmptyDataLayer);
            // Each repository fake writes an empty collection into its first out argument and
            // reports OK, so no channel gets resources or bridges.
            var internalResources = InterfaceFake<IDataExchangeInternalResourcesRepository>.Create((n, a) => { a[0] = new List<DomDataExchangeResource>(); return UniLockDBResult.OK; });
            var bridges = InterfaceFake<IDataExchangeResourceBridgeRepository>.Create((n, a) => { a[0] = new Dictionary<long, List<DomDataExchangeResourceBridge>>(); return UniLockDBResult.OK; });
            // A failed load would leave the out list unusable, so success is asserted before the
            // list is used.
            Assert.True(new DataExportChannelManipulator(biz, internalResources, bridges).Load(out List<ExportDriverSetup> exports).IsOk);
            Assert.True(new DataImportChannelManipulator(biz, internalResources, bridges).Load(out List<ImportDriverSetup> imports).IsOk);
            // One unused channel for each of the four channel numbers (ChannelA-D).
            Assert.Equal(new[] { 1, 2, 3, 4 }, exports.Select(e => (int)e.Info.Id.ChannelNumber).OrderBy(c => c));
            Assert.Equal(new[] { 1, 2, 3, 4 }, imports.Select(i => (int)i.Info.Id.ChannelNumber).OrderBy(c => c));

            // Item1 holds the export page's tabs and Item2 the import page's tabs.
            var pages = ShowPages(exports, imports);

            // One tab per loaded channel, which is four on each page for a fresh database.
            Assert.Equal(exports.Count, pages.Item1.Count);
            Assert.Equal(imports.Count, pages.Item2.Count);
        }

        /// <summary>
        /// Channels saved as the UniLock log and object exports (as the export tab makes them when the type is
        /// chosen, SPExportChannelTab, with the setup default format) get their settings panels.
        /// </summary>
        [Fact]
        public void TheUniLockLogAndObjectExportChannelsGetTheirSettingsPanels()
        {
            var factory = new ExportDriverSetupFactory();
            // ChannelA + i gives ChannelA for the log export and the next channel number for the
            // object export, so the two setups never share a channel.
            var exports = new[] { ExportChannelType.UniLockLog, ExportChannelType.UniLockObject }
                .Select((type, i) => (ExportDriverSetup)factory.Create(ExchangeDriverSetupInfo.GetExport(type, DataExchangeChannelNumber.ChannelA + i, true, ExportOutputFormats.Xml)))
                .ToList();

            // No import channels are needed, because only the export tabs are checked.
            var tabs = ShowPages(exports, new List<ImportDriverSetup>()).Item1;

            // m_TypeValuePanel holds the type-specific settings panel of each tab, and reading it
            // by name ties the test to that private field.
            var panel = typeof(SPExportChannelTab).GetField("m_TypeValuePanel", BindingFlags.NonPublic | BindingFlags.Instance);
            // Tabs are compared in order, so the first must carry the log values panel and the
            // second the objects panel. A tab without a panel yields null and fails.
            Assert.Equal(new[] { typeof(SPExportOfDataSyvotoLogsValues), typeof(SPExportOfDataSyvotoObjects) },
                tabs.Cast<object>().Select(t => panel.GetValue(t)?.GetType()));
        }

        /// <summary>
        /// A null tab field becomes an empty array, so callers can always count the result.
        /// </summary>
        private static Tuple<IList, IList> ShowPages(List<ExportDriverSetup> exports, List<ImportDriverSetup> imports)
        {
            // The data fake answers the editor's load calls by name, and each argument array holds
            // the call's out parameters, filled by index.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadDataExport"] = a => { a[0] = exports; return UniLockDBResult.OK; },
                ["LoadDataImport"] = a => { a[0] = imports; return UniLockDBResult.OK; },
                // The server without a licence file: demo, no rights.
                ["GetLicenseRights"] = a => { a[0] = new dbLicense { IsDemo = true }; a[2] = new List<ProgramRight>(); a[3] = new CfgInformation(); a[4] = new CfgFileInfo(); return LicenseResult.Ok; }
            }));
            // Connected: the server and both databases are ready.
            var info = ULServiceClient.UniqueInstance.SystemStatus.Info;
            info.PollerServiceReady = info.EditorToPollerConnection = info.PollerToDBServerConnection = info.DBServerStatus = info.DataDBAttachment = info.LogDBAttachment = SystemInfoItemStatus.Okay;
            info.PollerServiceState = PollerModuleState.Started;
            // Rights are fetched through the licence client, which must exist before the next call
            // reads them via the GetLicenseRights fake.
            ULLicenseAdgangsEditor.CreateClient();
            ULLicense.Instance.GetRightsFromCfgFile(SoftwareNumber.AdgangsEditor, 0x100);
            // The tab lists are read inside the using block. The window is disposed as the method
            // returns, and callers only count the tabs or read their fields.
            using (var setup = new Setup())
            {
                var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                var selected = typeof(Setup).GetField("m_SelectedPanel", flags);
                // Each selection replaces m_SelectedPanel, so each page is read right after it is
                // selected and before the next one is.
                setup.SelectPanel(UniLockObjectType.SetupPageDbExport);
                var export = Assert.IsType<SPExportMain>(selected.GetValue(setup));
                setup.SelectPanel(UniLockObjectType.SetupPageDbImport);
                var import = Assert.IsType<SPImportMain>(selected.GetValue(setup));
                return Tuple.Create((IList)typeof(SPExportMain).GetField("m_ExportChannelTabs", flags).GetValue(export) ?? new object[0],
                    (IList)typeof(SPImportMain).GetField("m_ImportChannelTabs", flags).GetValue(import) ?? new object[0]);
            }
        }

        /// <summary>The server's data layer on an empty database: no channel rows, no resources.</summary>
        private static object EmptyDataLayer(string name, object[] a)
        {
            // Only these two loads are answered, with empty results; any other method name gets
            // null.
            switch (name)
            {
                case "LoadAllBaseTypeObjects":
                    a[0] = new List<dbBaseType>();
                    return UniLockDBResult.OK;
                // Six outputs: the channel rows and five lookups keyed by long, all empty so that
                // no channel is stored.
                case "LoadDataExchange":
                    a[0] = new List<dbDataExchange>();
                    a[1] = new Dictionary<long, List<dbDataExchangeItem>>();
                    a[2] = new Dictionary<long, List<dbDataExchangePrimaryObject>>();
                    a[3] = new Dictionary<long, List<dbDataExchangeSubObject>>();
                    a[4] = new Dictionary<long, List<dbDataExchangePrimaryObjectPrioritized>>();
                    a[5] = new Dictionary<long, List<dbDataExchangeSubObjectPrioritized>>();
                    return UniLockDBResult.OK;
                default:
                    return null;
            }
        }
    }
}
