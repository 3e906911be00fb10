/*
 * Binds the shared service handler to the data service contract; opening, pinging and closing its
 * channel all run through the handler base unchanged.
 */
#region Directives
using System.ServiceModel.Channels;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
#endregion

namespace Syvoto.UniLock.Common.CommonClassLib.ServiceHandler {
	/// <summary>The handler of the data service.</summary>
	public class DataServiceHandler : ServiceHandler<IDataService> {
		/// <summary>
		/// Passes every argument to the base, so the handler starts marked disposed with no channel
		/// until Open is called.
		/// </summary>
		public DataServiceHandler(Binding binding, bool useUniLockUser, ServiceClientType clientType, ULServiceType serviceType, string endpoint)
			: base(binding, useUniLockUser, clientType, serviceType, endpoint) {
		}
	}
}
