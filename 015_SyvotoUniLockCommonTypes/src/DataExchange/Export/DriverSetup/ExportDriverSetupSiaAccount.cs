/*
 * Holds one SIA account (number and encryption key) for export and turns it into exchange data.
 * ConvertSelection writes it as an internal resource with two typed elements, stored under the
 * driver's Id. ConvertMapping later looks that resource up again in the persisted set and records
 * a bridge from the driver's Oid to it. Both constructors and Init set the two fields through
 * Init_Exe, so every path assigns the same pair.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSiaAccount : ExchangeInternalResource, IExportDriverSetupSiaAccount
	{
		#region Constructors

		/// <summary>
		/// Chains to the public constructor with an empty Guid, an empty name, account 0 and an
		/// empty key.
		/// </summary>
		protected ExportDriverSetupSiaAccount()
			: this(Guid.Empty, string.Empty, 0L, string.Empty) {
		}

		public ExportDriverSetupSiaAccount(Guid guid, string name, long accountNumber, string encryptionKey)
			: base(guid, DataExchangeResourceType.SiaAccount, name) {
			Init_Exe(accountNumber, encryptionKey);
		}

		#endregion

		#region Properties

		[DataMember]
		public long AccountNumber { get; set; }

		[DataMember]
		public string EncryptionKey { get; set; }

		#endregion

		#region Methods

		#region IExchangeConvertResourceSelection

		/// <summary>
		/// Always returns true. The resource is stored under info.Id, which is the key
		/// ConvertMapping searches.
		/// </summary>
		public override bool ConvertSelection(ExchangeDriverInfo info, ExchangeResources resources) {
			DomDataExchangeResource resource = new DomDataExchangeResource {
				Guid = Guid,
				ResourceType = ResourceType,
				Name = Name,
			};
			resource.AddElement(new DomDataExchangeResourceLongElement { Type = DataExchangeResourceElementType.AccountNumber, Value = AccountNumber });
			resource.AddElement(new DomDataExchangeResourceStringElement { Type = DataExchangeResourceElementType.EncryptionKey, Value = EncryptionKey });
			resources.Internal.Add(info.Id, resource);
			return true;
		}

		#endregion

		#region IExchangeConvertResourceMapping

		public override bool ConvertMapping(ExchangeResources persistedResources, ExchangeDriverInfo info, ExchangeResourceMapping mapping) {
			// Both Guid and ResourceType must match. On a miss no bridge is added and false is
			// returned.
			DomDataExchangeResource resource = persistedResources.Internal.FirstOrDefault(info.Id, ar => ar.Guid == Guid && ar.ResourceType == ResourceType);
			if (resource != null) {
				mapping.MappedResources.Add(new DomDataExchangeResourceBridge(info.Oid, resource.Guid));
				return true;
			}

			return false;
		}

		#endregion

		/// <summary>
		/// Resets to account 0 and an empty key, the same values the protected constructor uses.
		/// </summary>
		protected override void Init() {
			Init_Exe(0L, string.Empty);
		}

		private void Init_Exe(long accountNumber, string encryptionKey) {
			AccountNumber = accountNumber;
			EncryptionKey = encryptionKey;
		}

		#endregion
	}
}
