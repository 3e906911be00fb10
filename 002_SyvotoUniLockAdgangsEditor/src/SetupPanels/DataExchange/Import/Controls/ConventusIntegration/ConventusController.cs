/*
 * Lets the Conventus import panel change its model. The two setters store a value and then call
 * IsUpdated. The three UpdateCurrentUnit overloads fetch the unit now current in the selected list
 * and pass it, with one of the model's three sub-object lists, to the model's unit updater. Each
 * overload accepts only the ConventusUnit setup type and throws ArgumentOutOfRangeException for
 * any other.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using System;
    using System.Collections.Generic;
    using Syvoto.UniLock.AdgangsEditor.Controls;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;

    public class ConventusController
        : BasicController<IConventusModel>
        , IConventusController
    {
        public ConventusController(IConventusModel model)
            : base(model)
        {
            // m_Model is already set by the base constructor at this point, so the selector
            // controller is built over the model's own Units model.
            Units = new ObjectSelectorControllerSortGeneral<uint, string, IConventusUnitModel>(m_Model.Units);
        }

        public IObjectSelectorControllerSort<string> Units { get; private set; }

        public void SetSynchronizationId(string synchronizationId)
        {
            m_Model.SynchronizationId = synchronizationId;
            // IsUpdated comes after the assignment so any handler reacting to the notification
            // reads the new value.
            m_Model.IsUpdated();
        }

        public void SetUsePhoneNumberAsKey(bool usePhoneNumberAsKey)
        {
            m_Model.UsePhoneNumberAsKey = usePhoneNumberAsKey;
            m_Model.IsUpdated();
        }

        /// <summary>
        /// Person groups arrive keyed by a uint priority, so they go through the sorted update into
        /// PersonGroupsList together with those keys.
        /// </summary>
        public void UpdateCurrentUnit(DataExchangeSetupType setupType, IDictionary<uint, long> personGroupPriorityAndIds)
        {
            if (setupType == DataExchangeSetupType.ConventusUnit)
            {
                // The selected container holds ObjectInfoHierarchicSort entries, the same type
                // that PopulateUnits and the unit model's creator build.
                var result = m_Model.Units.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.UnitUpdater.UpdateSubObjectsSorted(
                    result, m_Model.PersonGroupsList, m_Model.Units.SubObjectsAvailable, personGroupPriorityAndIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("ConventusController::UpdateCurrentUnit  Type = {0}", setupType));
            }
        }

        /// <summary>
        /// Shared exception periods carry no priority, so only their ids go into
        /// SharedExceptionPeriodsList through the unsorted update.
        /// </summary>
        public void UpdateCurrentUnit(DataExchangeSetupType setupType, IEnumerable<long> sharedExceptionPeriodIds)
        {
            if (setupType == DataExchangeSetupType.ConventusUnit)
            {
                var result = m_Model.Units.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.UnitUpdater.UpdateSubObjects(
                    result, m_Model.SharedExceptionPeriodsList, m_Model.Units.SubObjectsAvailable, sharedExceptionPeriodIds);
            }
            else
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("ConventusController::UpdateCurrentUnit  Type = {0}", setupType));
            }
        }

        /// <summary>
        /// Sets the single value chosen by itemId in the current unit's SubItemsList. PopulateUnits
        /// uses the same call for its three booking values.
        /// </summary>
        public void UpdateCurrentUnit<TSubValue>(DataExchangeSetupType setupType, DataExchangeItemIdEnum itemId, TSubValue itemValue)
        {
            if (setupType == DataExchangeSetupType.ConventusUnit)
            {
                var result = m_Model.Units.ObjectsSelected.GetCurrentObject<ObjectInfoHierarchicSort<uint, string>>();
                m_Model.UnitUpdater.UpdateSubObjectValue(result, m_Model.SubItemsList, itemId, itemValue);
            }
            else
            {
                throw new ArgumentOutOfRangeException(
                    string.Format("ConventusController::UpdateCurrentResource  Type = {0}", setupType));
            }
        }
    }
}
