using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    /// <summary>
    /// Maps directory groups to person group access rights.
    /// </summary>
    public interface IActiveDirectoryAccessRightsController
    {
        IObjectSelectorControllerSort<string> AdGroups { get; }
        /// <summary>
        /// False turns off the group access rights import.
        /// </summary>
        void SetImportGroupAccessRights(bool importGroupAccessRights);
        //Use this rather informal interface method: Readability is poor with PersonGroup recieveing 
        //GroupAccessRights to update the group selector. But making the individual attributs public
        //would lead to dependencies among the panels in the horizontal design which are actually independent
        //I go for continous integration and testing, and this is a point to enhance during technical
        //optimization.
        void UpdateCurrentAdGroup(DataExchangeSetupType setupType, IDictionary<uint, long> personGroupPriorityAndIds);
    }
}
