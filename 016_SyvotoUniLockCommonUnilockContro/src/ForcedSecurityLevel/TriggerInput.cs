/*
 * Edits one input number and its High or Low activation level for a forced security level setup.
 * The constructor and Populate write values through PopulateInput and PopulateInputActivation,
 * which also store each written state in the matching control's Tag. HasContentChanged compares
 * the live state with those Tags, and Collect copies the live state into the first
 * dbForcedSecurityLevelSetup found in its arguments.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EditControl;

namespace Syvoto.UniLock.Common.UnilockControls.ForcedSecurityLevel
{
    public partial class TriggerInput : EditControlBase
    {
        public TriggerInput()
        {
            InitializeComponent();
            // Sets defaults of input 1 and High, replacing the designer's string Tag with a
            // baseline that HasContentChanged can compare against.
            PopulateInput(1);
            PopulateInputActivation(InputActivationLevel.High);
        }

        #region IDataContractInput
        public override void Populate<T>(params T[] content)
        {
            try
            {
                var dbKPt = GetFirst<dbForcedSecurityLevelSetup, T>(content);
                if (dbKPt != null)
                {
                    Populating = true;
                    PopulateInput(dbKPt.Input);
                    PopulateInputActivation(dbKPt.InputActivation);
                }
            }
            finally
            {
                // Runs whether or not a setup was found, so Populating is never left true if a
                // setter throws.
                Populating = false;
            }
        }
        public override void Collect<T>(params T[] content)
        {
            var dbInput = GetFirst<dbForcedSecurityLevelSetup, T>(content);
            if (dbInput != null)
            {
                dbInput.Input           = (byte)this.nud_Input.Value;
                dbInput.InputActivation = rb_InputActivationHigh.Checked ? InputActivationLevel.High : InputActivationLevel.Low;
            }
        }

        public override bool HasContentChanged()
        {
            if (!Equals(this.nud_Input.Value, this.nud_Input.Tag))                                  return true;
            if (!Equals(this.rb_InputActivationHigh.Checked, this.rb_InputActivationHigh.Tag))      return true;
            if (!Equals(this.rb_InputActivationLow.Checked, this.rb_InputActivationLow.Tag))        return true;
            return false;
        }
        #endregion

        #region events
        private void UiOnInputChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }
        private void UiOnActivationChanged(object sender, EventArgs e)
        {
            NotifyContentChanged(e);
        }
        #endregion

        #region CommonCode
        private void PopulateInput(int input)
        {
            // The assignment's value is the decimal just set, so Tag holds a boxed decimal that
            // Equals in HasContentChanged can match. An input outside the box's 1..8 range makes
            // the Value setter throw.
            this.nud_Input.Tag = this.nud_Input.Value = input;
        }
        private void PopulateInputActivation(InputActivationLevel inputActivationLevel)
        {
            // Checking one radio button unchecks its sibling in the same panel, so the other
            // button's Tag must be read after that line to record false. Any level other than High
            // takes the Low branch.
            if (inputActivationLevel == InputActivationLevel.High)
            {
                rb_InputActivationHigh.Tag = rb_InputActivationHigh.Checked = true;
                rb_InputActivationLow.Tag  = rb_InputActivationLow.Checked;
            }
            else
            {
                rb_InputActivationLow.Tag  = rb_InputActivationLow.Checked = true;
                rb_InputActivationHigh.Tag = rb_InputActivationHigh.Checked;
            }
        }
        #endregion
    }
}
