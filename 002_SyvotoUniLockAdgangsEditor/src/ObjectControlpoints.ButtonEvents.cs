/*
 * Drives the dependent-control logic of the control-point editor form. Combo and check-box
 * handlers enable, disable or fill related controls, and jump buttons open the object chosen in a
 * combo box through JumpToSelectedObject. A small calculator keeps four things consistent with the
 * PIN-code and RAM-module check boxes: the maximum key count, the maximum log count, a warning
 * label and the key field's read-only state, using limits from dbKPunkt. The DAS check-box,
 * combo-box and radio handlers return early while m_Populating is set, so filling the form from
 * data does not trigger them. When the form is first shown it loads lookup data, combo boxes and
 * navigation controls before selecting an object, and on close it detaches from the Editor's
 * change events.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.SharedLibrary.Exceptions;
using ComboBoxUtil = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Timer = Syvoto.UniLock.Common.Types.UniLockDataContracts.Timer;

namespace Syvoto.UniLock.AdgangsEditor
{
    // Alle Controlpoints-specifikke metoder/procedure implementeret i ObjectControlpoints.cs som er en partial class
    public partial class ObjectControlpoints : ObjectBase
    {
        #region private and protected methods

        #region Udgange
        /// <summary>
        /// For each of the eleven outputs, the timer combo 1NN is enabled only while the matching
        /// mode combo 0NN has the Tidsfunktion entry selected. SelectedIndex is compared with the
        /// enum value, so the mode combos' items must be in the same order as UdgangsStyringsType.
        /// A timer combo is disabled again as soon as its mode combo moves to any other index,
        /// including -1 for no selection.
        /// </summary>
        void AdjustGuiControlsUdgange()
        {
            int index = comboBox_KPunkter_Udgange011.SelectedIndex;
            comboBox_KPunkter_Udgange111.Enabled = index == (int) UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange012.SelectedIndex;
            comboBox_KPunkter_Udgange112.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange013.SelectedIndex;
            comboBox_KPunkter_Udgange113.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange014.SelectedIndex;
            comboBox_KPunkter_Udgange114.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange015.SelectedIndex;
            comboBox_KPunkter_Udgange115.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange016.SelectedIndex;
            comboBox_KPunkter_Udgange116.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange017.SelectedIndex;
            comboBox_KPunkter_Udgange117.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange018.SelectedIndex;
            comboBox_KPunkter_Udgange118.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange019.SelectedIndex;
            comboBox_KPunkter_Udgange119.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange020.SelectedIndex;
            comboBox_KPunkter_Udgange120.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;

            index = comboBox_KPunkter_Udgange021.SelectedIndex;
            comboBox_KPunkter_Udgange121.Enabled = index == (int)UdgangsStyringsType.Tidsfunktion;
        }
        #endregion Udgange

        #region General GUI
        /// <summary>
        /// Adjust the GUI controls dependent on the status of other controls. 
        /// </summary>
        void AdjustGuiControlsAll()
        {
            AdjustGuiControlsOvervaagning();
            AdjustGuiControlsSikkerhedsniveau();
            AdjustGUIControls_DAS();
            AdjustGuiControlsLogopsaetning();
            AdjustGuiControlsIndgange();
            AdjustGuiControlsUdgange();
        }
        #endregion General GUI

        #region Button events

        /// <summary>
        /// Each jump button passes the control holding the reference and the object type that
        /// reference points to. JumpToSelectedObject does the navigation, so the type given must be
        /// the kind of object that control lists.
        /// </summary>
        private void ButtonKPunkterIdentifikation11Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbLocation, UniLockObjectType.kObjId_Location);
        }

        private void ButtonKPunkterOvervaagning11Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbOvervaagningTidstabel, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterSikkerhedsniveau41Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbSecurityLevelTimeTable, UniLockObjectType.kObjId_SecurityLevel);
        }

        private void ButtonKPunkterDAS11Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbxDasGroupList, UniLockObjectType.kObjId_AlarmLandeDefGroup);
        }

        private void ButtonKPunkterDAS31Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbxWorktimetable, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterDAS32Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbxStopperTimetable, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonPersonJumpClick(object sender, EventArgs e)
        {
            // This one passes the access-list control PersonsAccessList rather than a combo box,
            // with the person object type.
            JumpToSelectedObject(PersonsAccessList, UniLockObjectType.kObjId_Person);
        }

        /// <summary>
        /// Log-setup buttons 021 to 032 each open the timer chosen in the combo with the same
        /// number.
        /// </summary>
        private void ButtonKPunkterLogopsaetning021Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning021, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning022Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning022, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning023Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning023, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning024Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning024, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning025Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning025, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning026Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning026, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning027Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning027, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning028Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning028, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning029Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning029, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning030Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning030, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning031Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning031, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterLogopsaetning032Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Logopsaetning032, UniLockObjectType.kObjId_Timer);
        }

        /// <summary>
        /// Each input button 101 to 801 opens the timer chosen in the input combo with the same
        /// number.
        /// </summary>
        private void ButtonKPunkterIndgange101Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange101, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange201Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange201, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange301Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange301, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange401Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange401, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange501Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange501, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange601Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange601, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange701Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange701, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterIndgange801Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Indgange801, UniLockObjectType.kObjId_Timer);
        }

        /// <summary>
        /// Output jump buttons use the 1NN timer combo, not the 0NN mode combo whose number appears
        /// in their name. Button 011 opens the timer selected in comboBox_KPunkter_Udgange111.
        /// </summary>
        private void ButtonKPunkterUdgange011Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange111, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange012Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange112, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange013Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange113, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange014Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange114, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange015Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange115, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange016Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange116, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange017Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange117, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange018Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange118, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange019Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange119, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange020Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange120, UniLockObjectType.kObjId_Timer);
        }

        private void ButtonKPunkterUdgange021Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(comboBox_KPunkter_Udgange121, UniLockObjectType.kObjId_Timer);
        }
        /// <summary>
        /// Opens the automatic coupling area chosen in cbx_AutomaticCouplingArea.
        /// </summary>
        private void btn_AutomaticCouplingArea_Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbx_AutomaticCouplingArea, UniLockObjectType.kObjId_AutomaticCouplingArea);
        }
        #endregion Button events

        #region PinCode and RAM
        /// <summary>
        /// Handle the 'pin code in use' check box being checked or unchecked.
        /// </summary>
        private void PinCodeInUseClick(object sender, EventArgs e)
        {
            // HandlePinInUse must run before CalculateMaxLogs. It skips the warning when the key
            // count is not a number, and it does nothing while a RAM module is installed.
            HandlePinInUse();
            CalculateMaxLogs();
        }

        /// <summary>
        /// Handle the 'ram module installed' check box being checked or unchecked.
        /// </summary>
        private void RamModuleInstalledClick(object sender, EventArgs e)
        {
            // The warning is hidden first because both branches below replace the key count with a
            // fixed default rather than keeping the user's value.
            lbMaxNumberOfKeys.Visible = false;
            if (cbRamModuleInstalled.Checked)
            {
                // With a RAM module the key and log limits come from dbKPunkt and the key field is
                // locked. CalculateMaxLogs later recognises this state by the key count equalling
                // MaxNumberOfKeysWithRamModule.
                tbMaxNumberOfKeys.ReadOnly = true;
                tbMaxNumberOfKeys.Text = dbKPunkt.MaxNumberOfKeysWithRamModule.ToString();
                tbMaxNumberOfLogs.Text = dbKPunkt.MaxNumberOfLogsWithRamModule.ToString();
            }
            else
            {
                tbMaxNumberOfKeys.ReadOnly = false;
                if (cbPinCodeInUse.Checked)
                {
                    // Without a RAM module the defaults are 2500 keys with PIN codes or 3500
                    // without, and 30 logs in both cases. These are exactly the points where the
                    // CalculateMaxLogs formulas also give 30 logs, so the pair stays consistent
                    // without calling it.
                    tbMaxNumberOfKeys.Text = 2500.ToString();
                    tbMaxNumberOfLogs.Text = 30.ToString();
                }
                else
                {
                    tbMaxNumberOfKeys.Text = 3500.ToString();
                    tbMaxNumberOfLogs.Text = 30.ToString();
                }
            }
        }

        /// <summary>
        /// Perform the validation and calculations for when the 'pin code in use' is checked or unchecked.
        /// </summary>
        private void HandlePinInUse()
        {
            // With a RAM module the key field stays locked and the warning label is left as it
            // was.
            if (cbRamModuleInstalled.Checked) return;
            // Outside the RAM-module case the key field becomes editable again.
            tbMaxNumberOfKeys.ReadOnly = false;
            if (cbPinCodeInUse.Checked)
            {
                // An empty or non-numeric field shows no warning here. Turning PIN codes on with more
                // than 2500 keys only shows the warning; the value itself is kept.
                int keys;
                if (int.TryParse(tbMaxNumberOfKeys.Text, out keys) && keys > 2500)
                    lbMaxNumberOfKeys.Visible = true;
            }
            else
            {
                lbMaxNumberOfKeys.Visible = false;
            }
        }

        /// <summary>
        /// Perform the necessary logs amount calculations considering the flags in use.
        /// </summary>
        private void CalculateMaxLogs()
        {
            // An empty field returns here after IsMaxNumberOfKeysEmpty has already set the log
            // count to MaxNumberOfLogsWithNothing.
            if (IsMaxNumberOfKeysEmpty())
                return;


            int maxNofLogs;
            // Converts the field text as it stands; MaxNumberOfKeysKeyPress limits typed input to
            // digits.
            int maxNofKeys = Convert.ToInt32(tbMaxNumberOfKeys.Text);
            // A key count equal to the RAM-module maximum is treated as RAM mode whatever the
            // check box shows. The field is locked, the warning hidden and the RAM log limit used.
            if (maxNofKeys == dbKPunkt.MaxNumberOfKeysWithRamModule)
            {
                tbMaxNumberOfKeys.ReadOnly = true;
                lbMaxNumberOfKeys.Visible = false;
                tbMaxNumberOfLogs.Text = dbKPunkt.MaxNumberOfLogsWithRamModule.ToString();
                return;
            }
            if (cbPinCodeInUse.Checked)
            {
                // Integer arithmetic, multiplying before dividing, with C# truncation toward zero.
                // With PIN codes and 1700 keys: 7 * 800 = 5600, then 5600 / 8 = 700, plus 30 gives
                // 730 logs. 2500 keys gives 30.
                maxNofLogs = 30 + 7 * (2500 - maxNofKeys) / 8;
                // Above 2500 keys a second line is used. 3000 keys gives 92 + 7 * 500 / 8 = 92 +
                // 437 = 529, and 3500 keys gives 92.
                if (maxNofKeys > 2500)
                    maxNofLogs = 92 + 7 * (3500 - maxNofKeys) / 8;
                tbMaxNumberOfKeys.ReadOnly = false;
                tbMaxNumberOfLogs.Text = maxNofLogs.ToString();
            }
            else
            {
                // Without PIN codes, 2700 keys gives 30 + 5 * 800 / 8 = 530, and 3500 keys gives
                // 30.
                maxNofLogs = 30 + 5 * (3500 - maxNofKeys) / 8;
                // Above 3500 keys the count is measured against 5000 instead. 4200 keys gives 30 +
                // 5 * 800 / 8 = 530, and 5000 keys gives 30.
                if (maxNofKeys > 3500)
                    maxNofLogs = 30 + 5 * (5000 - maxNofKeys) / 8;
                tbMaxNumberOfKeys.ReadOnly = false;
                tbMaxNumberOfLogs.Text = maxNofLogs.ToString();
            }
        }

        /// <summary>
        /// Checks if there is a numeric value in the control
        /// </summary>
        private void MaxNumberOfKeysKeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled drops the character. Control characters such as Backspace still
            // pass, so the field can still be edited.
            if (!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// Determines if the maximum number of keys is empty
        /// </summary>
        public bool IsMaxNumberOfKeysEmpty()
        {
            bool isEmpty = false;
            // Only a truly empty string counts here; whitespace is not treated as empty.
            if (tbMaxNumberOfKeys.Text == String.Empty)
            {
                // An empty key field also resets the log count to MaxNumberOfLogsWithNothing, so
                // every caller gets that reset even when it only tests the result.
                tbMaxNumberOfLogs.Text = dbKPunkt.MaxNumberOfLogsWithNothing.ToString();
                isEmpty = true;
            }
            return isEmpty;
        }
        /// <summary>
        /// Handle key press up for maximum number of keys input
        /// </summary>
        private void MaxNumberOfKeysKeyUp(object sender, KeyEventArgs e)
        {
            // Key-up runs after each keystroke, so the checks below see the field's current text.
            if (IsMaxNumberOfKeysEmpty())
                return;

            // With a RAM module the field is read-only and its values are fixed, so keystrokes
            // change nothing here.
            if (cbRamModuleInstalled.Checked)
                return;

            // The warning is worked out again from scratch on every keystroke.
            lbMaxNumberOfKeys.Visible = false;

            int maxNofKeys;
            // int.TryParse fails on digit strings beyond the range of int, leaving the field and
            // the log count unchanged.
            if (!int.TryParse(tbMaxNumberOfKeys.Text, out maxNofKeys))
                return;

            // The warning appears above 2500 keys with PIN codes, and above 3500 keys without.
            if ((maxNofKeys > 2500 && cbPinCodeInUse.Checked) ||
                (maxNofKeys > 3500 && !cbPinCodeInUse.Checked))
                lbMaxNumberOfKeys.Visible = true;

            // Values beyond the hard limits are replaced and the warning cleared. Without PIN
            // codes anything above MaxNumberOfKeysInTotalWithoutPIN becomes 3500; with PIN codes
            // anything above 3500 becomes 2500. With PIN codes, 3000 keeps the warning, while 4000
            // is replaced by 2500 and yields 30 logs.
            if ((maxNofKeys > dbKPunkt.MaxNumberOfKeysInTotalWithoutPIN) && !cbPinCodeInUse.Checked)
            {
                lbMaxNumberOfKeys.Visible = false;
                tbMaxNumberOfKeys.Text = 3500.ToString();
            }
            else if ((maxNofKeys > 3500) && cbPinCodeInUse.Checked)
            {
                lbMaxNumberOfKeys.Visible = false;
                tbMaxNumberOfKeys.Text = 2500.ToString();
            }
            // Recalculates the log count from the key count, which may just have been replaced.
            CalculateMaxLogs();
            return;
        }

        #endregion PinCode and RAM

        #region Veto

        #region DAS

        /// <summary>
        /// Check if current value complies with access right
        /// </summary>
        private bool AccessToControls()
        {
            // Asks the current operator session's permissions whether the function access right
            // holds for kObjId_LandeFunctionGroup together with kObjId_AlarmLandeDefGroup.
            return OperatorSession.CurrentSession.Permissions
                .CompliesWithAccessRight(UniLockObjectType.kObjId_LandeFunctionGroup,
                    UniLockObjectType.kObjId_AlarmLandeDefGroup,
                    AccessRight.kFunction);
        }

        private void CheckBoxKPunkterDAS52CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while the form is being filled, so loading data does not change enabled
            // states partway through.
            if (m_Populating) return;
            upDownInputPort.Enabled = cbAlarmInputPort.Checked;
        }

        private void CheckBoxKPunkterDAS53CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            // One chained assignment gives both labels, the output-port number and the
            // delayed-coupling seconds the same enabled state as cbAlarmOutputPort.
            this.label_KPunkter_DAS74.Enabled = this.upDownOutputPort.Enabled =
                this.label_KPunkter_DAS75.Enabled = this.updownDelayedCouplingSeconds.Enabled =
                    cbAlarmOutputPort.Checked;
            // The work timetable combo box must hold a ComboBoxItemOid. A null selection skips
            // this step, and another item type throws here.
            if (cbxWorktimetable.SelectedItem != null &&
                (Timer.Infotype) ((ComboBoxUtil.ComboBoxItemOid) cbxWorktimetable.SelectedItem).Data != Timer.Infotype.Periode)
            {
                // For a Periode timetable this block is skipped. These controls then keep the
                // state that ComboBoxKPunkterDAS31SelectedIndexChanged gave them.
                this.label_KPunkter_DAS32.Enabled = cbDecoupleAtWorktimeStart.Enabled =
                    cbAlarmOutputPort.Checked;
            }
        }

        private void CheckBoxKPunkterDAS54CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            // Delayed unlock is editable only while its box is checked and reply from alarm is
            // off. CheckBoxKPunkterDAS51CheckedChanged applies the same rule, so a change to
            // either check box keeps it consistent.
            upDownDelayedUnlock.Enabled = !cbReplyFromAlarm.Checked && cbDelayedUnlock.Checked;
        }
        private void CheckBoxKPunkterDAS72CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            updownDelayedCouplingNumber.Enabled = cbDelayedCouplingNumber.Checked;
        }
        private void CheckBoxKPunkterDAS62CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            updownPrealarmOutputPort.Enabled = cbPrealarmOutputPort.Checked;
        }

        private void CheckBoxKPunkterDAS51CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            upDownDelayedUnlock.Enabled = !cbReplyFromAlarm.Checked && cbDelayedUnlock.Checked;
            // The input-port check box and its label follow reply from alarm, and the input-port
            // number needs both check boxes.
            cbAlarmInputPort.Enabled = label_KPunkter_DAS52.Enabled = cbReplyFromAlarm.Checked;
            upDownInputPort.Enabled = cbReplyFromAlarm.Checked && cbAlarmInputPort.Checked;
            // Turning reply from alarm off restores the stored ForsinketOplaasningstid, and
            // turning it on sets 15. The value is written even when the control is disabled.
            upDownDelayedUnlock.Value = !cbReplyFromAlarm.Checked
                ? m_AlarmSetupDAS.ForsinketOplaasningstid
                : 15;
        }

        private void ComboBoxKPunkterDAS31SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            var comboBox = sender as ComboBox;
            // sender is cast with as, so a null sender or an empty selection leaves every control
            // unchanged. The item itself is cast directly and must be a ComboBoxItemOid.
            if (comboBox?.SelectedItem != null)
            {
                // Four controls are enabled for any timetable type except Periode. This does not
                // look at cbAlarmOutputPort, whereas CheckBoxKPunkterDAS53CheckedChanged also
                // requires it for two of them. Their state therefore reflects whichever handler
                // ran last.
                label_KPunkter_DAS32.Enabled = cbDecoupleAtWorktimeStart.Enabled = label_KPunkter_DAS33.Enabled = upDownBuytime.Enabled =
                    (Timer.Infotype)((ComboBoxUtil.ComboBoxItemOid)comboBox.SelectedItem).Data != Timer.Infotype.Periode;
            }
        }
        #endregion DAS

        #endregion Veto

        #region Security

        private void NumericUpDownKPunkterSikkerhedsniveau11KeyUp(object sender, KeyEventArgs e)
        {
            // Forwards each keystroke in the numeric field to OnDirtyCheck with the original
            // sender and event args.
            OnDirtyCheck(sender, e);
        }

        #endregion Security

        #region Form events

        private void EditFormKPunkterShown(object sender, EventArgs e)
        {
            try
            {
                // DoEvents lets pending window messages, such as painting the newly shown form,
                // run before the loading below.
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;
                SetupButtonHandlers();

                // Read data for CheckBox controls in this form, only data for checkboxes
                if (LoadAdditionalOidDictionaries() != UniLockDBResult.OK)
                {
                    // A loading step that fails shows an error message, and the sequence then
                    // continues with the next step.
                    ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace6 + " KPunkter:Form_Load",
                        UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (!PopulateStaticComboBoxes())
                {
                    ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace11 + " KPunkter:Form_Load", UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                if (PopulateObjectNavigationCtrls() != UniLockDBResult.OK)
                {
                    ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + " KPunkter:Form_Load", UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                SetTabControlStatus();

                // A positive JumpOID opens that object directly; otherwise the first object is
                // selected.
                if (JumpOID > 0)
                {
                    MoveToObject(JumpOID);
                }
                else
                {
                    SelectFirstObject();
                }

                lbTimetableNOfMHeader.Text = TimetablesDefaultText;
            }
            catch
            {
                // ignored
            }

            // The catch takes every exception, so this line is reached after success or failure
            // alike and the wait cursor is cleared either way.
            this.Cursor = Cursors.Arrow;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Removing these handlers stops Editor from calling into the closed form and from
            // keeping it referenced through its events.
            Editor.NoObjectChangedPerInterval -= this.OnNoObjectChangedPerInterval;
            Editor.ManyObjectChangesPerInterval -= this.OnManyObjectChangesPerInterval;
        }

        protected override void SetTabControlStatus()
        {
            // Passes this form's tab control to the shared overload.
            SetTabControlStatus(tabControl_KPunkter1);
        }

        #endregion Form events

        #region Handle RadioButton events

        private void OnNoDASActiveChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the radio button being checked and the one being
            // unchecked, so only the newly checked one goes on. Filling the form or a null
            // m_AlarmSetupDAS also stops it here.
            if (!rbDASTypeNone.Checked || m_Populating || null == m_AlarmSetupDAS)
                return;

            PopulateNoOrLocalDAS();
            OnNoActiveDASSelected();
        }

        private void OnLocalDASChanged(object sender, EventArgs e)
        {
            if (!rbDASTypeLocal.Checked || m_Populating || null == m_AlarmSetupDAS)
                return;

            PopulateNoOrLocalDAS();
            OnLocalDASSelected();
        }

        private void OnGroupDASChanged(object sender, EventArgs e)
        {
            if (!rbDASTypeGroup.Checked || m_Populating || null == m_AlarmSetupDAS)
                return;

            // An empty group list skips straight to OnGroupDASSelected and leaves DASGruppe_OID as
            // it was.
            if (cbxDasGroupList.Items.Count > 0)
            {
                // If groups exist but none is chosen, the first group is selected so that the
                // setup gets a group.
                if (cbxDasGroupList.SelectedItem == null)
                    cbxDasGroupList.SelectedIndex = 0;

                // Direct cast, so an item of any other type throws here.
                var itemData = (ComboBoxUtil.ComboBoxItemOid) cbxDasGroupList.SelectedItem;
                // ReSharper disable once HeuristicUnreachableCode
                if (null != itemData)
                {
                    // The chosen group's OID is stored in the alarm setup before PopulateDasGroup
                    // loads that group into the form.
                    m_AlarmSetupDAS.DASGruppe_OID = itemData.Data;
                    PopulateDasGroup(m_AlarmSetupDAS.DASGruppe_OID);
                }
            }

            OnGroupDASSelected();
        }


        /// <summary>
        /// Puts the DAS page into the no-DAS state by disabling the group picker, its edit button,
        /// the alarm-definition group boxes and the disarming control.
        /// </summary>
        private void OnNoActiveDASSelected()
        {
            // Independent
            cbxDasGroupList.Enabled = false;
            btnShowEditDASGroups.Enabled = false;

            // alarm definition
            groupBox_KPunkter_DAS3.Enabled = false;
            groupBox_KPunkter_DAS5.Enabled = false;
            groupBox_KPunkter_DAS7.Enabled = false;
            ul_DasDisarming.Enabled = false;

            // Group box 2 is hidden rather than disabled.
            groupBox_KPunkter_DAS2.Visible = false;

            groupBox_KPunkter_DAS4.Enabled = false;
            groupBox_KPunkter_DAS6.Enabled = false;
            groupBox_KPunkter_DAS8.Enabled = false;
            groupBox_KPunkter_DAS9.Enabled = false;
        }

        #endregion Handle RadioButton events

        #endregion private and protected methods
    }
}
