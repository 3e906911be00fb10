/*
 * Holds a single admin channel. Its connection-state changes feed the base NewConnectionState
 * event, but ChannelIsConnected is not hooked, so no event subscription is attempted. The Admin
 * property prepares the channel according to its state and then returns the contract.
 */
#region Directives
using System.ServiceModel;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.CommFoundation;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler.Container {
	/// <summary>Extends <see cref="ServiceHandlerContainerBase"/> and is used in the administration part of the system.</summary>
	public class ServiceHandlerContainerAdmin : ServiceHandlerContainerBase {
		#region Construction
		/// <summary>Constructor.</summary>
		public ServiceHandlerContainerAdmin(bool useUniLockUser) {
			AddServiceHandler(ULServiceType.Admin, CreateAdminChannel(useUniLockUser));
		}
		#endregion

		#region Membership access properties

		public IAdminService Admin {
			get {
				// A Created channel is only tested. A Faulted one goes through Open(), which
				// reopens and pokes every registered handler. Any other state returns the contract
				// as it is.
				switch (GetServiceHandler(ULServiceType.Admin).State) {
					case CommunicationState.Created: {
							Test(ULServiceType.Admin);
							break;
						}
					case CommunicationState.Faulted: {
							Open();
							break;
						}
				}
				return GetContract<IAdminService>(ULServiceType.Admin) as IAdminService;
			}
		}
		#endregion

		#region Implementation
		private IServiceHandler CreateAdminChannel(bool useUnilockUser) {
			var retVal = new ServiceHandler<IAdminService>(DefaultTcpBinding, useUnilockUser, Types.ServiceClientType.ClientToServer, ULServiceType.Admin, ULServiceHostUri.Private.GetAdminEndpoint(GetServiceHost()));
			retVal.NewConnectionState += OnNewConnectionState;

			return retVal;
		}
		#endregion
	}
}
