/*
 * A Salto user expiration field: an expiration type paired with a user-expiration-category
 * function code passed to the base class. ConvertItems writes the code and the type's integer
 * value as two items with the caller's item order. IsValid accepts every instance.
 * ExportDriverSetupSaltoFields.IsFieldsValid also leaves this category out of its check. Defaults
 * are UserExpirationExpDate and Standard for both the protected constructor and Init.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DriverSetupKeys = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSaltoFieldUserExpiration : ExportDriverSetupSaltoFieldBase, IExportDriverSetupSaltoFieldUserExpiration
	{
		#region Constructors

		protected ExportDriverSetupSaltoFieldUserExpiration()
			: this(SaltoFunctionTypeUserExpiration.UserExpirationExpDate, SaltoUserExpirationType.Standard) {
		}

		public ExportDriverSetupSaltoFieldUserExpiration(SaltoFunctionTypeUserExpiration function, SaltoUserExpirationType userExpiration)
			: base(SaltoUtils.GetCategoryAndFunction(function)) {
			Init_Exe(function, userExpiration);
		}

		#endregion

		#region Properties

		[DataMember]
		public SaltoFunctionTypeUserExpiration Function { get; private set; }

		[DataMember]
		public SaltoUserExpirationType UserExpiration { get; set; }

		#endregion

		#region Methods

		public override bool IsValid() {
			// No value is rejected here, whatever UserExpiration holds.
			return true;
		}

		public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items) {
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionCategoryAndFunction, CategoryAndFunction, info.Name.GetItemDescription(DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION), itemOrder, 0));
			// The expiration type is written as its integer enum value.
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionValue, (int)UserExpiration, info.Name.GetItemDescription(DESCRIPTION_FIELD_VALUE), itemOrder, 0));
			return true;
		}

		protected override void Init() {
			// base.Init runs before this class's own defaults are applied.
			base.Init();
			Init_Exe(SaltoFunctionTypeUserExpiration.UserExpirationExpDate, SaltoUserExpirationType.Standard);
		}

		private void Init_Exe(SaltoFunctionTypeUserExpiration function, SaltoUserExpirationType userExpiration) {
			Function = function;
			UserExpiration = userExpiration;
		}

		#endregion
	}
}
