using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using UniLock.Tests.Commands;

namespace UniLock.Tests.EditorWindows
{
    /// <summary>
    /// The editor's window manager, bound to the editor's own window resolvers (Editor.InitializeWindowManager
    /// binds the same methods), over an MDI main form, with the service client's data service answered
    /// by the test; unanswered data calls give OK.
    /// </summary>
    internal static class EditorHarness
    {
        /// <summary>
        /// Every call on the returned object goes through OkProxy.Invoke; the cast works because
        /// the transparent proxy presents the interface type passed to RealProxy.
        /// </summary>
        public static IDataService Data(Dictionary<string, Func<object[], object>> answers)
        {
            return (IDataService)new OkProxy(typeof(IDataService), answers).GetTransparentProxy();
        }

        /// <summary>Makes ULServiceClient.UniqueInstance.Data the given data service.</summary>
        public static void UseData(IDataService data)
        {
            // GetUninitializedObject skips constructors, so only the fields set below hold values
            // and every other field keeps its default.
            var handler = (DataServiceHandler)FormatterServices.GetUninitializedObject(typeof(DataServiceHandler));
            Set(handler, typeof(ServiceHandlerBase<IDataService>), "<Contract>k__BackingField", data);
            var container = (ServiceHandlerContainer)FormatterServices.GetUninitializedObject(typeof(ServiceHandlerContainer));
            // Only the Data service type is registered here; a test needing another service adds
            // it to this same dictionary afterwards.
            Set(container, typeof(ServiceHandlerContainerBase), "m_ServiceHandlers", new Dictionary<ULServiceType, IServiceHandler> { [ULServiceType.Data] = handler });
            var client = (ULServiceClient)FormatterServices.GetUninitializedObject(typeof(ULServiceClient));
            Set(client, typeof(ULServiceClient), "<ClientType>k__BackingField", ServiceClientType.Wcf);
            Set(client, typeof(ULServiceClient), "m_ServiceHandlerContainer", container);
            // A ping container that pings nothing: windows subscribe to it as they open.
            var ping = FormatterServices.GetUninitializedObject(typeof(PingThreadContainer));
            // An empty subscriber set gives windows that subscribe while opening a non-null
            // collection to add to.
            Set(ping, typeof(PingThreadContainerBase), "m_PingSubscribers", new HashSet<int>());
            // Finalization is suppressed on each constructor-less object so no finalizer runs over
            // default fields.
            GC.SuppressFinalize(ping);
            Set(client, typeof(ULServiceClientBase), "m_PingThreadContainer", ping);
            Set(client, typeof(ULServiceClient), "m_SystemStatus", new SystemStatusOverviewAE());
            GC.SuppressFinalize(client);
            GC.SuppressFinalize(container);
            GC.SuppressFinalize(handler);
            // Writes the static Singleton field directly, replacing any client an earlier test
            // installed.
            typeof(ULServiceClient.ULServiceClientSingleton).GetField("Singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, client);
        }

        public static IWindowManager<UniLockObjectType> WindowManager(Form mainForm)
        {
            // The resolvers are bound as instance methods of this bare editor, so any editor field
            // they read holds its default value.
            var editor = FormatterServices.GetUninitializedObject(typeof(Syvoto.UniLock.AdgangsEditor.Editor));
            // BindMethodInvocations is called on the type, not on the manager created below, so
            // the bindings it takes are not tied to that instance.
            ULWindowManager<UniLockObjectType>.BindMethodInvocations(
                Bind<ResolveChildType>(editor, "GetChildFormType"),
                Bind<ResolveObjectType<UniLockObjectType>>(editor, "GetObjectFormType"),
                Bind<ResolveObjectTypeInfoFromOID<UniLockObjectType>>(editor, "GetObjectTypeFormId"),
                Bind<ResolveObjectTypeInfoFromWindowsNumber<UniLockObjectType>>(editor, "GetUniLockObjectTypeFromVinduesNummer"),
                Bind<ResolveObjectTypeInfoFromForm<UniLockObjectType>>(editor, "GetTypeFromWindow"));
            // The fake workspace answers only the two property getters; CurrentForm falls back to
            // the main form when no MDI child is active.
            var workspace = Fake.Create<IWindowController<UniLockObjectType>>(new Dictionary<string, Func<object[], object>>
            {
                ["get_MainForm"] = a => mainForm,
                ["get_CurrentForm"] = a => mainForm.ActiveMdiChild ?? mainForm
            });
            return new ULWindowManager<UniLockObjectType>(workspace);
        }

        private static T Bind<T>(object target, string name) where T : class
        {
            // Searches public and non-public instance methods; a missing name gives null and
            // CreateDelegate then throws, and overloads of one name make GetMethod throw
            // AmbiguousMatchException.
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // The cast through object lets a Delegate be returned as T, which is constrained only
            // to class.
            return (T)(object)Delegate.CreateDelegate(typeof(T), target, method);
        }

        private static void Set(object target, Type type, string field, object value)
        {
            // GetField with these flags does not find private fields declared on a base type,
            // which is why callers pass the declaring type rather than the object's own type.
            type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        private class OkProxy : RealProxy
        {
            private readonly Dictionary<string, Func<object[], object>> m_Answers;

            public OkProxy(Type type, Dictionary<string, Func<object[], object>> answers) : base(type)
            {
                m_Answers = answers;
            }

            /// <summary>
            /// Chooses the return value in order: a named answer first, then OK for UniLockDBResult
            /// returns, then a default instance for value types, and null for reference types and
            /// void.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type returnType = ((MethodInfo)call.MethodBase).ReturnType;
                // The same args array goes to the answer and back as the out arguments, so an
                // answer that writes a[n] fills the caller's out or ref parameter n.
                object[] args = call.Args;
                object value;
                if (m_Answers.TryGetValue(call.MethodName, out var answer))
                    value = answer(args);
                else if (returnType == typeof(UniLockDBResult))
                    value = UniLockDBResult.OK;
                else
                    value = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
                return new ReturnMessage(value, args, args.Length, call.LogicalCallContext, call);
            }
        }
    }
}
