/*
 * Turns real server-side actions into the event arguments the server fires to clients, then hands
 * those arguments to editor-side handlers and checks what the user would see. Send runs an action
 * against a ServerToClientMessageHandler whose event service captures the Fire argument.
 * EditorHandles runs the editor's all-objects handler on a constructor-less editor with a status
 * label and the active workspace. One test saves a poller account through the server manipulator
 * and checks that the Setup page rereads it while another window stays open. The other sends an
 * online status to the poller client's handler and checks the Poller window's counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Crypto;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using UniLock.Tests.Commands;
using UniLock.Tests.LogsFields;
using Xunit;

namespace UniLock.Tests.EditorWindows
{
    /// <summary>
    /// Messages the server sends (its ServerToClientMessageHandler, fired to the clients' event service) reaching the
    /// editor's handlers for them: the editor's all-objects handler, and the poller client's online-status handler
    /// under the Poller window.
    /// </summary>
    public class ObjectChangedMessagesTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A poller account saved by the server (PollerUserAccountManipulator) makes the open Setup window's poller
        /// account page read the account again, and leaves the clean object windows open.
        /// </summary>
        [Fact]
        public void APollerAccountSaveRefreshesItsPageAndClosesNoWindow()
        {
            // The server fake routes by method name: the message-handler factory returns the
            // handler under test, the data-manipulation factory returns a fake internal handler,
            // the save returns OK, and anything else returns null.
            ULPollerServerEventArgs sent = Send(messages =>
            {
                // Declared before the lambda and assigned afterwards, so the lambda captures the
                // variable and returns the fake once it exists.
                object handling = null;
                Func<string, object[], object> server = (name, a) =>
                    name == "GetServerToClientMessageHandler" ? messages :
                    name == "GetDataManipulationFactory" ? handling :
                    name == "SavePollerUserAccount" ? UniLockDBResult.OK : (object)null;
                // The internal handler interface is loaded by its full name from the server
                // assembly, and the generic fake is built for it by reflection.
                var internalHandler = typeof(PollerUserAccountManipulator).Assembly.GetType("Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.IDataManipulationHandlerInternal");
                handling = typeof(InterfaceFake<>).MakeGenericType(internalHandler).GetMethod("Create").Invoke(null, new object[] { server });
                // The save itself must report success for the test to continue.
                Assert.True(new PollerUserAccountManipulator(InterfaceFake<IBusinessLayerFactory>.Create(server))
                    .Save(new dbPollerUserAccount { EncryptedUsername = ULEncryption.EncryptWithUniLockKey("poller", true), EncryptedPassword = ULEncryption.EncryptWithUniLockKey("hemmelig", true) }, null, false, false).IsOk);
            });

            // The command fake below reads this variable on each call, so reassigning it later
            // changes what the next GetClientList returns.
            string account = "DOMAENE\\poller";
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>()));
            // The poller-account page shows the poller service's Windows account from the command service's client list.
            var command = new ServiceHandler<ICommandService>(new NetTcpBinding(), false, ServiceClientType.ClientToServer, ULServiceType.Command, "net.tcp://localhost/services/command");
            // The fake replaces the handler's contract, so GetClientList answers from the test
            // rather than from the given binding and address.
            typeof(ServiceHandlerBase<ICommandService>).GetProperty("Contract").SetValue(command, Fake.Create<ICommandService>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientList"] = a => new List<AEClientSessionInfo> { new AEClientSessionInfo("1", "10.0.0.2", "server", true, TimeSpan.Zero, DateTime.Now, SoftwareNumber.PollerService, string.Empty, account) }
            }));
            // Reaches the service dictionary that UseData installed and adds the command handler
            // beside the Data entry.
            var container = typeof(ULServiceClient).GetField("m_ServiceHandlerContainer", Private).GetValue(ULServiceClient.UniqueInstance);
            ((Dictionary<ULServiceType, IServiceHandler>)typeof(ServiceHandlerContainerBase).GetField("m_ServiceHandlers", Private).GetValue(container))[ULServiceType.Command] = command;

            using (var setup = new Setup())
            using (var department = new ObjectDepartment())
            {
                setup.Show();
                department.Show();
                // The page is shown before the account name changes, so the new name can only
                // reach the text box through a reread after the message.
                setup.SelectPanel(UniLockObjectType.SetupPageOperatorRights);
                var accountBox = setup.Controls.Find("tbUserAccountForPoller", true).Single();
                account = "DOMAENE\\ny";

                EditorHandles(sent);

                Assert.Equal("DOMAENE\\ny", accountBox.Text);
                // The other object window must still be undisposed after the message is handled.
                Assert.False(department.IsDisposed);
            }
        }

        /// <summary>
        /// A control point that the server reports online (its polling online status) is counted online in the
        /// Poller window, from the poller client's tree of localities and control points.
        /// </summary>
        [Fact]
        public void AControlPointGoingOnlineUpdatesThePollerWindowsCounts()
        {
            long localityOid = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 1;
            // The control point below refers to its locality by localityOid cast to uint.
            long cpOid = UniLockOID.GetBaseOID(UniLockObjectType.KPunkt) + 1;
            // The status fake answers only OnlineStatus, returning Online.
            ULPollerServerEventArgs sent = Send(messages => messages.SendPollingOnlineStatus(cpOid,
                Fake.Create<IObjectOnlineStatus>(new Dictionary<string, Func<object[], object>> { ["get_OnlineStatus"] = a => ULNodeStatus.Online }), true));

            var connection = Fake.Create<IPLLocalityConnection>(new Dictionary<string, Func<object[], object>> { ["GetConnectionType"] = a => LocalityConnectionType.Ethernet });
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["LoadTreeNodeInfoList"] = a =>
                {
                    // Argument 0 receives the tree and the call returns true rather than a
                    // UniLockDBResult; the control point starts Offline, so counts of 1 online and
                    // 0 offline show that the message was applied.
                    a[0] = new List<PLTreeNodeInfo>
                    {
                        new PLTreeNodeInfoLocality(localityOid, UniLockObjectType.Lokalitet, PollingMethod.Continuous, "Hovedkontor", true, ULNodeStatus.Online, connection),
                        new PLTreeNodeInfoControlpoint(cpOid, UniLockObjectType.KPunkt, PollingMethod.Continuous, "Hoveddør", true, ULNodeStatus.Offline, (uint)localityOid)
                    };
                    return true;
                }
            }));
            // UTPollerClient.State is shared, so its object cache is cleared both before and after
            // the test to keep other tests' objects out.
            UTPollerClient client = UTPollerClient.State;
            FieldInfo objects = typeof(UTPollerClient).GetField("m_PollerObjects", Private);
            objects.SetValue(client, null);
            using (var poller = new Syvoto.UniLock.AdgangsEditor.Poller())
            {
                // Bind and UnBind are paired in try/finally, so the window is unbound even when an
                // assertion fails.
                typeof(Syvoto.UniLock.AdgangsEditor.Poller).GetMethod("Bind", Private).Invoke(poller, null);
                try
                {
                    // Calls the client's private handler directly with the captured arguments
                    // instead of going through an event service.
                    typeof(UTPollerClient).GetMethod("OnPollerItemOnlineStateChanged", Private).Invoke(client, new object[] { sent });

                    Assert.Equal("1", poller.Controls.Find("lbCPOnline", true).Single().Text);
                    Assert.Equal("0", poller.Controls.Find("lbCPOffline", true).Single().Text);
                }
                finally
                {
                    typeof(Syvoto.UniLock.AdgangsEditor.Poller).GetMethod("UnBind", Private).Invoke(poller, null);
                    // The client's timer is also disabled so it cannot fire after the test ends.
                    objects.SetValue(client, null);
                    ((System.Timers.Timer)typeof(UTPollerClient).GetField("m_RefinalizeSetup", Private).GetValue(client)).Enabled = false;
                }
            }
        }

        /// <summary>What the server's message handler fires to the clients while the action runs.</summary>
        internal static ULPollerServerEventArgs Send(Action<ServerToClientMessageHandler> action)
        {
            // Holds the argument of the last Fire call; an earlier fire in the same action is
            // overwritten.
            ULPollerServerEventArgs args = null;
            // Fire's argument at index 1 is the event payload that is captured.
            var serviceLayer = Fake.Create<IServiceLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientServiceEvents"] = a => Fake.Create<IEventService>(new Dictionary<string, Func<object[], object>>
                {
                    ["Fire"] = b => { args = (ULPollerServerEventArgs)b[1]; return null; }
                })
            });
            action(new ServerToClientMessageHandler(serviceLayer));
            // A null capture means the action fired nothing.
            Assert.NotNull(args);
            return args;
        }

        /// <summary>The editor's handler of an all-objects message, on the editor as far as the handler reads it: its status label and workspace.</summary>
        internal static void EditorHandles(ULPollerServerEventArgs sent)
        {
            // Only the members the handler reads are set: the public status label field and the
            // workspace backing field on UIBase.
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            GC.SuppressFinalize(editor);
            typeof(Syvoto.UniLock.AdgangsEditor.Editor).GetField("lbStatus").SetValue(editor, new ToolStripStatusLabel());
            // Uses whichever workspace is active in the process at the time of the call.
            typeof(UIBase).GetField("<Workspace>k__BackingField", Private).SetValue(editor, ULWorkspace<UniLockObjectType>.GetActiveWorkspace());
            typeof(Syvoto.UniLock.AdgangsEditor.Editor).GetMethod("OnAllObjectsChanged", Private).Invoke(editor, new object[] { sent });
        }
    }
}
