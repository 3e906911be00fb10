/*
 * Covers locality connection types at both ends. In the editor's ObjectLocations window, choosing
 * a connection below IP enables the control that holds its setting. On the server, each saved
 * LocalityConnectionType yields a particular locality class, connection setup class and poller
 * connection class. The window's private controls and the server's internal connection factory are
 * reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.ServerPoller
{
    public class LocalityConnectionTests
    {
        /// <summary>
        /// In the editor's locality window, choosing a connection after IP (Local, the CV12 local device, the CV17
        /// modem) enables the box that holds the setting that connection needs.
        /// </summary>
        [Theory]
        [InlineData("rb_ConnectionTypeLocal", "nud_LocalDeviceCV10Portnumber")]
        [InlineData("rb_LocalDeviceCV12", "nud_LocalDeviceCV12Idnumber")]
        [InlineData("rb_ModemDeviceCV17", "nud_ModemDeviceCV17Idnumber")]
        public void ChoosingAConnectionEnablesItsSettings(string choice, string setting)
        {
            // Gives the editor harness empty data handlers before the window is built.
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            using (var window = new ObjectLocations())
            {
                // Reads a private control field by its name. If the field is renamed, GetField
                // returns null and the lookup throws.
                Func<string, Control> control = name => (Control)typeof(ObjectLocations).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);

                ((RadioButton)control("rb_ConnectionTypeIP")).Checked = true;
                ((RadioButton)control(choice)).Checked = true;

                // IP is chosen first and the sub-choice second, so the setting is checked after
                // the same order of clicks a user makes.
                Assert.True(control(setting).Enabled);
            }
        }

        /// <summary>
        /// The connection types the locality window saves (ObjectLocations.CollectLocalityConnection*) give the
        /// server's locality, connection setup and poller connection of that device.
        /// </summary>
        [Theory]
        [InlineData(LocalityConnectionType.LocalDialByLocalityID, "LDLocalityCV12", "LDLocalityConnectionSetupUSB", "PLLocalityConnection")]
        [InlineData(LocalityConnectionType.ModemDialByLocalityID, "LDLocalityCV61", "LDLocalityConnectionSetupCV17", "PLLocalityConnectionCV17")]
        [InlineData(LocalityConnectionType.Modem, "LDLocalityCV61", "LDLocalityConnectionSetupHayesModem", "PLLocalityConnectionHayesModem")]
        public void TheSavedConnectionTypesReachTheServersFactoriesAsTheirDevice(LocalityConnectionType saved, string locality, string setup, string pollerConnection)
        {
            // Connector OID 7 with the saved connection method. The only thing checked is which
            // classes this method produces.
            var connector = new GatewayConnector { OID = 7, ConnectionMethod = saved };

            // A single modem setup on the local host, port 5000, is shared by the setup factory
            // and LDLocality.Create.
            var modem = new ModemSetup { Hostname = "127.0.0.1", IPPort = 5000 };
            var connectionSetup = LocalityConnectionSetupFactory.CreateConnection(connector, modem, null);
            // PLLocalityConnectionFactory is looked up by its full name in the assembly that holds
            // PollerObjects. It is constructed over live data for the connection setup, and
            // GetPLLocalityConnection is called with no arguments.
            var factory = typeof(PollerObjects).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects.PLLocalityConnectionFactory");
            var poller = factory.GetMethod("GetPLLocalityConnection").Invoke(Activator.CreateInstance(factory, new LocalityConnectionLiveData(connectionSetup)), null);

            // Classes are compared by name. For example, ModemDialByLocalityID must give
            // LDLocalityCV61, LDLocalityConnectionSetupCV17 and PLLocalityConnectionCV17.
            Assert.Equal(locality, LDLocality.Create(new Gateway(), connector, null, null, null, modem).GetType().Name);
            Assert.Equal(setup, connectionSetup.GetType().Name);
            Assert.Equal(pollerConnection, poller.GetType().Name);
        }
    }
}
