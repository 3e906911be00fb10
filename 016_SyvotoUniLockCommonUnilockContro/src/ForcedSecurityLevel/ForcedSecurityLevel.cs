/*
 * Edits the forced-security-level settings of one setup. A check box switches the input option on
 * or off and enables or disables the trigger-input and security-level child editors to match.
 * Populate and Collect handle the check box first, then pass the same content array to every child
 * in the table that implements IEditControl. The children's ContentChanged events are relayed as
 * this control's own. The check box's Tag holds the state last loaded, and HasContentChanged
 * compares against it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.UnilockControls.EditControl;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    public partial class ForcedSecurityLevel : EditControlBase
    {
        #region Public properties

        public int SetupId
        {
            get;
            set;
        }

        #endregion

        public ForcedSecurityLevel()
        {
            InitializeComponent();

            // The baseline is unchecked, so both child editors start disabled until the box is
            // ticked.
            PopulateEnabled(false);
            SetEnabling();

            foreach (var editControl in tlp_ForcedSecurityLevel.Controls.OfType<IEditControl>())
            {
                editControl.ContentChanged += UiOnContentChanged;
            }
        }

        #region EditControlBase implementation

        public override void Populate<T>(params T[] content)
        {
            try
            {
                var dbForcedSecurityLevelSetup = GetFirst<dbForcedSecurityLevelSetup, T>(content);

                // A record for another SetupId is ignored, and the check box and children stay
                // untouched. SecurityLevel does not check SetupId itself, so this test keeps it
                // from loading another setup's values.
                if (dbForcedSecurityLevelSetup != null && dbForcedSecurityLevelSetup.SetupId == SetupId)
                {
                    // Set before the check box changes, so the CheckedChanged handler runs while
                    // Populating is true. The finally block clears it even when no record matched.
                    Populating = true;
                    PopulateEnabled(dbForcedSecurityLevelSetup.InputEnabled);

                    foreach (var editControl in tlp_ForcedSecurityLevel.Controls.OfType<IEditControl>())
                    {
                        editControl.Populate(content);
                    }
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
                // Unlike Populate, Collect writes SetupId onto the record without comparing it
                // first.
                dbForcedSecurityLevelSetup.SetupId = SetupId;
                dbForcedSecurityLevelSetup.InputEnabled = cb_Enabled.Checked;

                foreach (var editControl in tlp_ForcedSecurityLevel.Controls.OfType<IEditControl>())
                {
                    editControl.Collect(content);
                }
            }
        }

        public override bool HasContentChanged()
        {
            // Tag holds the boxed bool from the last PopulateEnabled, so this is true once the
            // user has toggled the box since loading.
            if (!Equals(cb_Enabled.Checked, cb_Enabled.Tag))
            {
                return true;
            }

            return tlp_ForcedSecurityLevel.Controls.OfType<IEditControl>().Any(c => c.HasContentChanged());
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Keeps the children's enabled state in step with the box before reporting the change.
        /// </summary>
        private void UiOnEnabledChanged(object sender, EventArgs e)
        {
            SetEnabling();
            NotifyContentChanged(e);
        }

        private void UiOnContentChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }

        #endregion

        #region Helpers

        private void PopulateEnabled(bool enabled)
        {
            // Checked is assigned first, which can fire UiOnEnabledChanged, and Tag then receives
            // the same value as the new baseline.
            cb_Enabled.Tag = cb_Enabled.Checked = enabled;
        }

        private void SetEnabling()
        {
            u_TriggerInput.Enabled = u_SecurityLevel.Enabled = cb_Enabled.Checked;
        }

        #endregion
    }
}
