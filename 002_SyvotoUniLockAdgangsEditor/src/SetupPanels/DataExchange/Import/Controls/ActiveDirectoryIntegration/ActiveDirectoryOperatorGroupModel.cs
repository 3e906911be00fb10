/*
 * Holds the operator-group setup: a flag for importing operator groups and the selectable AD
 * groups, each carrying operator groups by OID. It follows the access-rights model, but
 * sub-objects go through the unsorted UpdateSubObjects with OperatorGroupList instead of a
 * priority map. The constructor subscribes NotifyUpdated to the group model's Updated event. Clear
 * and Reset both turn the flag off and pass on to the group model.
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
    class ActiveDirectoryOperatorGroupModel : BasicModel, IActiveDirectoryOperatorGroupModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        public Boolean ImportOperatorGroups { get; set; }
        public IActiveDirectoryGroupModel AdGroups { get; }
        public IActiveDirectoryGroupUpdater AdGroupUpdater { get; private set; }

        public SubObjectList OperatorGroupList
        {
            get { return SubObjectList.C; }
        }

        public ActiveDirectoryOperatorGroupModel()
        {
            AdGroups = new ActiveDirectoryGroupModel();
            AdGroupUpdater = new ActiveDirectoryGroupUpdater();
            AdGroups.Updated += NotifyUpdated;
        }

        public override void Clear()
        {
            ImportOperatorGroups = false;
            AdGroups.Clear();
        }

        public override void Reset()
        {
            ImportOperatorGroups = false;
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

        /// <summary>
        /// ActiveDirectoryModel.Populate calls this after its own null check; driverSetup is
        /// dereferenced here without one.
        /// </summary>
        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            ImportOperatorGroups = driverSetup.ImportOperatorGroups;
            PopulateAdGroups(image, driverSetup.OperatorGroupsAdGroups);
        }

        #endregion

        /// <summary>
        /// A null list adds nothing. Entries are taken in ascending key order, each key becomes the
        /// group's sort id, and ResourceId becomes its id.
        /// </summary>
        private void PopulateAdGroups(Image image, SortedList<uint, ImportActiveDirectoryGroupOperatorGroups> adGroupsSelectedSorted)
        {
            if (adGroupsSelectedSorted != null)
            {
                foreach (var adGroupSelected in adGroupsSelectedSorted)
                {
                    var objectInfo = new ObjectInfoHierarchicSort<uint, string>(adGroupSelected.Value.ResourceId, image, adGroupSelected.Value.Name, adGroupSelected.Key);
                    if (adGroupSelected.Value.OperatorGroups != null)
                    {
                        // Only the OID of each operator group is passed on, as a deferred Select
                        // sequence that is enumerated when the updater reads it.
                        AdGroupUpdater.UpdateSubObjects(objectInfo, OperatorGroupList, AdGroups.SubObjectsAvailable, adGroupSelected.Value.OperatorGroups.Select(p => p.OID));
                    }
                    SetAdGroup(objectInfo);
                }
            }
        }

        /// <summary>
        /// Adds the group to the selected list and drops any available entry with the same id, so
        /// the group is not listed on both sides.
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
