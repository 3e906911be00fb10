/*
 * Holds the access-rights setup: a flag for importing group access rights and the selectable AD
 * groups, each carrying its person groups. The constructor builds the group model and the updater,
 * then subscribes NotifyUpdated to the group model's Updated event. Populate copies the flag from
 * the driver setup and adds the stored groups to the selected list. Clear and Reset both turn the
 * flag off and pass on to the group model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryAccessRightsModel : BasicModel, IActiveDirectoryAccessRightsModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        public Boolean ImportGroupAccessRights { get; set; }
        public IActiveDirectoryGroupModel AdGroups { get; }
        public IActiveDirectoryGroupUpdater AdGroupUpdater { get; private set; }

        public SubObjectList PersonGroupsList
        {
            get { return SubObjectList.A; }
        }

        public ActiveDirectoryAccessRightsModel()
        {
            AdGroupUpdater = new ActiveDirectoryGroupUpdater();
            AdGroups = new ActiveDirectoryGroupModel();
            AdGroups.Updated += NotifyUpdated;
        }

        public override void Clear()
        {
            ImportGroupAccessRights = false;
            AdGroups.Clear();
        }

        public override void Reset()
        {
            ImportGroupAccessRights = false;
            AdGroups.Reset();
        }

        public override void ClearHighlighting()
        {
            AdGroups.ClearHighlighting();
        }

        public override void IsUpdated()
        {
            AdGroups.IsUpdated();
            base.IsUpdated();
        }

        #region IDataExchangePopulateModel Members

        public void Populate(IImportDriverSetupActiveDirectory driversetup, Image image)
        {
            ImportGroupAccessRights = driversetup.ImportGroupAccessRights;
            PopulateAdGroups(image, driversetup.AccessRightsAdGroups);
        }

        #endregion

        /// <summary>
        /// A null list adds nothing. A SortedList enumerates by ascending key, so groups enter the
        /// selected list in sort order: keys 2, 5 and 9 are added as 2, then 5, then 9. Each key
        /// becomes that item's sort id.
        /// </summary>
        private void PopulateAdGroups(Image image, SortedList<uint, ImportActiveDirectoryGroupAccessRights> adGroupsSelectedSorted)
        {
            if (adGroupsSelectedSorted != null)
            {
                foreach (var adGroupSelected in adGroupsSelectedSorted)
                {
                    var objectInfo = new ObjectInfoHierarchicSort<uint, string>(adGroupSelected.Value.ResourceId, image, adGroupSelected.Value.Name, adGroupSelected.Key);
                    if (adGroupSelected.Value.PersonGroups != null)
                    {
                        // The person groups are turned into a map from each entry's key to its OID
                        // before the updater attaches them. A group whose person-group list is
                        // null gets no sub-objects from this step.
                        AdGroupUpdater.UpdateSubObjectsSorted(objectInfo, PersonGroupsList, AdGroups.SubObjectsAvailable, adGroupSelected.Value.PersonGroups.ToDictionary(p => p.Key, p => p.Value.OID));
                    }
                    SetAdGroup(objectInfo);
                }
            }
        }

        /// <summary>
        /// Adds a group to the selected list. If the same id is also among the available groups,
        /// that entry is removed, so the group does not appear in both lists.
        /// </summary>
        private void SetAdGroup(ObjectInfoHierarchicSort<uint, string> adGroupSelected)
        {
            AdGroups.ObjectsSelected.Add(adGroupSelected);
            if (AdGroups.ObjectsAvailable.Contains(adGroupSelected.Id))
            {
                var availableObject = AdGroups.ObjectsAvailable.GetObjectFromId(adGroupSelected.Id);
                AdGroups.ObjectsAvailable.Remove(availableObject);
            }
        }
    }
}
