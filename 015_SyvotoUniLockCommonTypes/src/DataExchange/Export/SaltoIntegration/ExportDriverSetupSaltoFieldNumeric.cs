/*
 * A Salto numeric field: an integer Number paired with a numeric-category function code passed to
 * the base class. IsValid accepts any Number from EMPTY_VALUE upward. ConvertItems writes the code
 * and then Number unchanged as two items sharing the caller's item order.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DriverSetupKeys = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSaltoFieldNumeric : ExportDriverSetupSaltoFieldBase, IExportDriverSetupSaltoFieldNumeric
	{
		#region Constructors

		protected ExportDriverSetupSaltoFieldNumeric()
			: this(SaltoFunctionTypeNumeric.ShortTermKeyExpirationPeriod, 0) {
		}

		public ExportDriverSetupSaltoFieldNumeric(SaltoFunctionTypeNumeric function, int number)
			: base(SaltoUtils.GetCategoryAndFunction(function)) {
			Init_Exe(function, number);
		}

		#endregion

		#region Properties

		[DataMember]
		public SaltoFunctionTypeNumeric Function { get; private set; }

		[DataMember]
		public int Number { get; set; }

		#endregion

		#region Methods

		public override bool IsValid() {
			// -1 and 0 pass, while -2 fails. EMPTY_VALUE itself counts as valid.
			return Number >= EMPTY_VALUE;
		}

		public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items) {
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionCategoryAndFunction, CategoryAndFunction, info.Name.GetItemDescription(DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION), itemOrder, 0));
			// Number is stored as is, so -1 reaches the exchange data as -1.
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionValue, Number, info.Name.GetItemDescription(DESCRIPTION_FIELD_VALUE), itemOrder, 0));
			return true;
		}

		protected override void Init() {
			base.Init();
			// Defaults to ShortTermKeyExpirationPeriod with value 0.
			Init_Exe(SaltoFunctionTypeNumeric.ShortTermKeyExpirationPeriod, 0);
		}

		private void Init_Exe(SaltoFunctionTypeNumeric function, int number) {
			Function = function;
			Number = number;
		}

		/// <summary>
		/// Lower bound used by IsValid.
		/// </summary>
		public const int EMPTY_VALUE = -1;

		#endregion
	}
}
