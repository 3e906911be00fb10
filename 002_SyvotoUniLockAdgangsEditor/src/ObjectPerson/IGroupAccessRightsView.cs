/*
 * View counterpart of the group access rights selector. It can jump to objects and raises
 * EditObject with an object id.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
using System.Collections.Generic;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson {
    public interface IGroupAccessRightsView : IObjectSelectorViewSortGeneral<UInt32, long>, IJumpToObject {
        event EventHandler<ObjectIdEventArgs> EditObject;

        /// <summary>
        /// Takes a concrete Dictionary, while the model's Populate takes an IDictionary. The bool
        /// shows or hides the status columns.
        /// </summary>
        void Populate(Dictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)> idsSelected, bool statusColumnsVisible);
        /// <summary>
        /// Takes the same pair of values for the current object alone, so no id is passed.
        /// </summary>
        void UpdateCurrentObject(ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer);
    }
}
