/*
 * Gives callers one shared admin client. The Instance getter builds it on first use: it creates an
 * admin service handler container, opens its channel and starts a ping thread container bound to
 * that container. Every public operation then goes through the container's Admin property, which
 * tests or reopens the channel, depending on its state, before handing out the contract. Instance
 * first tries the UniLock user. If construction throws an invalid-credential, security-negotiation
 * or authentication exception, it tries once more without that user.
 */
#region Directives
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Security.Authentication;
using Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container;
using Syvoto.UniLock.Common.CommonClassLib.PingThreads.Container;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients {
	public sealed class ULServiceAdmin : ULServiceClientBase {
		/// <summary>
		/// Holds the single instance. Only CreateForClient sets it and nothing here clears it, so
		/// IsCreated stays true even after Dispose.
		/// </summary>
		private static class ULServiceAdminSingleton {
			internal static ULServiceAdmin Singleton;
		}
		private ServiceHandlerContainerAdmin m_ServiceHandlerContainer = null;

		/// <summary>
		/// The order matters: the ping container is built around the service handler container, and
		/// the channels are opened before the pings start.
		/// </summary>
		private ULServiceAdmin(bool useUniLockUser) {
			CreateServiceHandlerContainer(useUniLockUser);
			OpenServiceHandlerContainer();
			CreateAndStartPingThreadContainer();
		}

		public void Dispose() {
			m_ServiceHandlerContainer?.Dispose(SystemStopReason.SyvotoAPI);
		}

		private void CreateServiceHandlerContainer(bool useUniLockUser) {
			m_ServiceHandlerContainer = new ServiceHandlerContainerAdmin(useUniLockUser);
		}
		private void OpenServiceHandlerContainer() {
			m_ServiceHandlerContainer.Open();
		}

		private void CreateAndStartPingThreadContainer() {
			// The ping container is created only the first time, but Start runs on every call.
			if (PingThreadContainer == null) {
				 PingThreadContainer = new PingThreadContainerAdmin(m_ServiceHandlerContainer);
			}
			PingThreadContainer.Start();
		}
		public static ULServiceAdmin Instance {
			get {
				try {
					// The retry only happens while Singleton is still null, because it is assigned
					// only after the constructor completes. Later calls find it set and return it
					// unchanged. If the second attempt also throws, the exception propagates to
					// the caller.
					CreateForClient(true);
				}
				catch (InvalidCredentialException) {
					CreateForClient(false);
				}
				catch (SecurityNegotiationException) {
					CreateForClient(false);
				}
				catch (AuthenticationException) {
					CreateForClient(false);
				}
				return ULServiceAdminSingleton.Singleton;
			}
		}
		private static void CreateForClient(bool useUniLockUser) {
			if (ULServiceAdminSingleton.Singleton == null) {
				ULServiceAdminSingleton.Singleton = new ULServiceAdmin(useUniLockUser);
			}
		}
		public static bool IsCreated => ULServiceAdminSingleton.Singleton != null;

		public bool StartRequiredServerComponents() {
			return m_ServiceHandlerContainer.Admin.StartAdditionalServices();
		}
		public bool StartSQLBrowserService() {
			return m_ServiceHandlerContainer.Admin.StartSQLBrowserService();
		}
		public string GetRegistrySetting(string key) {
			return m_ServiceHandlerContainer.Admin.GetRegistrySetting(key);
		}

		public ushort ShareProgramFolder() {
			return m_ServiceHandlerContainer.Admin.ShareProgramFolder();
		}

		public void DeleteSharedProgramFolder() {
			m_ServiceHandlerContainer.Admin.DeleteProgramShare();
		}

		public bool IsProgramFolderShared(out string shareName) {
			return m_ServiceHandlerContainer.Admin.IsProgramFolderShared(out shareName);
		}

		public bool IsFolderShared(out string shareName, out string path) {
			return m_ServiceHandlerContainer.Admin.IsFolderShared(out shareName, out path);
		}

		public void GetShareInfo(string shareName, out string path) {
			m_ServiceHandlerContainer.Admin.GetShareInfo(shareName, out path);
		}

		public bool IsProgramFolderShareCorrect() {
			return m_ServiceHandlerContainer.Admin.IsProgramFolderShareCorrect();
		}

		public IAdminService Admin => m_ServiceHandlerContainer.Admin;

		/// <summary>
		/// Reads the base-class field as the admin type. A container of any other type reads as
		/// null, so CreateAndStartPingThreadContainer would replace it.
		/// </summary>
		private PingThreadContainerAdmin PingThreadContainer {
			get => m_PingThreadContainer as PingThreadContainerAdmin;
			set => m_PingThreadContainer = value;
		}
	}
}
