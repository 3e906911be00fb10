/*
 * Holds the editable Active Directory synchronization settings: the mode, the domain-root search
 * path, the data-field mapping, the manual filter strings and a selector of AD groups. Populate
 * copies these values from an IImportDriverSetupActiveDirectory and moves each configured group
 * into the selector's selected list. Clear and Reset set the same defaults and differ only in the
 * call they make on the group selector. Changes in the group selector are forwarded through
 * NotifyUpdated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    /// <summary>
    /// Model for IActiveDirectorySynchronizationModel.
    /// </summary>
    public class ActiveDirectorySynchronizationModel : BasicModel, IActiveDirectorySynchronizationModel, IDataExchangePopulateModel<IImportDriverSetupActiveDirectory>
    {
        #region Constructors

        /// <summary>
        /// Instantiates a new instance of the <see cref="ActiveDirectorySynchronizationModel"/> class
        /// </summary>
        public ActiveDirectorySynchronizationModel()
        {
            // The creator lambda drops sortId, so the groups the selector creates carry only an
            // id, an image and a name.
            MembersOfAdGroups = new ObjectSelectorModel<string, string>(new ExternalResourceInfoValidator(50),
                new ObjectInfoCreator<string, string>((id, image, name, sortId) => new ObjectInfo<string>(id, image, name)));

            // Forwards every change in the group selector as an update of this model, so listeners
            // on this model also hear about group edits.
            MembersOfAdGroups.Updated += NotifyUpdated;
        }

        #endregion

        #region IActiveDirectorySynchronizationModel

        #region Synchronization

        public ActiveDirectorySynchronizationMode Mode { get; set; }

        public bool FromDomainRootSpecificPath { get; set; }

        public string FromDomainRootSearchPath { get; set; }

        public MasterDataFieldNumber ByDataFieldTarget { get; set; }

        public string ByDataFieldSource { get; set; }

        public IObjectSelectorModel<string, string> MembersOfAdGroups { get; }


        public string ManuelFilteringSearchPath { get; set; }

        public string ManuelFilteringPersonFilter { get; set; }

        #endregion

        #endregion

        #region IViewClear

        public override void Clear()
        {
            // The defaults are no synchronization, no specific path, CustomData1 as the target
            // field and empty strings. Reset uses the same values.
            Mode = ActiveDirectorySynchronizationMode.NoSync;
            FromDomainRootSpecificPath = false;
            FromDomainRootSearchPath = string.Empty;
            ByDataFieldTarget = MasterDataFieldNumber.CustomData1;
            ByDataFieldSource = string.Empty;
            // This call is the only line that differs from Reset, which calls
            // MembersOfAdGroups.Reset instead.
            MembersOfAdGroups.Clear();
            ManuelFilteringSearchPath = string.Empty;
            ManuelFilteringPersonFilter = string.Empty;
        }

        #endregion

        #region IViewReset

        public override void Reset()
        {
            Mode = ActiveDirectorySynchronizationMode.NoSync;
            FromDomainRootSpecificPath = false;
            FromDomainRootSearchPath = string.Empty;
            ByDataFieldTarget = MasterDataFieldNumber.CustomData1;
            ByDataFieldSource = string.Empty;
            MembersOfAdGroups.Reset();
            ManuelFilteringSearchPath = string.Empty;
            ManuelFilteringPersonFilter = string.Empty;
        }

        #endregion

        #region IBasicModel

        public override void ClearHighlighting()
        {
            MembersOfAdGroups.ClearHighlighting();
        }

        public override void IsUpdated()
        {
            // The selector is refreshed before the base update, so whatever the base pass triggers
            // already sees the current group state.
            MembersOfAdGroups.IsUpdated();

            base.IsUpdated();
        }

        #endregion

        #region IDataExchangePopulateModel

        /// <summary>
        /// Populates the model with the properties of the driver setup.
        /// </summary>
        /// <param name="driverSetup"> The driver setup. </param>
        /// <param name="image"> The image that represents a typical external resource. </param>
        public void Populate(IImportDriverSetupActiveDirectory driverSetup, Image image)
        {
            Mode = driverSetup.SynchronizationMode;
            FromDomainRootSpecificPath = driverSetup.SynchronizationFromDomainRootSpecificPath;
            FromDomainRootSearchPath = driverSetup.SynchronizationFromDomainRootSearchPath;
            ByDataFieldTarget = driverSetup.SynchronizationByDataFieldTarget;
            ByDataFieldSource = driverSetup.SynchronizationByDataFieldSource;
            ManuelFilteringSearchPath = driverSetup.SynchronizationManuelFilteringSearchPath;
            ManuelFilteringPersonFilter = driverSetup.SynchronizationManuelFilteringPersonFilter;

            // Adds to the current group selection rather than replacing it, so groups selected
            // earlier stay selected unless Clear or Reset ran first.
            PopulateAdGroups(image, driverSetup.SynchronizationMemberOfAdGroups);
        }

        #endregion
        #region Private Methods

        private void PopulateAdGroups(Image image, List<ImportActiveDirectoryGroup> adGroupsSelected)
        {
            // A null group list leaves the selector untouched, and an empty list adds nothing.
            if (adGroupsSelected != null)
            {
                foreach (var groupSelected in adGroupsSelected)
                {
                    // Each group is identified by its ResourceId and shown under its Name, with
                    // the one image passed into Populate.
                    var adGroup = new ObjectInfo<string>(groupSelected.ResourceId, image, groupSelected.Name);
                    SetAdGroup(adGroup);
                }
            }
        }

        private void SetAdGroup(ObjectInfoBase<string, string> adGroupSelected)
        {
            MembersOfAdGroups.ObjectsSelected.Add(adGroupSelected);
            // The selected entry is a new object, so the matching available entry is looked up by
            // Id and that instance is removed. For example, a group with ResourceId "g1" that is
            // listed as available ends up only in the selected list. If the Id is not among the
            // available groups, the group is only added to the selected list.
            if (MembersOfAdGroups.ObjectsAvailable.Contains(adGroupSelected.Id))
            {
                var adGroup = MembersOfAdGroups.ObjectsAvailable.GetObjectFromId(adGroupSelected.Id);
                MembersOfAdGroups.ObjectsAvailable.Remove(adGroup);
            }
        }
        #endregion
    }
}
