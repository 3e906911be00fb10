/*
 * Holds the Winkas import settings: username, password, licence number, a hierarchical resource
 * selector model, and an updater. The updater attaches person groups and shared exception periods
 * to resources. The constructor subscribes to Resources.Updated, so any change in the resource
 * model is raised as this model's update. Populate copies a stored driver setup into the fields
 * and builds one entry per booking resource. It attaches each entry's sub-objects, adds the entry
 * to the selected list and takes its id out of the available list. Clear and Reset blank the same
 * three strings and differ only in which resource-model method they call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import;
using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasModel : BasicModel, IWinkasModel, IDataExchangePopulateModel<IImportDriverSetupWinkas>
    {
        public WinkasModel()
        {
            ResourceUpdater = new WinkasResourceUpdater();
            Resources = new WinkasResourceModel();
            // Forwards resource-model updates to this model's own listeners.
            Resources.Updated += NotifyUpdated;
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public string LicenseNumber { get; set; }

        public IWinkasResourceModel Resources { get; private set; }
        public IWinkasResourceUpdater ResourceUpdater { get; private set; }

        public SubObjectList PersonGroupsList
        {
            // The value is taken as is from SubObjectList and used as the list key for person
            // groups.
            get { return SubObjectList.A; }
        }

        public SubObjectList SharedExceptionPeriodsList
        {
            get { return SubObjectList.B; }
        }

        public override void Clear()
        {
            Username = string.Empty;
            Password = string.Empty;
            LicenseNumber = string.Empty;
            Resources.Clear();
        }

        public override void Reset()
        {
            Username = string.Empty;
            Password = string.Empty;
            LicenseNumber = string.Empty;
            Resources.Reset();
        } 
        public override void ClearHighlighting()
        {
            Resources.ClearHighlighting();
        }

        /// <summary>
        /// A null setup leaves every field unchanged rather than blanking it, so callers that need
        /// empty values must call Clear first.
        /// </summary>
        public void Populate(IImportDriverSetupWinkas driverSetup, Image image)
        {
            if (driverSetup != null)
            {
                Username = driverSetup.Username;
                Password = driverSetup.Password;
                LicenseNumber = driverSetup.LicenseNumber;

                PopulateResources(image, driverSetup.BookingResources);
            }
        }

        /// <summary>
        /// The resource model is updated before the base notification runs.
        /// </summary>
        public override void IsUpdated()
        {
            Resources.IsUpdated();
            base.IsUpdated();
        }

        /// <summary>
        /// SortedList enumerates in ascending key order, and each key becomes the entry's sort id.
        /// For example, key 3 with ResourceId 17 yields an object with id 17 and sort id 3. A null
        /// list adds nothing.
        /// </summary>
        private void PopulateResources(Image image, SortedList<uint, ImportWinkasResource> resourcesSelectedSorted)
        {
            if (resourcesSelectedSorted != null)
            {
                foreach (var resourceSelected in resourcesSelectedSorted)
                {
                    var resource = new ObjectInfoHierarchicSort<uint, string>(resourceSelected.Value.ResourceId, image, resourceSelected.Value.Name, resourceSelected.Key);

                    // Missing person groups or exception periods are skipped, and the resource is
                    // still added.
                    if (resourceSelected.Value.PersonGroups != null)
                        ResourceUpdater.UpdateSubObjectsSorted(resource, PersonGroupsList, Resources.SubObjectsAvailable,
                            resourceSelected.Value.PersonGroups.ToDictionary(p => p.Key, p => p.Value.OID));

                    if (resourceSelected.Value.SharedExceptionPeriods != null)
                        ResourceUpdater.UpdateSubObjects(resource, SharedExceptionPeriodsList, Resources.SubObjectsAvailable,
                            resourceSelected.Value.SharedExceptionPeriods.Select(p => p.OID));

                    SetResource(resource);
                }
            }
        }

        /// <summary>
        /// The Contains check guards GetObjectFromId, since the resource may not be in the
        /// available list. When it is there, it is removed so it is not offered again.
        /// </summary>
        private void SetResource(ObjectInfoHierarchicSort<uint, string> resourceSelected)
        {
            Resources.ObjectsSelected.Add(resourceSelected);

            if (Resources.ObjectsAvailable.Contains(resourceSelected.Id))
            {
                var resourceAvailable = Resources.ObjectsAvailable.GetObjectFromId(resourceSelected.Id);
                Resources.ObjectsAvailable.Remove(resourceAvailable);
            }
        }
    } 
}
