/*
 * Base for the Salto field setups. It holds the combined category-and-function code and the
 * category derived from it, and leaves validity and conversion to exchange items to subclasses.
 * Subclasses pass the code through the constructor, and Init resets it to 0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.SharedLibrary.WCF;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    public abstract class ExportDriverSetupSaltoFieldBase : SerializableObject, IExchangeConvertSortedItems, IExportDriverSetupSaltoFieldBase
    {
        /// <summary>
        /// Text keys that subclasses hand to GetItemDescription to label the items they add.
        /// </summary>
        protected const string DESCRIPTION_FIELD_CATEGORY_AND_FUNCTION = "Field category and function";
        protected const string DESCRIPTION_FIELD_VALUE = "Field value";

        protected ExportDriverSetupSaltoFieldBase(int categoryAndFunction)
        {
            Init_Exe(categoryAndFunction);
        }


        #region IExportDriverSetupSaltoFieldBase Members

        [DataMember]
        public int CategoryAndFunction { get; private set; }

        [DataMember]
        public SaltoCategoryType Category { get; private set; }

        #endregion


        #region IExchangeConvertSortedItems Members

        public abstract bool IsValid();
        public abstract bool ConvertItems(ExchangeResources persistedResources, ExchangeDriverInfo info, uint itemOrder, List<dbDataExchangeItem> items);

        #endregion


        protected override void Init()
        {
            Init_Exe(0);
        }

        /// <summary>
        /// The only code in this class that assigns both properties, so Category is recomputed from
        /// whatever code is stored with it.
        /// </summary>
        private void Init_Exe(int categoryAndFunction)
        {
            CategoryAndFunction = categoryAndFunction;
            Category = SaltoUtils.GetCategory(CategoryAndFunction);
        }
    }
}
