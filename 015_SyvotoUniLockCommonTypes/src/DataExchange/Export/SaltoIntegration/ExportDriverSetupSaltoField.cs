/*
 * Describes one Salto field whose code comes from SaltoUtils.GetCategoryAndFunction called with no
 * arguments. The base class stores that code and its category, then the constructor looks up the
 * matching Function from the same code. ConvertItems writes the code as a single exchange item,
 * while IsValid reports false for every instance.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using ExportDriverSetupSaltoFieldType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ExportDriverSetupSaltoField : ExportDriverSetupSaltoFieldBase, IExportDriverSetupSaltoField
    {
        public ExportDriverSetupSaltoField()
            : base(SaltoUtils.GetCategoryAndFunction())
        {
            Init_Exe();
        }


        [DataMember]
        public SaltoFunctionTypeBase Function { get; private set; }


        public override bool IsValid()
        {
            return false;
        }


        /// <summary>
        /// Adds one item keyed CategoryAndFunction at the given itemOrder, ignores
        /// persistedResources and returns true.
        /// </summary>
        public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items)
        {
            items.Add(new dbDataExchangeItem(info.Oid, (int) ExportDriverSetupSaltoFieldType.CategoryAndFunction, CategoryAndFunction, info.Name.GetItemDescription(DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION), itemOrder, 0));
            return true;
        }


        private void Init_Exe()
        {
            // Runs after the base constructor, so CategoryAndFunction is already set when it is
            // read here.
            Function = (SaltoFunctionTypeBase) SaltoUtils.GetFunction(CategoryAndFunction);
        }
    }
}
