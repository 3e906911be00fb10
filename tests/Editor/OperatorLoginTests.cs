/*
 * Drives an operator from the editor's operator window through to the server's login check. The
 * editor's singleton service client is built by reflection around a data handler whose contract is
 * a fake. That fake records the operator the window saves and answers login requests by calling a
 * real OperatorManipulator. The manipulator's fake repository returns the saved operator only
 * under its login name, and its fake helpers place it in one administrator group. The singleton is
 * set before the window opens and cleared at the end.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.ActivityLog;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Validation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Operator;
using UniLock.Tests.Commands;
using Xunit;

namespace UniLock.Tests.Editor
{
    /// <summary>
    /// An operator made in the editor's operator window signs in through the login dialog's call
    /// (OperatorSession.Logon, local login) against the server's login check. The editor reaches
    /// the server's data service through its WCF channel, which is replaced here by the server's
    /// OperatorManipulator over an operator store in memory.
    /// </summary>
    public class OperatorLoginTests
    {
        [Fact]
        public void OperatorSavedInTheEditorSignsInWithItsPasswordOnly()
        {
            // Set by the fake's SaveResultFromEdit_Operator; the repository fake reads
            // saved.LoginName, so logins must come after the save.
            DomOperator saved = null;
            var group = new DomOperatorGroup { Guid = Guid.NewGuid(), GroupType = OperatorGroupType.Administrator };
            // The membership fake writes the membership into the last argument, the out slot, and
            // the validation fake returns the administrator group for any group lookup.
            var server = new OperatorManipulator(
                Fake.Create<IOperatorRepository>(new Dictionary<string, Func<object[], object>> { ["LoadOperator"] = args => (string)args[0] == saved.LoginName ? saved : null }),
                Fake.Create<IOperatorGroupMembershipManipulator>(new Dictionary<string, Func<object[], object>> { ["LoadMembership"] = args => { args[args.Length - 1] = new OperatorGroupMembership { OperatorGroupGuid = group.Guid }; return UniLockDBResult.OK; } }),
                Fake.Create<IOperatorCache>(null), Fake.Create<IManipulatorValidationHelper>(new Dictionary<string, Func<object[], object>> { ["LoadOperatorGroup"] = args => group }),
                null, null, Fake.Create<IActivityLogHandler>(null), null, null);
            var data = Fake.Create<IDataService>(new Dictionary<string, Func<object[], object>>
            {
                ["GetPersistedULOIDDictionary"] = args => { args[0] = new dbOIDDictionary(); return UniLockDBResult.OK; },
                ["SaveResultFromEdit_Operator"] = args => { saved = (DomOperator)args[2]; args[0] = 7L; return UniLockDBResult.OK; },
                ["LoadOperatorFromLogin"] = args =>
                {
                    // Arguments 0, 1 and 4 are login name, password and authentication type; the
                    // operator and group come back as out values and are written into slots 2 and
                    // 3.
                    var result = server.LoadFromLogin(out var op, out var opGroup, (string)args[0], (string)args[1], (OperatorAuthenticationType)args[4]);
                    args[2] = op;
                    args[3] = opGroup;
                    return result;
                },
            });

            // Installed before the window is created so the window and OperatorSession both reach
            // the fake through the singleton client.
            UseDataService(data);
            try
            {
                using (var window = new OperatorWindow())
                    window.Save("Jens Hansen", "jens", "Hemmelig1");

                // The wrong password must fail before the right one succeeds; Logout then ends the
                // session.
                Assert.False(OperatorSession.Logon("jens", "wrong", OperatorAuthenticationType.Basic));
                Assert.True(OperatorSession.Logon("jens", "Hemmelig1", OperatorAuthenticationType.Basic));
                OperatorSession.Logout();
            }
            finally
            {
                // Clearing the static field undoes UseDataService even when an assertion fails.
                typeof(ULServiceClient.ULServiceClientSingleton).GetField("Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        /// <summary>The editor's service client with its data channel answered by the given service.</summary>
        private static void UseDataService(IDataService data)
        {
            const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
            // A real binding and address are given, but the Contract property is then overwritten
            // with the fake.
            var handler = new DataServiceHandler(new NetTcpBinding(), false, ServiceClientType.ClientToServer, ULServiceType.Data, "net.tcp://localhost/services/data");
            typeof(ServiceHandlerBase<IDataService>).GetProperty("Contract").SetValue(handler, data);
            // The container and client skip their constructors, so only the fields the data path
            // reads are set; SuppressFinalize keeps the finalizer off the half-built client.
            var handlers = (ServiceHandlerContainer)FormatterServices.GetUninitializedObject(typeof(ServiceHandlerContainer));
            typeof(ServiceHandlerContainerBase).GetField("m_ServiceHandlers", Private).SetValue(handlers, new Dictionary<ULServiceType, IServiceHandler> { [ULServiceType.Data] = handler });
            var client = (ULServiceClient)FormatterServices.GetUninitializedObject(typeof(ULServiceClient));
            GC.SuppressFinalize(client);
            typeof(ULServiceClient).GetProperty("ClientType").SetValue(client, ServiceClientType.Wcf);
            typeof(ULServiceClient).GetField("m_ServiceHandlerContainer", Private).SetValue(client, handlers);
            typeof(ULServiceClient.ULServiceClientSingleton).GetField("Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, client);
        }

        /// <summary>The operator window, used as the operator does: add, fill in, save.</summary>
        private class OperatorWindow : ObjectOperators
        {
            public void Save(string name, string loginName, string password)
            {
                // DoEvents lets the shown window's load handling run before OnAdd; the login boxes
                // are found by name, recursively.
                Show();
                Application.DoEvents();
                OnAdd(this, EventArgs.Empty);
                tbObjectName.Text = name;
                Controls.Find("tbLoginName", true)[0].Text = loginName;
                Controls.Find("tbPassword", true)[0].Text = password;
                toolStripButton_Base_Accept.PerformClick();
            }
        }
    }
}
