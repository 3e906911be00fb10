/*
 * One Salto master data field for export. The base class receives a combined category-and-function
 * code from SaltoUtils, and this class adds the chosen master data field number. IsValid rejects
 * the None field. ConvertItems writes the combined code and the field number as two items with the
 * caller's item order. The defaults are FirstName and None, so an instance built by the protected
 * constructor or reset by Init is invalid until MasterDataField is set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using DriverSetupKeys = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSaltoFieldMasterData : ExportDriverSetupSaltoFieldBase, IExportDriverSetupSaltoFieldMasterData
	{
		#region Constructors

		protected ExportDriverSetupSaltoFieldMasterData()
			: this(SaltoFunctionTypeMasterData.FirstName, MasterDataFieldNumber.None) {
		}

		public ExportDriverSetupSaltoFieldMasterData(SaltoFunctionTypeMasterData function, MasterDataFieldNumber masterDataField)
			: base(SaltoUtils.GetCategoryAndFunction(function)) {
			Init_Exe(function, masterDataField);
		}

		#endregion

		#region Properties

		[DataMember]
		public SaltoFunctionTypeMasterData Function { get; private set; }

		[DataMember]
		public MasterDataFieldNumber MasterDataField { get; set; }

		#endregion

		#region Methods

		public override bool IsValid() {
			// None means no field is chosen; any other value passes.
			return MasterDataField != MasterDataFieldNumber.None;
		}

		public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items) {
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionCategoryAndFunction, CategoryAndFunction, info.Name.GetItemDescription(DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION), itemOrder, 0));
			// The field number is written as its integer enum value.
			items.Add(new dbDataExchangeItem(info.Oid, (uint)DriverSetupKeys.SaltoFunctionValue, (int)MasterDataField, info.Name.GetItemDescription(DESCRIPTION_FIELD_VALUE), itemOrder, 0));
			return true;
		}

		protected override void Init() {
			// base.Init runs before this class's own defaults are applied.
			base.Init();
			Init_Exe(SaltoFunctionTypeMasterData.FirstName, MasterDataFieldNumber.None);
		}

		private void Init_Exe(SaltoFunctionTypeMasterData function, MasterDataFieldNumber masterDataField) {
			Function = function;
			MasterDataField = masterDataField;
		}

		#endregion
	}
}
