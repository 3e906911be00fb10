/*
 * Exports the SIA customer id setup as two data exchange items: the gateway Oid and the Guid of a
 * linked SIA account. ConvertItems resolves that account against the persisted internal resources
 * under info.Id. The account's resource must already be there for its Guid to be written.
 * Otherwise Guid.Empty is written in its place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DriverSetupKeys = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSiaCustomerId : SerializableObject, IExportDriverSetupSiaCustomerId
	{
		#region Constructors

		protected ExportDriverSetupSiaCustomerId()
			: this(0, Guid.Empty) {
		}

		public ExportDriverSetupSiaCustomerId(long gatewayOid, Guid internalResourceGuid) {
			Init_Exe(gatewayOid, internalResourceGuid);
		}

		#endregion

		#region Properties

		[DataMember]
		public long GatewayOid { get; private set; }

		[DataMember]
		public Guid AccountGuid { get; set; }

		#endregion

		#region Methods

		#region IExchangeConvertSortedItems

		public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> dataExchangeItems) {
			// Only a SiaAccount resource whose Guid equals AccountGuid counts. A miss gives null,
			// which the null-coalescing turns into Guid.Empty, so the second item is still added.
			Guid foundAccountGuid = persistedResources.Internal.FirstOrDefault(info.Id, ar => ar.ResourceType == DataExchangeResourceType.SiaAccount && ar.Guid == AccountGuid)?.Guid ?? Guid.Empty;

			// Both items carry the caller's itemOrder. The gateway value is cast to int, and the
			// account Guid is written in its string form.
			dataExchangeItems.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SiaDriverGatewayId, (int)GatewayOid, info.Name.GetItemDescription("Mapped gateway id"), itemOrder, 0));
			dataExchangeItems.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SiaDriverInternalSiaId, foundAccountGuid.ToString(), info.Name.GetItemDescription("Mapped resource id"), itemOrder, 0));

			return true;
		}
		#endregion

		/// <summary>
		/// Resets to gateway 0 and an empty account Guid, matching the protected constructor.
		/// </summary>
		protected override void Init() {
			Init_Exe(0L, Guid.Empty);
		}

		private void Init_Exe(long gatewayOid, Guid internalResourceGuid) {
			GatewayOid = gatewayOid;
			AccountGuid = internalResourceGuid;
		}

		#endregion
	}
}
