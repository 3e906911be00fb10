/*
 * Describes a Salto field that switches one function on or off. The function fixes the combined
 * code passed to the base class, and Enabling can still be changed later through its public
 * setter. ConvertItems writes two items under one item order: the code first, then the enabling
 * value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using ExportDriverSetupSaltoFieldType = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public class ExportDriverSetupSaltoFieldEnabling : ExportDriverSetupSaltoFieldBase, IExportDriverSetupSaltoFieldEnabling
    {
        /// <summary>
        /// Defaults to AuditOpenings with Disabled when no arguments are given.
        /// </summary>
        protected ExportDriverSetupSaltoFieldEnabling()
            : this(SaltoFunctionTypeEnabling.AuditOpenings, SaltoEnablingType.Disabled)
        {}

        public ExportDriverSetupSaltoFieldEnabling(SaltoFunctionTypeEnabling function, SaltoEnablingType enabling)
            : base(SaltoUtils.GetCategoryAndFunction(function))
        {
            Init_Exe(function, enabling);
        }


        [DataMember]
        public SaltoFunctionTypeEnabling Function { get; private set; }

        [DataMember]
        public SaltoEnablingType Enabling { get; set; }


        public override bool IsValid()
        {
            return true;
        }


        public override bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items)
        {
            items.Add(new dbDataExchangeItem(info.Oid, (int) ExportDriverSetupSaltoFieldType.CategoryAndFunction, CategoryAndFunction, info.Name.GetItemDescription(DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION), itemOrder, 0));
            // Both items share itemOrder. For itemOrder 3 the rows are (CategoryAndFunction, code,
            // 3) and (Enabling, (int)Enabling, 3), told apart only by their item id.
            items.Add(new dbDataExchangeItem(info.Oid, (int) ExportDriverSetupSaltoFieldType.Enabling, (int) Enabling, info.Name.GetItemDescription(DESCRIPTION_FIELD_VALUE), itemOrder, 0));
            return true;
        }


        protected override void Init()
        {
            // base.Init runs first and resets the base code to 0; the local defaults are applied
            // after it.
            base.Init();
            Init_Exe(SaltoFunctionTypeEnabling.AuditOpenings, SaltoEnablingType.Disabled);
        }

        private void Init_Exe(SaltoFunctionTypeEnabling function, SaltoEnablingType enabling)
        {
            Function = function;
            Enabling = enabling;
        }
    }
}
