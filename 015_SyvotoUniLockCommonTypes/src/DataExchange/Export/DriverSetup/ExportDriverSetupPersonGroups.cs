/*
 * Holds the person-group part of an export channel setup: whether the selected groups are
 * exported, whether all groups are exported, and the list of selected group ids. Both constructors
 * and Init go through Init_Exe, so the defaults are set in one place. ConvertItems turns the three
 * values into dbDataExchangeItem rows added to a list the caller owns. ExportDriverSetupSalto
 * embeds an instance and forwards its own person-group properties to it.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using ExchangeInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
    using PropertySpecificInt = Syvoto.UniLock.Common.Types.DataExchange.Common.DataExchangeItemIdEnum;

    [DataContract(Namespace = "http://syvoto.example/datacontracts/2010/02/03")]
    public class ExportDriverSetupPersonGroups : ExportDriverSetup, ExchangeInt.IExchangeConvertItems, IExportDriverSetupPersonGroups, Filter.IFilterData
    {
        public ExportDriverSetupPersonGroups(bool exportSelectedPersonGroups, List<long> selectedPersonGroups, bool exportAllPersonGroups)
        {
            Init_Exe(exportSelectedPersonGroups, selectedPersonGroups, exportAllPersonGroups);
        }

        /// <summary>
        /// Defaults are selected-group export on, an empty id list and export-all off; Init applies
        /// the same values again after base.Init.
        /// </summary>
        public ExportDriverSetupPersonGroups()
            : this(true, new List<long>(), false)
        {
        }

        
        [DataMember()]
        public List<long> SelectedPersonGroups { get; set; }

        
        [DataMember()]
        public bool ExportSelectedPersonGroups { get; set; }

        
        [DataMember()]
        public bool ExportAllPersonGroups { get; set; }

        public bool ConvertItems(ExchangeInt.ExchangeResources persistedResources, ExchangeInt.ExchangeDriverInfo info, List<dbDataExchangeItem> items)
        {
            try
            {
                items.Add(new dbDataExchangeItem(info.Oid, (uint) PropertySpecificInt.SecurityGroupSelected, ExportSelectedPersonGroups, info.Name.GetItemDescription("ExpSelPersonGrps")));
                items.Add(new dbDataExchangeItem(info.Oid, (uint) PropertySpecificInt.SecurityGroupAll, ExportAllPersonGroups, info.Name.GetItemDescription("ExpAllPersonGrps")));

                // Each selected id gets its own item with a running order; for ids [12, 40] the
                // list grows by four items: the two flags, then 12 at order 0 and 40 at order 1.
                uint personGroupsCount = 0;
                foreach (var personGroup in SelectedPersonGroups)
                {
                    items.Add(new dbDataExchangeItem(info.Oid, (uint)PropertySpecificInt.SecurityGroupIdSelected, (int)personGroup, info.Name.GetItemDescription("SelPersonGrps"), personGroupsCount));
                    personGroupsCount += 1;
                }

                return true;
            }
            catch (System.Exception)
            {
            }

            // Reached only after an exception; items added before the failure stay in the caller's
            // list.
            return false;
        }

        protected override void Init()
        {
            base.Init();

            Init_Exe(true, new List<long>(), false);
        }

        private void Init_Exe(bool exportSelectedPersonGroups, List<long> selectedPersonGroups, bool exportAllPersonGroups)
        {
            ExportSelectedPersonGroups = exportSelectedPersonGroups;
            SelectedPersonGroups = selectedPersonGroups;
            ExportAllPersonGroups = exportAllPersonGroups;
        }

    }
}
