/*
 * Passes edits to the Winkas import settings from the view into the model. Each setter writes one
 * model field and then calls IsUpdated. In WinkasModel, that call refreshes the resource model
 * before the base notification. Resources wraps the model's resource selector model in a sortable
 * selector controller. The two UpdateCurrentResource overloads take the resource currently
 * selected and hand it to the model's updater with the matching sub-object list. They accept only
 * the DOOR setup type and throw for any other.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataExchange.Common;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasController : BasicController<IWinkasModel>, IWinkasController
    {
        public WinkasController(IWinkasModel model)
            : base(model)
        {
            // Built over m_Model.Resources, so selector actions change the same resource model
            // that WinkasModel.Populate fills.
            Resources = new ObjectSelectorControllerSortGeneral<uint, string, IWinkasResourceModel>(m_Model.Resources);
        }

        public IObjectSelectorControllerSort<string> Resources { get; private set; }

        public void SetUsername(string username)
        {
            m_Model.Username = username;
            // Notify only after the assignment, so listeners read the new value.
            m_Model.IsUpdated();
        }

        public void SetPassword(string password)
        {
            m_Model.Password = password;
            m_Model.IsUpdated();
        }

        public void SetLicenseNumber(string licenseNumber)
        {
            m_Model.LicenseNumber = licenseNumber;
            m_Model.IsUpdated();
        }

        /// <summary>
        /// Attaches person groups to the selected resource. The uint keys pass to
        /// UpdateSubObjectsSorted, the sorted variant of the updater, while the exception-period
        /// overload uses the unsorted one.
        /// </summary>
        public void UpdateCurrentResource(DataExchangeSetupType setupType, IDictionary<uint, long> personGroupPriorityAndIds)
        {
            if (setupType == DataExchangeSetupType.DOOR)
            {
                // The cast type matches what WinkasResourceContainer stores and what Populate
                // creates.
                var currentObject = m_Model.Resources.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.ResourceUpdater.UpdateSubObjectsSorted(currentObject, m_Model.PersonGroupsList,
                    m_Model.Resources.SubObjectsAvailable, personGroupPriorityAndIds);
            }
            else
                throw new ArgumentOutOfRangeException(string.Format("WinkasController::UpdateCurrentResource  Type = {0}", setupType));
        }

        /// <summary>
        /// Shared exception periods come as a plain id sequence, with no keys to sort by.
        /// </summary>
        public void UpdateCurrentResource(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds)
        {
            if (setupType == DataExchangeSetupType.DOOR)
            {
                var currentObject = m_Model.Resources.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.ResourceUpdater.UpdateSubObjects(currentObject, m_Model.SharedExceptionPeriodsList,
                    m_Model.Resources.SubObjectsAvailable, sharedExceptionPeriodIds);
            }
            else
                throw new ArgumentOutOfRangeException(string.Format("WinkasController::UpdateCurrentResource  Type = {0}", setupType));
        }
    }
}
