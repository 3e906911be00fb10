using System.Text;
using System.Net.Sockets;

using System.Reflection;

using System.ServiceModel;
using System.ServiceModel;


#region UniLock usings

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;

#endregion UniLock usings

namespace Syvoto.UniLock.Server.ULServer 
{
    #region Assembly Attributes

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ULServerStringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ULServerStringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Syvoto.UniLock.Server.ULServer.ULServerStringResources", typeof(ULServerStringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CallBackThreadHelper_FireCallBack_Trace1 {
            get {
                return ResourceManager.GetString("CallBackThreadHelper_FireCallBack_Trace1", resourceCulture);
            }
        }

        internal static string DataAccessRulesHandler_GENERAL_Trace3 {
            get {
                return ResourceManager.GetString("DataAccessRulesHandler_GENERAL_Trace3", resourceCulture);
            }
        }

        internal static string DataAccessRulesHandler_GENERAL_Trace4 {
            get {
                return ResourceManager.GetString("DataAccessRulesHandler_GENERAL_Trace4", resourceCulture);
            }
        }

        internal static string DatabaseMaintenance_Trace1 {
            get {
                return ResourceManager.GetString("DatabaseMaintenance_Trace1", resourceCulture);
            }
        }

        internal static string DataLayerManagerType_Trace1 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace1", resourceCulture);
            }
        }

        internal static string DataLayerManagerType_Trace10 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace10", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace11 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace11", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace2 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace2", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace3 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace3", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace4 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace4", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace5 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace5", resourceCulture);
            }
        }
        
        internal static string DataLayerManagerType_Trace6 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace6", resourceCulture);
            }
        }

        internal static string DataLayerManagerType_Trace7 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace7", resourceCulture);
            }
        }

        internal static string DataLayerManagerType_Trace8 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace8", resourceCulture);
            }
        }

        internal static string DataLayerManagerType_Trace9 {
            get {
                return ResourceManager.GetString("DataLayerManagerType_Trace9", resourceCulture);
            }
        }

        internal static string DataService_GENERAL_Trace1 {
            get {
                return ResourceManager.GetString("DataService_GENERAL_Trace1", resourceCulture);
            }
        }

        internal static string DataService_GENERAL_Trace2 {
            get {
                return ResourceManager.GetString("DataService_GENERAL_Trace2", resourceCulture);
            }
        }

        internal static string DataService_GENERAL_Trace3 {
            get {
                return ResourceManager.GetString("DataService_GENERAL_Trace3", resourceCulture);
            }
        }

        internal static string GenericRegisterType_Register_Trace1 {
            get {
                return ResourceManager.GetString("GenericRegisterType_Register_Trace1", resourceCulture);
            }
        }
        
        internal static string NotificationServer_AttachClientForNotification_Trace1 {
            get {
                return ResourceManager.GetString("NotificationServer_AttachClientForNotification_Trace1", resourceCulture);
            }
        }

        internal static string NotificationServer_AttachClientForNotification_Trace2 {
            get {
                return ResourceManager.GetString("NotificationServer_AttachClientForNotification_Trace2", resourceCulture);
            }
        }

        internal static string NotificationServer_BroadcastCallFinishedHandler_Trace1 {
            get {
                return ResourceManager.GetString("NotificationServer_BroadcastCallFinishedHandler_Trace1", resourceCulture);
            }
        }

        internal static string NotificationServer_BroadcastReceiverExclusion_Trace1 {
            get {
                return ResourceManager.GetString("NotificationServer_BroadcastReceiverExclusion_Trace1", resourceCulture);
            }
        }

        internal static string NotificationServer_ClientConnectionError_Trace2 {
            get {
                return ResourceManager.GetString("NotificationServer_ClientConnectionError_Trace2", resourceCulture);
            }
        }

        internal static string NotificationServer_ctor_Trace1 {
            get {
                return ResourceManager.GetString("NotificationServer_ctor_Trace1", resourceCulture);
            }
        }
        
        internal static string NotificationServer_FireNotify_Trace1 {
            get {
                return ResourceManager.GetString("NotificationServer_FireNotify_Trace1", resourceCulture);
            }
        }

        internal static string NotificationServer_FireNotify_Trace2 {
            get {
                return ResourceManager.GetString("NotificationServer_FireNotify_Trace2", resourceCulture);
            }
        }
        
        internal static string ProviderFactoryFactory_Trace1 {
            get {
                return ResourceManager.GetString("ProviderFactoryFactory_Trace1", resourceCulture);
            }
        }

        internal static string RemotingServiceLayerManagerType_GenuineChannelsEventHandler_Trace1 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_GenuineChannelsEventHandler_Trace1", resourceCulture);
            }
        }

        internal static string RemotingServiceLayerManagerType_GenuineChannelsEventHandler_Trace2 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_GenuineChannelsEventHandler_Trace2", resourceCulture);
            }
        }

        internal static string RemotingServiceLayerManagerType_Start_Trace1 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace1", resourceCulture);
            }
        }

        internal static string RemotingServiceLayerManagerType_Start_Trace2 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace2", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace3 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace3", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace4 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace4", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace5 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace5", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace6 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace6", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace7 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace7", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Start_Trace8 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Start_Trace8", resourceCulture);
            }
        }
        
        internal static string RemotingServiceLayerManagerType_Stop_Trace1 {
            get {
                return ResourceManager.GetString("RemotingServiceLayerManagerType_Stop_Trace1", resourceCulture);
            }
        }

        internal static string ServerController_Common_Trace1 {
            get {
                return ResourceManager.GetString("ServerController_Common_Trace1", resourceCulture);
            }
        }

        internal static string ServerController_IsStateTransitionLegal_Trace1 {
            get {
                return ResourceManager.GetString("ServerController_IsStateTransitionLegal_Trace1", resourceCulture);
            }
        }

        internal static string ServerController_Start_Trace1 {
            get {
                return ResourceManager.GetString("ServerController_Start_Trace1", resourceCulture);
            }
        }

        internal static string ServerController_Start_Trace2 {
            get {
                return ResourceManager.GetString("ServerController_Start_Trace2", resourceCulture);
            }
        }

        internal static string ServerController_Start_Trace3 {
            get {
                return ResourceManager.GetString("ServerController_Start_Trace3", resourceCulture);
            }
        }

        internal static string ServerController_Start_Trace4 {
            get {
                return ResourceManager.GetString("ServerController_Start_Trace4", resourceCulture);
            }
        }

        internal static string ServerController_Stop_Trace1 {
            get {
                return ResourceManager.GetString("ServerController_Stop_Trace1", resourceCulture);
            }
        }

        internal static string ServerController_Stop_Trace2 {
            get {
                return ResourceManager.GetString("ServerController_Stop_Trace2", resourceCulture);
            }
        }

        internal static string ServerController_Stop_Trace3 {
            get {
                return ResourceManager.GetString("ServerController_Stop_Trace3", resourceCulture);
            }
        }

        internal static string TransactionStorageType_GENERAL_1 {
            get {
                return ResourceManager.GetString("TransactionStorageType_GENERAL_1", resourceCulture);
            }
        }

        internal static string TransactionStorageType_GENERAL_2 {
            get {
                return ResourceManager.GetString("TransactionStorageType_GENERAL_2", resourceCulture);
            }
        }

        internal static string TransactionStorageType_GENERAL_3 {
            get {
                return ResourceManager.GetString("TransactionStorageType_GENERAL_3", resourceCulture);
            }
        }
    }

    #endregion Assembly Attributes
}
