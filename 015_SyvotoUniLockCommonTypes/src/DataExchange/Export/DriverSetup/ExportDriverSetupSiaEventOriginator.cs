/*
 * Exports the SIA event originator choice as one data exchange item holding the enum's integer
 * value. Exclude is the default for both the protected constructor and Init.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DriverSetupKeys = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSiaEventOriginator : SerializableObject, IExportDriverSetupSiaEventOriginator
	{
		#region Constructors

		protected ExportDriverSetupSiaEventOriginator()
			: this(SiaEventOriginator.Exclude) {
		}

		public ExportDriverSetupSiaEventOriginator(SiaEventOriginator eventOriginator) {
			Init_Exe(eventOriginator);
		}

		#endregion

		#region Properties

		[DataMember]
		public SiaEventOriginator EventOriginator { get; set; }

		#endregion

		#region Methods

		#region IExchangeConvertItems

		/// <summary>
		/// Adds one item with item order 0. Any exception while building or adding it is swallowed
		/// and reported only as false, so the caller learns nothing of the cause.
		/// </summary>
		public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items) {
			try {
				items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SiaDriverEventOriginator, (int)EventOriginator, info.Name.GetItemDescription("Event originator"), 0, 0));
				return true;
			} catch {}

			return false;
		}
		#endregion

		protected override void Init() {
			Init_Exe(SiaEventOriginator.Exclude);
		}

		/// <summary>
		/// Single setter shared by the public constructor and Init.
		/// </summary>
		private void Init_Exe(SiaEventOriginator eventOriginator) {
			EventOriginator = eventOriginator;
		}

		#endregion
	}
}
