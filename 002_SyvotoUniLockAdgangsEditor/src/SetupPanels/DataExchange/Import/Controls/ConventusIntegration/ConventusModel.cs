/*
 * Holds the Conventus import settings: a synchronization id, a flag for using the phone number as
 * key, and a hierarchic selector of units. Each unit carries person groups, shared exception
 * periods and three booking values as sub-objects. Populate copies a driver setup into this state.
 * For each saved unit it builds one unit object, attaches its sub-objects through the unit
 * updater, then moves the unit from the available list to the selected list. Change notifications
 * raised by the unit selector are forwarded through this model's own NotifyUpdated.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Syvoto.UniLock.AdgangsEditor.Controls;
    using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
    using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.MVC;
    using Syvoto.UniLock.Common.Types.DataExchange.Common;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.DriverSetup;

    public class ConventusModel
        : BasicModel
        , IConventusModel
        , IDataExchangePopulateModel<IImportDriverSetupConventus>
    {
        public ConventusModel()
        {
            UnitUpdater = new ConventusUnitUpdater();
            Units = new ConventusUnitModel();
            // Subscribing here means edits made inside the unit selector reach listeners of this
            // model, not only listeners of Units.
            Units.Updated += NotifyUpdated;
        }

        public string SynchronizationId { get; set; }
        public bool UsePhoneNumberAsKey { get; set; }
        public IConventusUnitModel Units { get; private set; }
        public IConventusUnitUpdater UnitUpdater { get; private set; }
        /// <summary>
        /// The three list tags keep each kind of per-unit data apart. The controller reads these
        /// same properties, so both sides file data under the same tag.
        /// </summary>
        public SubObjectList PersonGroupsList => SubObjectList.A;
        public SubObjectList SharedExceptionPeriodsList => SubObjectList.B;
        public SubObjectList SubItemsList => SubObjectList.C;

        public override void Clear()
        {
            SynchronizationId = string.Empty;
            UsePhoneNumberAsKey = false;
            Units.Clear();
        }

        /// <summary>
        /// Matches Clear for the two settings and differs only by calling Units.Reset instead of
        /// Units.Clear.
        /// </summary>
        public override void Reset()
        {
            SynchronizationId = string.Empty;
            UsePhoneNumberAsKey = false;
            Units.Reset();
        }

        public override void ClearHighlighting()
        {
            Units.ClearHighlighting();
        }

        public void Populate(IImportDriverSetupConventus driverSetup, Image image)
        {
            // A null setup changes nothing. No Clear is done first, so values already in the model
            // stay unless this setup overwrites them.
            if (driverSetup != null)
            {
                SynchronizationId = driverSetup.SynchronizationId;
                UsePhoneNumberAsKey = driverSetup.UsePhoneNumberAsKey;
                PopulateUnits(image, driverSetup.AdmittanceUnits);
            }
        }

        public override void IsUpdated()
        {
            // Units is notified before the base raises this model's own update.
            Units.IsUpdated();
            base.IsUpdated();
        }

        private void PopulateUnits(Image image, SortedList<uint, ImportConventusUnit> unitsSelectedSorted)
        {
            if (unitsSelectedSorted != null)
            {
                // SortedList enumerates in ascending key order, so units are added in their saved
                // order and each key becomes that unit's sort id.
                foreach (var unitSelectedSorted in unitsSelectedSorted)
                {
                    // For example, key 2 holding ResourceId 40 gives an object with Id 40 and sort
                    // id 2.
                    var unitSelected = new ObjectInfoHierarchicSort<uint, string>(unitSelectedSorted.Value.ResourceId, image, unitSelectedSorted.Value.Name, unitSelectedSorted.Key);

                    if (unitSelectedSorted.Value.PersonGroups != null)
                    {
                        // Turns the priority-keyed groups into priority-to-OID pairs, the same
                        // shape the controller passes in.
                        UnitUpdater.UpdateSubObjectsSorted(
                            unitSelected,
                            PersonGroupsList,
                            Units.SubObjectsAvailable,
                            unitSelectedSorted.Value.PersonGroups.ToDictionary(p => p.Key, p => p.Value.OID));
                    }

                    if (unitSelectedSorted.Value.SharedExceptionPeriods != null)
                    {
                        UnitUpdater.UpdateSubObjects(
                            unitSelected,
                            SharedExceptionPeriodsList,
                            Units.SubObjectsAvailable,
                            unitSelectedSorted.Value.SharedExceptionPeriods.Select(p => p.OID));
                    }

                    // The three booking values are written for every unit, unlike the two lists,
                    // which are skipped when null.
                    UnitUpdater.UpdateSubObjectValue(unitSelected, SubItemsList, DataExchangeItemIdEnum.UniLockUnit_SharedExceptionPeriodOnBookingUnlocked,
                        unitSelectedSorted.Value.SharedExceptionPeriodOnBookingUnlocked);

                    UnitUpdater.UpdateSubObjectValue(unitSelected, SubItemsList, DataExchangeItemIdEnum.UniLockUnit_SharedExceptionPeriodOnBookingPin,
                        unitSelectedSorted.Value.SharedExceptionPeriodOnBookingPin);

                    UnitUpdater.UpdateSubObjectValue(unitSelected, SubItemsList, DataExchangeItemIdEnum.UniLockUnit_SharedExceptionPeriodOnBookingMember,
                        unitSelectedSorted.Value.SharedExceptionPeriodOnBookingMember);

                    SetUnit(unitSelected);
                }
            }
        }

        private void SetUnit(ObjectInfoHierarchicSort<uint, string> unitSelected)
        {
            Units.ObjectsSelected.Add(unitSelected);

            // Removing the match from the available list keeps a unit from showing in both lists.
            // The Contains check avoids looking up an id that is not offered.
            if (Units.ObjectsAvailable.Contains(unitSelected.Id))
            {
                var unitAvailable = Units.ObjectsAvailable.GetObjectFromId(unitSelected.Id);
                Units.ObjectsAvailable.Remove(unitAvailable);
            }
        }
    }
}
