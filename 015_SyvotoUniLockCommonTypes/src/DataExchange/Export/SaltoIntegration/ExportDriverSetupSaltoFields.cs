/*
 * Collects Salto fields for export and checks them as a set. Composition is valid when no two
 * fields with a non-Empty category share a code. Field validity needs at least one field outside
 * the UserExpiration category to be valid. ConvertItems gives each field its list index as item
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;


namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
	[DataContract(Namespace = DataContractsSchemas.UNILOCK_COMMON_TYPES)]
	public class ExportDriverSetupSaltoFields : SerializableObject, IExchangeConvertItems, IExportDriverSetupSaltoFields, IFilterData
	{
		#region Constructors

		protected ExportDriverSetupSaltoFields()
			: this(new List<ExportDriverSetupSaltoFieldBase>()) {
		}

		public ExportDriverSetupSaltoFields(IEnumerable<ExportDriverSetupSaltoFieldBase> fields) {
			Init_Exe(fields);
		}

		#endregion

		#region Properties

		[DataMember]
		public List<ExportDriverSetupSaltoFieldBase> Fields { get; set; }

		#endregion

		#region Methods

		#region IFilterData

		public bool IsFieldsCompositionValid() {
			// Fields whose category is Empty may repeat. An empty list is valid.
			return !Fields.Where(f => f.Category != SaltoCategoryType.Empty).GroupBy(f => f.CategoryAndFunction).Where(f => f.Count() > 1).Any();
		}

		public bool IsFieldsValid() {
			bool isValid = false;
			// The checks are OR-combined, so one valid field is enough. An empty list, or one
			// holding only user expiration fields, returns false.
			foreach (ExportDriverSetupSaltoFieldBase field in Fields.Where(f => f.Category != SaltoCategoryType.UserExpiration)) {
				isValid |= field.IsValid();
			}
			return isValid;
		}

		#endregion

		#region IExchangeConvertItems

		public bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, List<dbDataExchangeItem> items) {
			// Stops at the first field that returns false. Items already added stay in the list.
			for (int i = 0; i < Fields.Count; i++)
				if (!Fields[i].ConvertItems(persistedResources, info, (uint)i, items))
					return false;

			return true;
		}

		#endregion

		protected override void Init() {
			Init_Exe(new List<ExportDriverSetupSaltoFieldBase>());
		}

		private void Init_Exe(IEnumerable<ExportDriverSetupSaltoFieldBase> fields) {
			// Copies the input into a new list, so later changes to the caller's collection do not
			// reach Fields.
			Fields = new List<ExportDriverSetupSaltoFieldBase>(fields);
		}

		#endregion
	}
}
