/*
 * Edits the validity periods of one person's group membership directly on the caller's object, and
 * keeps a deep copy so that a cancel can undo the edits. Init fills the shared-period selector
 * from a copied dictionary and sets the license banner. Populate then binds a membership and sets
 * the checkboxes from its ValidityPeriodType. The checkbox and selector handlers keep
 * ValidityPeriodType, SharedExceptionPeriodId and the container shown in the time-periods view in
 * step with the UI, and m_Populating guards them while code fills the controls. Closing either
 * restores the copy or writes the edited container back, and then raises Updated with the
 * membership's group id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    public partial class Form_EditValidityPeriods : Form, IJumpToObject
    {
        #region Control initialization
        public Form_EditValidityPeriods()
        {
            InitializeComponent();

            // The view edits access-rights exception periods with a checkbox per row and a
            // descending sort. Its Updated event is forwarded as this form's Updated.
            ul_TimePeriods.InitView(new ExceptionPeriodsView(UniLockObjectType.AccessRights, Common.Types.DataContracts.ExceptionPeriods.PeriodDateTimeUtils.ForGroupAccessRightsValidityPeriods));
            ul_TimePeriods.View.Updated += UiOnUpdated;
            ul_TimePeriods.View.ShowCheckBox = true;
            ul_TimePeriods.View.SortOrder = SortOrder.Descending;

            m_Populating = false;
            m_Cancel = false;
            // Stays empty until Init supplies the shared periods.
            m_SharedExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>();
        }

        public event EventHandler<ObjectIdEventArgs> Updated;
        public event EventHandler<ObjectIdEventArgs> JumpToObject;

        /// <summary>
        /// Init must run before Populate, or Populate cannot find a shared period in the selector.
        /// Holding m_Populating means the SelectedIndexChanged events raised by the refill only
        /// refresh enabling, so no membership has to be bound yet.
        /// </summary>
        public void Init(Dictionary<long, dbSharedExceptionPeriod> sharedExceptionPeriods, bool hasLicense, IWindowManager<UniLockObjectType> windowsManager)
        {
            try
            {
                m_Populating = true;

                pri_Message.WindowManager = windowsManager;

                if (hasLicense)
                {
                    pri_Message.CurrentDisplayRight = PageRight.On;
                }
                else
                {
                    pri_Message.TextColor = System.Drawing.Color.Red;
                    pri_Message.LicenseMessage = "Gyldighedsperioder modulet er ikke aktivt";
                    pri_Message.CurrentDisplayRight = PageRight.Off;
                }
                // The entries are copied into a new dictionary, so the handlers' lookups use the
                // entries as they were at this call.
                m_SharedExceptionPeriods = new Dictionary<long, dbSharedExceptionPeriod>(sharedExceptionPeriods);
                // The old position is kept by index, not by id. After the refill the item at that
                // position is selected, or the first item if the list is shorter: index 4 with 3
                // items selects index 0.
                var index = GetSelectedIndex(cb_SharedExceptionPeriod);
                cb_SharedExceptionPeriod.Items.Clear();
                foreach (var exp in m_SharedExceptionPeriods)
                {
                    // Items follow the dictionary's enumeration order, and each item carries the
                    // period's key, which the handlers use to index m_SharedExceptionPeriods.
                    cb_SharedExceptionPeriod.Items.Add(new ComboBoxItemOid(exp.Key, exp.Value.ObjectName));
                }

                SetSelectedIndex(cb_SharedExceptionPeriod, index);
            }
            finally
            {
                m_Populating = false;
            }
        }

        /// <summary>
        /// The membership is kept by reference and edited in place. A null membership leaves the
        /// form unchanged.
        /// </summary>
        public void Populate(ref PersonGroupMembership groupMembership)
        {
            try
            {
                if (groupMembership != null)
                {
                    m_Populating = true;
                    m_EditData = groupMembership;
                    // The copy must exist before any Checked is set, because those handlers raise
                    // Updated, which reads GroupOid from this copy.
                    m_PopulatedData = DeepCopyByExpressionTree.Clone(m_EditData);
                    // Setting Checked raises CheckedChanged only when the value changes. Those
                    // handlers still run SetValidityPeriodType during population and write the
                    // type derived from the checkbox states. SetControlsEnabling is called
                    // explicitly because no handler runs when nothing changes.
                    switch (m_EditData.ValidityPeriodType)
                    {
                        default:
                            break;
                        case ValidityPeriodType.Inactive:
                            cb_UseValidityPeriods.Checked = false;
                            cb_UseSharedExceptionPeriod.Checked = false;
                            SetControlsEnabling();
                            ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_EditData.ExceptionContainer;
                            break;
                        case ValidityPeriodType.Custom:
                            cb_UseValidityPeriods.Checked = true;
                            cb_UseSharedExceptionPeriod.Checked = false;
                            SetControlsEnabling();
                            ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_EditData.ExceptionContainer;

                            break;
                        case ValidityPeriodType.Shared:
                            cb_UseValidityPeriods.Checked = true;
                            // With a null id, only the use checkbox is set, and the shared
                            // checkbox and the view's container stay as they were.
                            if (m_EditData.SharedExceptionPeriodId != null)
                            {
                                cb_UseSharedExceptionPeriod.Checked = true;
                                SetControlsEnabling();
                                // If the id is not in the list, the first item is selected. The view
                                // shows the container of the item that ends up selected.
                                SetSelectedItemFromOid(cb_SharedExceptionPeriod, m_EditData.SharedExceptionPeriodId.Value, 0);

                                var selectedShared = cb_SharedExceptionPeriod.SelectedItem as ComboBoxItemOid;
                                // This is null when the selector is empty, as when Init was not
                                // called, and then the view keeps its previous container.
                                if (selectedShared != null)
                                {
                                    ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_SharedExceptionPeriods[selectedShared.Data].ExceptionContainer;
                                }
                            }

                            break;
                    }
                }
            }
            finally
            {
                m_Populating = false;
            }
        }
        #endregion

        #region UIEvents
        /// <summary>
        /// Closing by OK or by the window's close box both take the non-cancel path, because only
        /// the Cancel button sets m_Cancel.
        /// </summary>
        private void UiOnClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Cancel)
            {
                // The container, the shared id and the type are put back from the clone, because the
                // edits were made directly on the caller's object.
                m_EditData.ExceptionContainer = m_PopulatedData.ExceptionContainer;
                m_EditData.ValidityPeriodType = m_PopulatedData.ValidityPeriodType;
                m_EditData.SharedExceptionPeriodId = m_PopulatedData.SharedExceptionPeriodId;
            }
            else
            {
                if (m_EditData.ValidityPeriodType == ValidityPeriodType.Shared)
                {
                    // In Shared mode the membership's own container is restored from the copy,
                    // which drops any custom edits made before switching. The shared period's
                    // container is never written to the membership.
                    m_EditData.ExceptionContainer = m_PopulatedData.ExceptionContainer;
                }
                else if (!ul_TimePeriods.View.VerifyPeriodsValid())
                {
                    // Invalid periods keep the form open. Both Custom and Inactive pass through
                    // this check.
                    e.Cancel = true;
                }
                else
                {
                    // The as cast yields null for any other container type, and Sort is then
                    // skipped.
                    m_EditData.ExceptionContainer = ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer as Common.Types.DataContracts.ExceptionPeriods.ExceptionPeriodsContainer;
                    m_EditData.ExceptionContainer?.Sort();
                }
            }

            // This runs on every close attempt, including one that failed validation and after a
            // cancel.
            NotifyUpdated();
        }

        private void UiOnUseValidityPeriodsCheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabling();
            SetValidityPeriodType();
        }

        private void SetValidityPeriodType()
        {
            // Use unchecked gives Inactive whatever the shared checkbox says. Use plus shared
            // gives Shared, and use alone gives Custom.
            var validityPeriodType = ValidityPeriodType.Inactive;
            if (cb_UseValidityPeriods.Checked)
            {
                validityPeriodType = cb_UseSharedExceptionPeriod.Checked
                    ? ValidityPeriodType.Shared
                    : ValidityPeriodType.Custom;
            }

            m_EditData.ValidityPeriodType = validityPeriodType;
            NotifyUpdated();
        }

        private void UiOnSharedExceptionCheckedChanged(object sender, EventArgs e)
        {
            // Outside population, checking shared copies the selected id and shows that period's
            // container, and with nothing selected both stay as they were. Unchecking clears the
            // id and shows the membership's own container again.
            if (!m_Populating)
            {
                if (cb_UseSharedExceptionPeriod.Checked)
                {
                    var selectedItem = cb_SharedExceptionPeriod.SelectedItem as ComboBoxItemOid;
                    if (selectedItem != null)
                    {
                        m_EditData.SharedExceptionPeriodId = selectedItem.Data;

                        ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_SharedExceptionPeriods[selectedItem.Data].ExceptionContainer;
                    }
                }
                else
                {
                    m_EditData.SharedExceptionPeriodId = null;
                    ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_EditData.ExceptionContainer;
                }
            }

            // These two calls run even during population, so the type always follows the
            // checkboxes.
            SetControlsEnabling();
            SetValidityPeriodType();
        }

        private void UiOnSelectedIndexChanged(object sender, EventArgs e)
        {
            // A new selection matters only while shared mode is on. The type stays Shared, so it
            // is not recomputed.
            if (!m_Populating && cb_UseSharedExceptionPeriod.Checked)
            {
                var selectedItem = cb_SharedExceptionPeriod.SelectedItem as ComboBoxItemOid;
                if (selectedItem != null)
                {
                    m_EditData.SharedExceptionPeriodId = selectedItem.Data;

                    ((ExceptionPeriodsView)ul_TimePeriods.View).PeriodsContainer = m_SharedExceptionPeriods[selectedItem.Data].ExceptionContainer;
                }
            }

            // The jump button depends on whether anything is selected, so enabling is refreshed
            // even when the edit is skipped.
            SetControlsEnabling();
        }

        private void UiOnUpdated(object sender, EventArgs e)
        {
            NotifyUpdated();
        }

        private void UiOnJumpToObject(object sender, EventArgs e)
        {
            NotifyJumpToObject();
        }

        private void UiOnOk(object sender, EventArgs e)
        {
            // Close leads to UiOnClosing with m_Cancel false, where failed validation can keep the
            // form open.
            Close();
        }

        private void UiOnCancel(object sender, EventArgs e)
        {
            // The flag must be set before Close so that UiOnClosing restores the copy.
            m_Cancel = true;
            Close();
        }
        #endregion

        #region UI Methods
        /// <summary>
        /// With use checked and shared unchecked, the shared checkbox is enabled, the selector
        /// panel is disabled and the view is unlocked for custom edits. Shared mode or use
        /// unchecked locks the view. The jump button sits inside tlp_SharedExceptionPeriod, so
        /// disabling that panel also blocks the button.
        /// </summary>
        private void SetControlsEnabling()
        {
            cb_UseSharedExceptionPeriod.Enabled = cb_UseValidityPeriods.Checked;
            b_JumpToSharedExceptionPeriod.Enabled = cb_UseValidityPeriods.Checked && (cb_SharedExceptionPeriod.SelectedIndex >= 0);
            tlp_SharedExceptionPeriod.Enabled = cb_UseValidityPeriods.Checked && (cb_UseSharedExceptionPeriod.Checked);
            ul_TimePeriods.View.Locked = !cb_UseValidityPeriods.Checked || cb_UseSharedExceptionPeriod.Checked;
        }
        #endregion

        #region UI Util Methods
        private int GetSelectedIndex(ComboBox comboBox)
        {
            // The result is -1 when the list is empty or nothing is selected.
            int selectedIndex = -1;
            if (comboBox.Items.Count > 0 && comboBox.SelectedIndex >= 0)
            {
                selectedIndex = comboBox.SelectedIndex;
            }

            return selectedIndex;
        }

        private void SetSelectedIndex(ComboBox comboBox, int index)
        {
            // An out-of-range index, -1 included, falls back to the first item. An empty list
            // leaves the selection untouched.
            if (0 <= index && index < comboBox.Items.Count)
            {
                comboBox.SelectedIndex = index;
            }
            else if (comboBox.Items.Count > 0)
            {
                comboBox.SelectedIndex = 0;
            }
        }

        private void SetSelectedItemFromOid(ComboBox comboBox, long oid, int defaultIndex)
        {
            // The item is matched by id, and when no item matches, defaultIndex goes through
            // SetSelectedIndex's fallbacks.
            var oidItem = GetItemFromOid(comboBox, oid);
            if (oidItem != null)
            {
                comboBox.SelectedItem = oidItem;
            }
            else
            {
                SetSelectedIndex(comboBox, defaultIndex);
            }
        }

        private ComboBoxItemOid GetItemFromOid(ComboBox comboBox, long oid)
        {
            // Cast throws if any item is not a ComboBoxItemOid, and Init adds only such items. The
            // result is the first match, or null.
            return comboBox.Items.Cast<ComboBoxItemOid>().FirstOrDefault(f => f.Data == oid);
        }
        #endregion
        #region Notification
        private void NotifyUpdated()
        {
            // The id comes from the copy. The argument is built only when a handler is attached,
            // and m_PopulatedData is null until Populate runs.
            Updated?.Invoke(this, new ObjectIdEventArgs(m_PopulatedData.GroupOid));
        }

        private void NotifyJumpToObject()
        {
            // Nothing is raised without a subscriber or a selected period. The id is sent tagged
            // as an ExceptionPeriod.
            if (JumpToObject != null)
            {
                var sharedExceptionPeriodData = cb_SharedExceptionPeriod.SelectedItem as ComboBoxItemOid;
                if (sharedExceptionPeriodData != null)
                {
                    JumpToObject(this, new ObjectIdEventArgs(UniLockObjectType.ExceptionPeriod, sharedExceptionPeriodData.Data));
                }
            }
        }
        #endregion

        #region Variables

        /// <summary>
        /// The key of each selector item is in this dictionary, so the indexing in the handlers
        /// finds it as long as the list was filled by Init.
        /// </summary>
        private Dictionary<long, dbSharedExceptionPeriod> m_SharedExceptionPeriods;
        /// <summary>
        /// A deep copy taken in Populate: cancel restores from it, and it supplies the GroupOid for
        /// events.
        /// </summary>
        private PersonGroupMembership m_PopulatedData;
        /// <summary>
        /// The caller's own membership object, which the handlers change directly.
        /// </summary>
        private PersonGroupMembership m_EditData;

        /// <summary>
        /// True while Init or Populate fill the controls. The handlers then skip writing ids and
        /// containers.
        /// </summary>
        private bool m_Populating;
        /// <summary>
        /// Set only by the Cancel button, and read in UiOnClosing.
        /// </summary>
        private bool m_Cancel;

        #endregion

    }
}
