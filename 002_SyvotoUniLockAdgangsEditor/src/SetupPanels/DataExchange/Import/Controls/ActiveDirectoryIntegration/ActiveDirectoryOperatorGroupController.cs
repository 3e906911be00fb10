/*
 * Forwards operator-group edits to the model: a flag for importing operator groups, and the single
 * operator group attached to the currently selected AD group. The constructor wraps the model's
 * AdGroups in a sortable selector controller. SetImportOperatorGroup writes the flag and then
 * calls the model's IsUpdated.
 */
using System;
using System.Collections.Generic;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryOperatorGroupController : BasicController<IActiveDirectoryOperatorGroupModel>, IActiveDirectoryOperatorGroupController
    {
        public ActiveDirectoryOperatorGroupController(IActiveDirectoryOperatorGroupModel model) : base(model)
        {
            AdGroups = new ObjectSelectorControllerSortGeneral<uint, string, IActiveDirectoryGroupModel>(m_Model.AdGroups);
        }

        #region IActiveDirectoryOperatorGroupController Members

        public ObjectSelectorControllerSortGeneral<uint, string, IActiveDirectoryGroupModel> AdGroups { get; }

        public void SetImportOperatorGroup(Boolean importOperatorGroup)
        {
            m_Model.ImportOperatorGroups = importOperatorGroup;
            m_Model.IsUpdated();
        }

        /// <summary>
        /// Acts only for the ActiveDirectoryOperatorGroups setup type. The given OID is wrapped in
        /// a one-element list and passed to the unsorted UpdateSubObjects together with
        /// OperatorGroupList. This way the updater is given exactly one operator group for the
        /// selected AD group.
        /// </summary>
        public void UpdateCurrentAdGroup(DataExchangeSetupType setupType, Int64 operatorGroupOid)
        {
            if (setupType == DataExchangeSetupType.ActiveDirectoryOperatorGroups)
            {
                var adGroupSelected = m_Model.AdGroups.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.AdGroupUpdater.UpdateSubObjects(adGroupSelected, m_Model.OperatorGroupList, m_Model.AdGroups.SubObjectsAvailable, new List<Int64> { operatorGroupOid });
            }
        }
        #endregion

    }
}
