using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.AdgangsEditor.Operators;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using UniLock.Tests.Commands;
using UniLock.Tests.EditorWindows;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// A regular operator group given rows of the editor's rights tree (stored as the operator group window stores
    /// them: parent node type, node type) or converted from a 1.x database, and the rights the windows read.
    /// </summary>
    public class OperatorRightsTests
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The person window's add/remove door buttons (ObjectPersons.AdjustSelectUnselectDirectRightsButtons).</summary>
        [Fact]
        public void TheControlPointsRightOfThePersonNodeGivesThePersonWindowItsDoorButtons()
        {
            SignedIn(Group(AccessRight.All, "Person", "K-punkter"), () =>
                Assert.True(OperatorSession.CurrentSession.Permissions.CompliesWithAccessRight(UniLockObjectType.PersonAdgang, UniLockObjectType.PersonKPunkt, AccessRight.Edit)));
        }

        /// <summary>A view-only note right makes the video-server window's note tab read-only (ObjectVideoServer.SetOperatorRights).</summary>
        [Fact]
        public void AViewOnlyNoteRightMakesTheVideoServerNoteTabReadOnly()
        {
            SignedIn(Group(AccessRight.Limited, "Videoserver", "Notat"), () =>
            {
                using (var window = new ObjectVideoServer { WindowNumber = (int)UniLockObjectType.VideoServer })
                {
                    window.SetOperatorRights(AccessRight.All);
                    Assert.False(((TextBox)typeof(ObjectVideoServer).GetField("tbNote", Flags).GetValue(window)).Enabled);
                }
            });
        }

        /// <summary>The right the window hands to its SetOperatorRights when it has loaded (OperatorRightsBase.OnFormLoaded).</summary>
        [Theory]
        [InlineData(typeof(PollerOverview), "K-punkt oversigt")]
        [InlineData(typeof(Syvoto.UniLock.AdgangsEditor.Poller), "Poller")]
        public void TheOverviewWindowsReadTheirRootRight(Type windowType, string node)
        {
            SignedIn(Group(AccessRight.Limited, node), () =>
            {
                using (var window = (Form)Activator.CreateInstance(windowType))
                {
                    var rights = (IOperatorRights)window;
                    Assert.Equal(AccessRight.Limited, OperatorSession.CurrentSession.Permissions.GetForObject(rights.ObjectType, rights.SubObjectType));
                }
            });
        }

        /// <summary>With the operator module on, the control point overview's detail panel gets the operator's right.</summary>
        [Fact]
        public void TheControlPointOverviewDetailPanelGetsTheOverviewRight()
        {
            SignedIn(Group(AccessRight.Limited, "K-punkt oversigt"), () =>
            {
                using (var window = new PollerOverview())
                {
                    var panel = (AccessRestrictablePanel)typeof(PollerOverview).GetField("uc_AccessRestrictable", Flags).GetValue(window);
                    Assert.Equal(AccessRight.Limited, panel.CurrentAccessRight);
                }
            }, moduleOn: true);
        }

        /// <summary>
        /// Operators converted from a 1.x database (DatabaseImport: one group right per legacy code, here at the edit
        /// level): the alarm-area frame opens the DAS-groups button (Editor.ToolbarEnabling), "add members" the group
        /// window's person selector (ObjectGroups), the timetable exceptions the tree's "Tidstabeller / Undtagelser" row.
        /// </summary>
        [Theory]
        [InlineData(0x1A0FF20E, UniLockObjectType.DasGroup, UniLockObjectType.Frame)]
        [InlineData(0x1A01F215, UniLockObjectType.UniLockPersonGroup, UniLockObjectType.UniLockPerson)]
        [InlineData(0x1A01F207, UniLockObjectType.Timetables, UniLockObjectType.SecConditionStepsExceptions)]
        public void ALegacyOperatorRightReachesTheRightTheEditorAsks(int legacyCode, UniLockObjectType parent, UniLockObjectType child)
        {
            var convert = typeof(DatabaseImport).GetNestedType("ConvertOldOperatorRight", BindingFlags.NonPublic);
            var converted = Activator.CreateInstance(convert, legacyCode);
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Regular };
            group.OperatorRights.AddRange((List<DomOperatorRight>)convert.GetProperty("Rights").GetValue(converted));

            SignedIn(group, () =>
            {
                Assert.True(OperatorSession.CurrentSession.Permissions.HasAccessToObject(parent));
                Assert.Equal(AccessRight.Edit, OperatorSession.CurrentSession.Permissions.GetForObject(parent, child));
            });
        }

        /// <summary>A regular group with the given right on the rights tree's row at the path below the root.</summary>
        private static DomOperatorGroup Group(AccessRight right, params string[] path)
        {
            var row = path.Aggregate(OperatorRightsTree.CreateDefaultTree().Items.Single(), (node, name) => node.Items.Single(n => n.Name == name));
            var group = new DomOperatorGroup { GroupType = OperatorGroupType.Regular };
            group.OperatorRights.Add(new DomOperatorRight { RightObjectType = row.Parent.ObjectType, SubRightObjectType = row.ObjectType, AccessRight = right });
            return group;
        }

        /// <summary>Runs the check with an operator of the group signed in, the server's operator module on or off.</summary>
        private static void SignedIn(DomOperatorGroup group, Action check, bool moduleOn = false)
        {
            PropertyInfo current = typeof(OperatorSession).GetProperty("CurrentSession");
            FieldInfo singleton = typeof(ULServiceClient.ULServiceClientSingleton).GetField("Singleton", BindingFlags.NonPublic | BindingFlags.Static);
            object session = current.GetValue(null), client = singleton.GetValue(null);
            EditorHarness.UseData(EditorHarness.Data(new Dictionary<string, Func<object[], object>> { ["IsOperatorModuleEnabled"] = a => true }));
            if (moduleOn)
            {
                // The server and both databases ready, the poller module started.
                var info = ULServiceClient.UniqueInstance.SystemStatus.Info;
                info.PollerServiceReady = info.EditorToPollerConnection = info.PollerToDBServerConnection = info.DBServerStatus = info.DataDBAttachment = info.LogDBAttachment = SystemInfoItemStatus.Okay;
                info.PollerServiceState = PollerModuleState.Started;
                var command = (ServiceHandler<ICommandService>)FormatterServices.GetUninitializedObject(typeof(ServiceHandler<ICommandService>));
                GC.SuppressFinalize(command);
                typeof(ServiceHandlerBase<ICommandService>).GetField("<Contract>k__BackingField", Flags).SetValue(command,
                    Fake.Create<ICommandService>(new Dictionary<string, Func<object[], object>> { ["get_ModuleState"] = a => PollerModuleState.Started }));
                var container = typeof(ULServiceClient).GetField("m_ServiceHandlerContainer", Flags).GetValue(ULServiceClient.UniqueInstance);
                ((Dictionary<ULServiceType, IServiceHandler>)typeof(ServiceHandlerContainerBase).GetField("m_ServiceHandlers", Flags).GetValue(container))[ULServiceType.Command] = command;
            }
            current.SetValue(null, Activator.CreateInstance(typeof(OperatorLogin), Flags, null, new object[] { new DomOperator { OID = 7, ObjectName = "Jens" }, group }, null));
            try
            {
                Assert.Equal(moduleOn, OperatorModule.IsEnabled);
                Assert.False(OperatorSession.IsAdminSession);
                check();
            }
            finally
            {
                current.SetValue(null, session);
                singleton.SetValue(null, client);
            }
        }
    }
}
