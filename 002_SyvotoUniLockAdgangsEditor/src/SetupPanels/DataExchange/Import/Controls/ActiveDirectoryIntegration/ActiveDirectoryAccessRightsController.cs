/*
 * Forwards the user's access-rights edits to the model: a flag for importing group access rights,
 * and the person groups attached to the currently selected AD group. The constructor wraps the
 * model's AdGroups in a sortable selector controller, exposed as AdGroups.
 * SetImportGroupAccessRights writes the flag and then calls the model's IsUpdated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryAccessRightsController : BasicController<IActiveDirectoryAccessRightsModel>, IActiveDirectoryAccessRightsController
    {
        public ActiveDirectoryAccessRightsController(IActiveDirectoryAccessRightsModel model) : base(model)
        {
            AdGroups = new ObjectSelectorControllerSortGeneral<uint, string, IActiveDirectoryGroupModel>(m_Model.AdGroups);
        }

        public IObjectSelectorControllerSort<string> AdGroups { get; }

        public void SetImportGroupAccessRights(Boolean importGroupAccessRights)
        {
            m_Model.ImportGroupAccessRights = importGroupAccessRights;
            m_Model.IsUpdated();
        }

        /// <summary>
        /// Acts only for the ActiveDirectoryGroups setup type; any other type returns without
        /// changes. It takes the current object of the selected AD groups and passes it to the
        /// model's updater. The updater also receives PersonGroupsList, the available sub-objects
        /// and the priority-to-id map, so the person groups are attached in sorted form.
        /// </summary>
        public void UpdateCurrentAdGroup(DataExchangeSetupType setupType, IDictionary<uint, Int64> personGroupPriorityAndIds)
        {
            if (setupType == DataExchangeSetupType.ActiveDirectoryGroups)
            {
                var adGroupSelected = m_Model.AdGroups.ObjectsSelected.GetCurrentObject <ObjectInfoHierarchicSort<uint, string>>();
                m_Model.AdGroupUpdater.UpdateSubObjectsSorted(adGroupSelected, m_Model.PersonGroupsList, m_Model.AdGroups.SubObjectsAvailable, personGroupPriorityAndIds);
            }
        }
    }
}
