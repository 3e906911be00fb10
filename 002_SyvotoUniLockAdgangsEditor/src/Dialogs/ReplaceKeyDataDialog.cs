/*
 * Lets the user pick one of four key slots, numbered 0 to 3, for new key data, then confirm or
 * cancel. Callers label each slot with SetReplaceStatus and may preselect one with
 * SetDefaultRadio. Each time a radio becomes checked, ActiveKeyChanged is raised with its slot
 * number. When the dialog is shown, the starting slot is announced again. Yes stores the checked
 * slot in SelectedResult and returns DialogResult.Yes; No cancels through CancelButton.
 */
using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Dialogs
{
    public partial class ReplaceKeyDataDialog : Form
    {
        public event Action<int> ActiveKeyChanged;
        /// <summary>
        /// Set only by the Yes button, and 0 when none of the other three radios is checked.
        /// </summary>
        public int SelectedResult { get; private set; }

        public ReplaceKeyDataDialog()
        {
            InitializeComponent();
            // Checking a radio here raises CheckedChanged before any caller can subscribe to
            // ActiveKeyChanged, which is why the Shown handler repeats the notification.
            SetDefaultRadio(0);
        }

        public void SetInfoText(string infoText)
        {
            this.lbInfo.Text = infoText;
        }

        public void SetDefaultRadio(int buttonNumber)
        {
            // Maps 1 to rbKey2, 2 to rbKey3 and 3 to rbKey4; any other value, including negatives,
            // checks rbNormalKey.
            switch (buttonNumber)
            {
                case 1:
                    rbKey2.Checked = true;
                    break;
                case 2:
                    rbKey3.Checked = true;
                    break;
                case 3:
                    rbKey4.Checked = true;
                    break;
                default:
                    rbNormalKey.Checked = true;
                    break;
            }
        }

        public void SetReplaceStatus(int radioNumber, NewOrReplace replaceStatus)
        {
            RadioButton radio = null;
            string radioName = string.Empty;

            // Numbers outside 0 to 3 leave radio null, so the call changes nothing.
            switch (radioNumber)
            {
                case 0:
                    radio = this.rbNormalKey;
                    radioName = "Normalnøgle";
                    break;
                case 1:
                    radio = this.rbKey2;
                    radioName = "Nøgle 2";
                    break;
                case 2:
                    radio = this.rbKey3;
                    radioName = "Nøgle 3";
                    break;
                case 3:
                    radio = this.rbKey4;
                    radioName = "Nøgle 4";
                    break;
            }

            if (radio != null)
            {
                // Any status other than New gets the replace wording; for example, 2 with a
                // replace status reads "Nøgle 3: Erstat eksisterende".
                string text = radioName + ": " + ((replaceStatus == NewOrReplace.New) ? "Ny nøgle" : "Erstat eksisterende");
                radio.Text = text;
            }
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            if (rbKey2.Checked)
                SelectedResult = 1;
            else if (rbKey3.Checked)
                SelectedResult = 2;
            else if (rbKey4.Checked)
                SelectedResult = 3;
            else
                SelectedResult = 0;
            DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void RadioCheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = sender as RadioButton;
            // CheckedChanged fires both for the radio losing the check and for the one gaining it,
            // so only the gaining radio raises the event.
            if (radio != null && radio.Checked)
            {
                int selectedIndex = -1;
                if (sender == rbNormalKey)
                {
                    selectedIndex = 0;
                }
                else if (sender == rbKey2)
                {
                    selectedIndex = 1;
                }
                else if (sender == rbKey3)
                {
                    selectedIndex = 2;
                }
                else if (sender == rbKey4)
                {
                    selectedIndex = 3;
                }

                if (selectedIndex >= 0)
                    ActiveKeyChanged?.Invoke(selectedIndex);
            }
        }

        /// <summary>
        /// Calls the handler directly for the checked radio, so subscribers attached after
        /// construction learn the starting slot.
        /// </summary>
        private void ReplaceWithLongerKeyData_Shown(object sender, EventArgs e)
        {
            // Set to initial selected Radio, so get Proper Info
            if (rbNormalKey.Checked)
                RadioCheckedChanged(rbNormalKey, EventArgs.Empty);
            else
            {
                if (rbKey2.Checked)
                    RadioCheckedChanged(rbKey2, EventArgs.Empty);
                else
                {
                    if (rbKey3.Checked)
                        RadioCheckedChanged(rbKey3, EventArgs.Empty);
                    else
                    {
                        if (rbKey4.Checked)
                            RadioCheckedChanged(rbKey4, EventArgs.Empty);
                    }
                }
            }
        }

    }
}
