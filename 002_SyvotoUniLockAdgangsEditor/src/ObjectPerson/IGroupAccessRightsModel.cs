/*
 * Model for the sortable selector of group access rights, built on a UInt32 and long keyed
 * sortable selector base.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson {
    public interface IGroupAccessRightsModel : IObjectSelectorModelSortBase<UInt32, long, IObjectContainerSort<UInt32, long>> {
        /// <summary>
        /// Receives the selected items keyed by a long id, each paired with its validity period
        /// type and exception periods.
        /// </summary>
        void Populate(IDictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)> selectedItems);
    }
}
