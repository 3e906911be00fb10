/*
 * Copies the control-point editor's form controls into the edited record and keeps dependent
 * controls enabled or disabled. CollectValues calls a fixed chain of collectors, each returning a
 * CollectResult, and calls each next one only while CollectValue.IsOk accepts the result so far.
 * The input and output collectors fetch or create per-number setup records through the
 * LookupOrInitialize helpers and overwrite their fields from text boxes, check boxes and combo
 * boxes. The screen-alarm collector rebuilds the alarm container on m_EditKPunkt from the alarm
 * check boxes. The event handlers do nothing while m_Populating is set; otherwise they call an
 * Adjust method that derives Enabled states from check boxes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.CommonClassLib;
using ComboBoxItemOid = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil.ComboBoxItemOid;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectControlpoints : ObjectBase
    {
        #region Collect values

        /// <summary>
        /// Writes the setup of inputs 1 to 8 from the form. Control names encode the input: for
        /// input N, text box N01 is the going-high description and N02 the going-low one, and check
        /// boxes N01 and N02 are the matching log flags. Combo box N01 holds the log time table.
        /// The first exception ends the method, so inputs written before it keep their new values
        /// and later inputs keep their old ones.
        /// </summary>
        private CollectValue.CollectResult CollectIndgangeOpsaetning()
        {
            CollectValue.CollectResult result = CollectValue.CollectResult.Ok;	

            try
            {
                // One local is reused for every input; each lookup call replaces it with the
                // record for the next input number.
                dbInputOpsaetning inputOpsaetning;
				
                // The helper either returns the existing setup for input 1 or creates one, so the
                // assignments below never need a null check.
                LookupOrInitializeInputOpsaetning(1, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange101.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange102.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange101.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange102.Checked;

                // SelectedItem must be a ComboBoxItemOid. If the box has no selection, reading
                // Data throws and the catch turns it into KPunktInput. The time table is read even
                // when the combo box is disabled.
                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange101.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(2, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange201.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange202.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange201.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange202.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange201.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(3, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange301.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange302.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange301.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange302.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange301.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(4, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange401.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange402.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange401.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange402.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange401.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(5, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange501.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange502.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange501.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange502.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange501.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(6, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange601.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange602.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange601.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange602.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange601.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(7, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange701.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange702.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange701.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange702.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange701.SelectedItem).Data;

                LookupOrInitializeInputOpsaetning(8, out inputOpsaetning);

                inputOpsaetning.GaarHoejBeskrivelse = textBox_KPunkter_Indgange801.Text;
                inputOpsaetning.GaarLavBeskrivelse = textBox_KPunkter_Indgange802.Text;

                inputOpsaetning.LoggesNaarGaarHoej = checkBox_KPunkter_Indgange801.Checked;
                inputOpsaetning.LoggesNaarGaarLav = checkBox_KPunkter_Indgange802.Checked;

                inputOpsaetning.LogTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Indgange801.SelectedItem).Data;
            }

            catch (Exception ex)
            {
                // Traces the class name, the method name from reflection and the full exception
                // text, so the failing control can be found from the stack trace.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                // This result stops the CollectValues chain, and ShowCollectMessage reports it to
                // the user.
                result = CollectValue.CollectResult.KPunktInput;
            }

            return result;
        }

        

        /// <summary>
        /// Writes the setup of outputs 1 to 11. For output N, combo box 01N (or 0NN from 10 upward)
        /// holds the output control type and 11N (or 1NN) the time-control time table. For example,
        /// output 3 reads comboBox_KPunkter_Udgange013 and 113, and output 10 reads 020 and 120.
        /// Outputs 1 to 8 have high and low description boxes. Outputs 9 to 11 set only the high
        /// description.
        /// </summary>
        private CollectValue.CollectResult CollectUdgangeOpsaetning()
        {
            CollectValue.CollectResult result = CollectValue.CollectResult.Ok;

            try
            {
                dbOutputOpsaetning outputOpsaetning;
				
				// Fetches or creates the record for output 1; the later calls reuse the local for
				// outputs 2 to 11 in turn.
				LookupOrInitializeOutputOpsaetning(1, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange01_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange01_Low.Text;

                // Here Data carries a numeric UdgangsStyringsType value, not a record OID. The
                // explicit enum cast does no range check, so an undefined number is stored as is.
                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange011.SelectedItem).Data;
                // A null selection throws, and the catch maps it to KPunktOutput.
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange111.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(2, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange02_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange02_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange012.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange112.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(3, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange03_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange03_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange013.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange113.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(4, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange04_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange04_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange014.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange114.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(5, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange05_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange05_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange015.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange115.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(6, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange06_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange06_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange016.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange116.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(7, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange07_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange07_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange017.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange117.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(8, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = TextBox_Udgange08_High.Text;
                outputOpsaetning.BeskrivelseLav = TextBox_Udgange08_Low.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange018.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange118.SelectedItem).Data;

                // From output 9 onward there is no low-description text box, so BeskrivelseLav
                // keeps whatever the looked-up or new record already held.
                LookupOrInitializeOutputOpsaetning(9, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = textBox_KPunkter_Udgange019.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange019.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange119.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(10, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = textBox_KPunkter_Udgange020.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange020.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange120.SelectedItem).Data;

                LookupOrInitializeOutputOpsaetning(11, out outputOpsaetning);

                outputOpsaetning.BeskrivelseHoej = textBox_KPunkter_Udgange021.Text;

                outputOpsaetning.UdgangsStyring = (UdgangsStyringsType)((ComboBoxItemOid)comboBox_KPunkter_Udgange021.SelectedItem).Data;
                outputOpsaetning.TidsstyringsTidstabel_OID = ((ComboBoxItemOid)comboBox_KPunkter_Udgange121.SelectedItem).Data;
            }

            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                // Tells CollectValues to stop, and the chain reports this result to the user.
                result = CollectValue.CollectResult.KPunktOutput;
            }

            return result;
        }

        /// <summary>
        /// Builds the control point's screen alarms from the alarm check boxes. Each checked alarm
        /// box adds one entry, made of its trigger and the Checked state of the matching log box.
        /// Unchecked triggers get no entry. For example, if only cbAlarmKeyRejected and
        /// cbLogKeyRejected are ticked, the container ends with one entry: (KeyRejected, true).
        /// </summary>
        private CollectValue.CollectResult CollectScreenAlarms()
        {
            CollectValue.CollectResult result = CollectValue.CollectResult.Ok;

            // The container is replaced before the try, so the previous alarms are always dropped.
            // An exception later leaves only the alarms added before it.
            m_EditKPunkt.ScreenAlarms = new ScreenAlarmContainer();

            try
            {
                dbControlPointScreenAlarm dbAlarm;

                // Only Checked is read here. Disabling the box in AdjustGuiControlsLogopsaetning
                // does not clear it, so a ticked but disabled alarm is still added.
                if (cbAlarmWrongPin.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.WrongPin, cbLogWrongPin.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }

                if (cbAlarmWrongPinMultiple.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.WrongPinMultiple, cbLogWrongPinMultiple.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }

                if (cbAlarmKeyRejected.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.KeyRejected, cbLogKeyRejected.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }

                if (cbAlarmDoorNotClosed.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.DoorNotClosed, cbLogDoorNotClosed.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }

                if (cbAlarmDoorForcedOpen.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.DoorForcedOpen, cbLogDoorForcedOpen.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }

                if (cbAlarmChangeAcDc.Checked)
                {
                    dbAlarm = new dbControlPointScreenAlarm(ScreenAlarmTrigger.ChangeAcDc, cbLogChangeAcDc.Checked);
                    m_EditKPunkt.ScreenAlarms.AddScreenAlarm(dbAlarm);
                }
            }

            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                // Marks a screen-alarm failure so the chain stops and reports it.
                result = CollectValue.CollectResult.ControlPointScreenAlarms;
            }

            return result;
        }

        /// <summary>
        /// Copies the note text. It has no error path, so whenever it returns, the result is Ok.
        /// </summary>
        private CollectValue.CollectResult CollectNote()
        {
            m_EditKPunkt.Note = textBox_KPunkter_Notat1.Text;

            return CollectValue.CollectResult.Ok;
        }

        #endregion		

        /********************************/
        /* Internal  methods            */
        /********************************/
        #region General methods		
		
        #region Collect values & check validity

        /*********************************/
        private bool CollectValues()
        /*********************************/
        {
            // Runs the collectors in tab order. Each one runs only if IsOk accepted every result
            // before it, so the first rejected result skips the rest. For example, if CollectDAS
            // fails, the log, input, output, alarm and note collectors are not called.
            CollectValue.CollectResult collectResult = CollectKPunkt();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectIdentifikation();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectOvervaagning();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectSikkerhedsNiveau();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectDAS();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectLogOpsaetning();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectIndgangeOpsaetning();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectUdgangeOpsaetning();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectScreenAlarms();
            if (CollectValue.IsOk(collectResult))
                collectResult = CollectNote();		
            // The message is shown once, for the last result computed, which is the one that
            // stopped the chain.
            if (!CollectValue.IsOk(collectResult))
                CollectValue.ShowCollectMessage(collectResult);

            // Returns true only for exactly Ok. A result that IsOk accepts but that is not Ok
            // still lets the chain run to the end, yet makes this method return false.
            return collectResult == CollectValue.CollectResult.Ok;
        }		

        /****************************************/
        protected override bool DirtyCheck_OtherControls()
        /****************************************/
        {
            // Reports no extra changes from controls beyond those the base class already checks.
            return false;
        }

        #endregion
		
        #region Event handlers

        /****************************************/		
        private void CheckBoxSkPunkterOvervaagningCheckedChanged(object sender, EventArgs e)
        /****************************************/		
        {
            // Change events also fire while the form is being filled in code. The guard makes the
            // Adjust methods run only outside that filling.
            if (m_Populating)
                return;

            AdjustGuiControlsOvervaagning();
        }

        /****************************************/		
        private void CheckBoxSkPunkterSikkerhedsniveauCheckedChanged(object sender, EventArgs e)
        /****************************************/		
        {
            if (m_Populating)
                return;

            AdjustGuiControlsSikkerhedsniveau();
        }
		
        /****************************************/
        private void CheckBoxSkPunkterLogopsaetningSelectionChangeCommitted(object sender, EventArgs e)
        /****************************************/
        {
            if (m_Populating)
                return;

            AdjustGuiControlsLogopsaetning();
        }


        /****************************************/
        private void CheckBoxSkPunkterIndgangeCheckedChanged(object sender, EventArgs e)
        /****************************************/
        {
            if (m_Populating)
                return;

            // Refreshes whether each input's time-table combo box is enabled after a log check box
            // changes.
            AdjustGuiControlsIndgange();
        }

        /****************************************/
        private void ComboBoxSkPunkterUdgangeSelectedIndexChanged(object sender, EventArgs e)
        /****************************************/
        {
            if (m_Populating)
                return;

            // Re-derives output control states when an output combo box selection changes.
            AdjustGuiControlsUdgange();
        }
		
        #endregion  // Event handlers
		
        #region GUI adjustments

        /****************************************/
        private void AdjustGuiControlsOvervaagning()
        /****************************************/
        {
            // Enables or disables every control in each monitoring group box from that group's
            // check box. The assault-output controls are then set from a second check box nested
            // in the assault group.
            bool isEnabled;

            isEnabled = checkBox_KPunkter_Overvaagning11.Checked;
            // The loop sets every child of the group, including the check box that drives it if it
            // sits in that group.
            foreach (Control control in groupBox_KPunkter_Overvaagning1.Controls)
                control.Enabled = isEnabled;

            // Re-enabled after the loop, so an unticked driving check box does not disable itself
            // and the user can tick it again.
            checkBox_KPunkter_Overvaagning11.Enabled = true;

            isEnabled = cbAssaultCodeActive.Checked;
            foreach (Control control in groupBox_KPunkter_Overvaagning2.Controls)
                control.Enabled = isEnabled;

            cbAssaultCodeActive.Enabled = true;

            // Only refined when the assault group is enabled. Otherwise the loop above has already
            // disabled these controls. For example, with cbAssaultCodeActive ticked and
            // cbAssaultOutputActive unticked, the group is enabled and then udAssaultOutput and
            // its label are disabled.
            if (isEnabled)
            {
                isEnabled = cbAssaultOutputActive.Checked;
                udAssaultOutput.Enabled = isEnabled;
                label_KPunkter_Overvaagning22.Enabled = isEnabled;
            }

        }

        /****************************************/
        private void AdjustGuiControlsSikkerhedsniveau()
        /****************************************/
        {
            // Applies the same group-follows-check-box rule to security levels 2 and 4.
            bool isEnabled;

            isEnabled = checkBox_KPunkter_Sikkerhedsniveau21.Checked;
            foreach (Control control in groupBox_KPunkter_SikkerhedsNiveau2.Controls)
                control.Enabled = isEnabled;

            // Keeps the level 2 check box usable after the loop may have disabled it.
            checkBox_KPunkter_Sikkerhedsniveau21.Enabled = true;

            isEnabled = checkBox_KPunkter_Sikkerhedsniveau41.Checked;
            foreach (Control control in groupBox_KPunkter_SikkerhedsNiveau4.Controls)
                control.Enabled = isEnabled;

            // Same re-enabling for the level 4 check box.
            checkBox_KPunkter_Sikkerhedsniveau41.Enabled = true;
        }

        /****************************************/
        private void AdjustGUIControls_DAS()
        /****************************************/
        {
        }

        /****************************************/
        private void AdjustGuiControlsLogopsaetning()
        /****************************************/
        {
            // Each log check box enables its own time-table combo box. For the last six log types,
            // it also enables the matching screen-alarm check box. An alarm can therefore be
            // ticked only while logging of that event is on.
            bool isEnabled;

            isEnabled = cbLogDoorOpenRegress.Checked;
            comboBox_KPunkter_Logopsaetning021.Enabled = isEnabled;

            isEnabled = cbLogSecLevelChanged.Checked;
            comboBox_KPunkter_Logopsaetning022.Enabled = isEnabled;

            isEnabled = cbLogDoorChanged00_12.Checked;
            comboBox_KPunkter_Logopsaetning023.Enabled = isEnabled;

            isEnabled = cbLogDoorChanged20_22.Checked;
            comboBox_KPunkter_Logopsaetning024.Enabled = isEnabled;

            isEnabled = cbLogDoorChanged30_41.Checked;
            comboBox_KPunkter_Logopsaetning025.Enabled = isEnabled;

            isEnabled = cbLogDas.Checked;
            comboBox_KPunkter_Logopsaetning026.Enabled = isEnabled;

            isEnabled = cbLogWrongPin.Checked;
            comboBox_KPunkter_Logopsaetning027.Enabled = isEnabled;
            // From here on, each pair also gates the alarm check box of the same trigger that
            // CollectScreenAlarms reads.
            cbAlarmWrongPin.Enabled = isEnabled;

            isEnabled = cbLogWrongPinMultiple.Checked;
            comboBox_KPunkter_Logopsaetning028.Enabled = isEnabled;
            cbAlarmWrongPinMultiple.Enabled = isEnabled;

            isEnabled = cbLogKeyRejected.Checked;
            comboBox_KPunkter_Logopsaetning029.Enabled = isEnabled;
            cbAlarmKeyRejected.Enabled = isEnabled;

            isEnabled = cbLogDoorNotClosed.Checked;
            comboBox_KPunkter_Logopsaetning030.Enabled = isEnabled;
            cbAlarmDoorNotClosed.Enabled = isEnabled;

            isEnabled = cbLogDoorForcedOpen.Checked;
            comboBox_KPunkter_Logopsaetning031.Enabled = isEnabled;
            cbAlarmDoorForcedOpen.Enabled = isEnabled;

            isEnabled = cbLogChangeAcDc.Checked;
            comboBox_KPunkter_Logopsaetning032.Enabled = isEnabled;
            cbAlarmChangeAcDc.Enabled = isEnabled;
        }

        /****************************************/
        private void AdjustGuiControlsIndgange()
        /****************************************/
        {
            // An input's time-table combo box is enabled when logging is on for either edge, high
            // or low. For example, if 101 is unticked and 102 is ticked,
            // comboBox_KPunkter_Indgange101 is enabled.
            bool isEnabled;

            isEnabled = checkBox_KPunkter_Indgange101.Checked;
            // The OR means the combo box is disabled only when both edge flags are off.
            isEnabled |= checkBox_KPunkter_Indgange102.Checked;
            comboBox_KPunkter_Indgange101.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange201.Checked;
            isEnabled |= checkBox_KPunkter_Indgange202.Checked;
            comboBox_KPunkter_Indgange201.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange301.Checked;
            isEnabled |= checkBox_KPunkter_Indgange302.Checked;
            comboBox_KPunkter_Indgange301.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange401.Checked;
            isEnabled |= checkBox_KPunkter_Indgange402.Checked;
            comboBox_KPunkter_Indgange401.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange501.Checked;
            isEnabled |= checkBox_KPunkter_Indgange502.Checked;
            comboBox_KPunkter_Indgange501.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange601.Checked;
            isEnabled |= checkBox_KPunkter_Indgange602.Checked;
            comboBox_KPunkter_Indgange601.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange701.Checked;
            isEnabled |= checkBox_KPunkter_Indgange702.Checked;
            comboBox_KPunkter_Indgange701.Enabled = isEnabled;

            isEnabled = checkBox_KPunkter_Indgange801.Checked;
            isEnabled |= checkBox_KPunkter_Indgange802.Checked;
            // Input 8 is the last of the eight inputs that CollectIndgangeOpsaetning writes.
            comboBox_KPunkter_Indgange801.Enabled = isEnabled;
        }

        #endregion
		
        #endregion
    }
}
