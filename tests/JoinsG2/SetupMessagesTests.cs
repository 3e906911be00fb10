using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ClientMessaging;
using UniLock.Tests.Commands;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.JoinsG2
{
    public class SetupMessagesTests
    {
        /// <summary>
        /// The all-objects messages of a Web API setup save (WebApiConfigurationManipulator) and of a log-database
        /// cleanup (CleanupLogCommand) reach the editor's Setup window and leave a clean object window open; the
        /// cleanup's makes the open "Logdatabase oprydning" page read the log database's count again.
        /// </summary>
        [Theory]
        [InlineData(UniLockObjectType.WebApiConfiguration, "5")]
        [InlineData(UniLockObjectType.UserActivityLog, "7")]
        public void TheMessageReachesTheSetupWindowAndClosesNoWindow(UniLockObjectType sentType, string recordCount)
        {
            ULPollerServerEventArgs sent = ServerMessages.Sent(messages => messages.SendAllObjectsChangedMessage(sentType, ObjectChangedEvent.ObjectCreatedOrUpdated));
            long logCount = 5;
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>>
            {
                ["GetLogDBInfo"] = a => { a[3] = logCount; return UniLockDBResult.OK; },
                ["LoadLogDBCleanupSetup"] = a => { a[0] = new DomGeneralElement(); a[1] = new DomGeneralElement(); return UniLockDBResult.OK; }
            }));

            // The editor's handler of the message, on the editor as far as the handler reads it: its status label and workspace.
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            GC.SuppressFinalize(editor);
            typeof(Syvoto.UniLock.AdgangsEditor.Editor).GetField("lbStatus").SetValue(editor, new ToolStripStatusLabel());
            typeof(UIBase).GetField("<Workspace>k__BackingField", flags).SetValue(editor, ULWorkspace<UniLockObjectType>.GetActiveWorkspace());
            using (var setup = new Setup())
            using (var department = new ObjectDepartment())
            {
                setup.Show();
                department.Show();
                setup.SelectPanel(UniLockObjectType.SetupPageLogDBCleanup);
                var count = setup.Controls.Find("tb_RecordCount", true).Single();
                Assert.Equal("5", count.Text);
                logCount = 7;

                typeof(Syvoto.UniLock.AdgangsEditor.Editor).GetMethod("OnAllObjectsChanged", flags).Invoke(editor, new object[] { sent });

                Assert.Equal(recordCount, count.Text);
                Assert.False(department.IsDisposed);
            }
        }
    }

    internal static class ServerMessages
    {
        /// <summary>What the server's message handler fires to the clients while the action runs.</summary>
        public static ULPollerServerEventArgs Sent(Action<ServerToClientMessageHandler> action)
        {
            ULPollerServerEventArgs args = null;
            var serviceLayer = Fake.Create<IServiceLayerFactory>(new Dictionary<string, Func<object[], object>>
            {
                ["GetClientServiceEvents"] = a => Fake.Create<IEventService>(new Dictionary<string, Func<object[], object>>
                {
                    ["Fire"] = b => { args = (ULPollerServerEventArgs)b[1]; return null; }
                })
            });
            action(new ServerToClientMessageHandler(serviceLayer));
            Assert.NotNull(args);
            return args;
        }
    }
}
