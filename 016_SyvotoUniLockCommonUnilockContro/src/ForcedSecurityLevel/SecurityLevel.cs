/*
 * Offers a drop-down of security levels for a forced-security-level record and reads or writes the
 * record's SecurityLevel through it. InitializeSecurityLevels builds the item list, optionally led
 * by a master-keys-only entry, and keeps the current choice across rebuilds. PopulateSecurityLevel
 * selects an item by value and stores its index in the combo box's Tag as the baseline.
 * HasContentChanged compares the current index with that baseline, and each selection change is
 * reported through NotifyContentChanged.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.EditControl;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    public partial class SecurityLevel : EditControlBase
    {
        private bool m_IncludeMasterKeysOnly;

        public bool IncludeMasterKeysOnly
        {
            get
            {
                return m_IncludeMasterKeysOnly;
            }
            set
            {
                // The left operand reads the old value before the assignment, so the list is
                // rebuilt only when the value really changes. ForcedSecurityLevel's layout sets
                // this to true, which rebuilds that instance's list after the constructor built it
                // without the extra entry.
                if (m_IncludeMasterKeysOnly != (m_IncludeMasterKeysOnly = value))
                {
                    InitializeSecurityLevels();
                }
            }
        }

        public SecurityLevel()
        {
            InitializeComponent();
            InitializeSecurityLevels();
        }

        public override void Populate<T>(params T[] content)
        {
            try
            {
                var dbForcedSecurityLevelSetup = GetFirst<dbForcedSecurityLevelSetup, T>(content);

                // No SetupId is checked here, so any record found is loaded.
                if (dbForcedSecurityLevelSetup != null)
                {
                    Populating = true;
                    // The int passes through uint before widening to long, so a negative stored
                    // value never matches an item. For example, -1 becomes 4294967295, and
                    // PopulateSecurityLevel falls back to index 0.
                    PopulateSecurityLevel((uint)dbForcedSecurityLevelSetup.SecurityLevel);
                }
            }
            finally
            {
                Populating = false;
            }
        }

        public override void Collect<T>(params T[] content)
        {
            var dbForcedSecurityLevelSetup = GetFirst<dbForcedSecurityLevelSetup, T>(content);
            if (dbForcedSecurityLevelSetup != null)
            {
                // A selected item is required here. PopulateSecurityLevel selects one whenever the
                // list has items, and InitializeSecurityLevels never leaves it empty. The long
                // Data is narrowed back to int.
                dbForcedSecurityLevelSetup.SecurityLevel = (int)((ComboBoxItemOid)cb_SecurityLevel.SelectedItem).Data;
            }
        }

        public override bool HasContentChanged()
        {
            // Compares indices, not values, as boxed ints. A rebuild that shifts indices also
            // resets Tag through PopulateSecurityLevel, so the shift alone is not reported as a
            // change.
            if (!Equals(cb_SecurityLevel.SelectedIndex, cb_SecurityLevel.Tag))
            {
                return true;
            }

            return false;
        }

        #region Event Handlers

        private void UiOnSecurityLevelChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }

        #endregion

        #region Helpers

        private void InitializeSecurityLevels()
        {
            // Remembers the value currently selected so the rebuild can select it again. With
            // nothing selected, as on the first build from the constructor, the default is
            // UL_LEVEL_EVENT_CARD_1_VALID.
            var securityLevel = cb_SecurityLevel.SelectedItem == null ? (long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID : ((ComboBoxItemOid)cb_SecurityLevel.SelectedItem).Data;

            cb_SecurityLevel.Items.Clear();

            // The master-keys-only entry, with value 769, goes first, so it takes index 0 and
            // becomes the fallback choice. Adding it shifts every other item down by one; for
            // example, UL_LEVEL_EVENT_CARD_1_VALID moves from index 0 to index 1.
            if (IncludeMasterKeysOnly)
            {
                cb_SecurityLevel.Items.Add(new ComboBoxItemOid(769L, UnilockResources.SECURITY_LEVEL_MASTER_KEYS_ONLY_LONG_TEXT));
            }
            
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID2_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID2_VALID)));
            
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_PIN_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_PIN_VALID)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_QUESTION_ANSWERED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_QUESTION_ANSWERED)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_BIO_READ_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_BIO_READ_VALID)));
            
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID2_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID2_VALID)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_PIN_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_PIN_VALID)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_QUESTION_ANSWERED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_QUESTION_ANSWERED)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_BIO_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_2_VALID_BIO_VALID)));
            
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_PIN_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_PIN_VALID)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_QUESTION_ANSWERED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_QUESTION_ANSWERED)));
            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_BIO_READ_VALID, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_CARD_1_VALID_BIO_READ_VALID)));

            cb_SecurityLevel.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.UL_LEVEL_EVENT_UNLOCK_CARD, ULLevelEventDescription.GetCombinedText(SecurityLevelType.UL_LEVEL_EVENT_UNLOCK_CARD)));

            // Reselects the remembered value and records its possibly new index as the baseline.
            PopulateSecurityLevel(securityLevel);
        }

        private void PopulateSecurityLevel(long securityLevel)
        {
            // A linear search by Data, where the first item holding the value wins.
            foreach (ComboBoxItemOid item in cb_SecurityLevel.Items)
            {
                if (item.Data == securityLevel)
                {
                    cb_SecurityLevel.SelectedItem = item;
                    cb_SecurityLevel.Tag = cb_SecurityLevel.SelectedIndex;
                    return;
                }
            }

            // A value not in the list selects the first item and makes index 0 the baseline, so
            // HasContentChanged reports no change until the user picks something else.
            if (cb_SecurityLevel.Items.Count > 0)
            {
                cb_SecurityLevel.Tag = cb_SecurityLevel.SelectedIndex = 0;
            }
            else
            {
                // An empty list has SelectedIndex -1, so a baseline of -1 keeps HasContentChanged
                // false.
                cb_SecurityLevel.Tag = -1;
            }
        }

        #endregion
    }
}
