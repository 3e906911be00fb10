/*
 * Fills the control-point editor's controls from loaded settings: twelve event-logging flags with
 * their log schedules, eight inputs, eleven outputs and six screen alarms. Whenever it has data,
 * each method writes the loaded value into both the editable property (Text or Checked) and the
 * control's Tag, so the Tag holds the loaded value next to what the user later edits. Data comes
 * from the fields m_LogOpsaetning, m_LogOpsaetningTidstabeller and m_EditKPunkt and from the
 * lookups LookupInputOpsaetning and LookupOutputOpsaetning. Combo box values are only passed on to
 * SetFocusInUlComboBox. Each method traces any exception and returns false instead of rethrowing.
 * None of them reads state another one writes.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;
using Syvoto.UniLock.Common.Types;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.UnilockControls;


namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// En klasse der indeholder alle properties/metoder/indstillinger for en kontrolpunkt
    /// </summary>
    public partial class ObjectControlpoints : ObjectBase
    {
        /// <summary>
        /// Fills the twelve event-logging checkboxes and their twelve time-schedule combo boxes
        /// from m_LogOpsaetning and m_LogOpsaetningTidstabeller. Returns false only if an exception
        /// was thrown and traced. Controls set before the exception keep their new values, and the
        /// rest keep their old ones.
        /// </summary>
        private bool PopulateLogOpsaetning ( )
        {

            // Only the catch clears this flag. A LogHaendelser of 0 or an empty schedule
            // dictionary therefore still returns true, with every box unchecked and every schedule
            // passed as 0.
            bool success = true;

            // All twenty-four control writes share this single try. A failure in any one of them
            // jumps straight to the catch and skips all the writes after it, so the checkboxes can
            // be refreshed while the combo boxes are not.
            try
            {
                


                // Each checkbox reads one bit of LogHaendelser, bits 0 to 11 in the order listed.
                // For example, a value of 5 (binary 101) checks only this box and
                // cbLogDoorChanged00_12. Bits above 11 are not shown. The chained assignment
                // stores the same loaded value in both Tag and Checked, so each control carries
                // the value it was filled with next to the editable one.
                cbLogDoorOpenRegress.Tag = cbLogDoorOpenRegress.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 0 );
                // Bit 1 has the value 2. A LogHaendelser of 3 (binary 11) checks this box and
                // cbLogDoorOpenRegress and leaves the other ten unchecked.
                cbLogSecLevelChanged.Tag = cbLogSecLevelChanged.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 1 );
                cbLogDoorChanged00_12.Tag = cbLogDoorChanged00_12.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 2 );
                cbLogDoorChanged20_22.Tag = cbLogDoorChanged20_22.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 3 );
                cbLogDoorChanged30_41.Tag = cbLogDoorChanged30_41.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 4 );
                // Bit 5 has the value 32, so a LogHaendelser of 32 checks only cbLogDas. A value
                // of 33 also checks cbLogDoorOpenRegress through bit 0.
                cbLogDas.Tag = cbLogDas.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 5 );
                cbLogWrongPin.Tag = cbLogWrongPin.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 6 );
                cbLogWrongPinMultiple.Tag = cbLogWrongPinMultiple.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 7 );
                cbLogKeyRejected.Tag = cbLogKeyRejected.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 8 );
                cbLogDoorNotClosed.Tag = cbLogDoorNotClosed.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 9 );
                cbLogDoorForcedOpen.Tag = cbLogDoorForcedOpen.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 10 );
                // Bit 11 has the value 2048, so 2048 checks only this box. 4096 is bit 12, which
                // no control reads, so that value leaves all twelve boxes unchecked.
                cbLogChangeAcDc.Tag = cbLogChangeAcDc.Checked = BitMask.IsBitSet ( m_LogOpsaetning.LogHaendelser, 11 );

                // Keys 0 to 11 of the schedule dictionary pair with the event bits above and with
                // combo boxes 021 to 032 in the same order. A missing key selects 0 rather than
                // throwing KeyNotFoundException. Keys outside 0 to 11 are ignored.
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 0 ) ? m_LogOpsaetningTidstabeller[0] : 0 , comboBox_KPunkter_Logopsaetning021 );
                // The combo box number is always the key plus 21: key 1 goes to 022 and key 11 to
                // 032. ContainsKey followed by the indexer looks the key up twice. The conditional
                // expression makes a missing key and a key stored with 0 look the same to
                // SetFocusInUlComboBox.
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 1 ) ? m_LogOpsaetningTidstabeller[1] : 0 , comboBox_KPunkter_Logopsaetning022 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 2 ) ? m_LogOpsaetningTidstabeller[2] : 0 , comboBox_KPunkter_Logopsaetning023 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 3 ) ? m_LogOpsaetningTidstabeller[3] : 0 , comboBox_KPunkter_Logopsaetning024 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 4 ) ? m_LogOpsaetningTidstabeller[4] : 0 , comboBox_KPunkter_Logopsaetning025 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 5 ) ? m_LogOpsaetningTidstabeller[5] : 0 , comboBox_KPunkter_Logopsaetning026 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 6 ) ? m_LogOpsaetningTidstabeller[6] : 0 , comboBox_KPunkter_Logopsaetning027 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 7 ) ? m_LogOpsaetningTidstabeller[7] : 0 , comboBox_KPunkter_Logopsaetning028 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 8 ) ? m_LogOpsaetningTidstabeller[8] : 0 , comboBox_KPunkter_Logopsaetning029 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 9 ) ? m_LogOpsaetningTidstabeller[9] : 0 , comboBox_KPunkter_Logopsaetning030 );
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 10 ) ? m_LogOpsaetningTidstabeller[10] : 0 , comboBox_KPunkter_Logopsaetning031 );
                // This is the last schedule key read. A schedule stored under key 12 or above
                // never reaches any combo box from this method.
                SetFocusInUlComboBox ( m_LogOpsaetningTidstabeller.ContainsKey ( 11 ) ? m_LogOpsaetningTidstabeller[11] : 0 , comboBox_KPunkter_Logopsaetning032 );

                
            }
            catch ( System.Exception ex )
            {

                // The type name comes from GetType, so it is the runtime class name.
                // GetCurrentMethod supplies the method name, producing text such as
                // "ObjectControlpoints::PopulateLogOpsaetning  Exception  " followed by the full
                // exception text, including its stack trace.
                SyvotoTrace.Tracer.TraceError ( "{0}::{1}  Exception  {2}" , this.GetType ().Name , System.Reflection.MethodBase.GetCurrentMethod ().Name , ex.ToString () );
                success = false;
            }

            // False here means only that the catch ran. A caller cannot tell from it how many
            // controls were already updated before the failure.
            return success;

        }

        /// <summary>
        /// Fills description texts, high/low logging flags and a log schedule for inputs 1 to 8
        /// (1-based) from LookupInputOpsaetning. Returns false if any input has no settings or an
        /// exception was thrown. A missing input does not stop the remaining inputs from being
        /// filled.
        /// </summary>
        private bool PopulateIndgangeOpsaetning ( )
        {

            // Unlike PopulateLogOpsaetning, this flag can also turn false without an exception,
            // when any of the eight lookups returns null.
            bool success = true;

            try
            {
                
                // A single variable serves all eight inputs. Each lookup overwrites it, including
                // with null, so a missing input can never be filled from the settings of the input
                // before it.
                dbInputOpsaetning opsaetning = null;


                // The &= keeps success false once any lookup returns null, but the code still goes
                // on to the next input. Assigning inside the condition lets the same variable
                // serve the branch below.
                success &= ( opsaetning = LookupInputOpsaetning ( 1 ) ) != null;

                // The null test uses the value just assigned in the line above. The branch
                // therefore always matches the lookup for this input number and never an earlier
                // one.
                if ( opsaetning != null )
                {

                    // The 01 controls carry the high-going side and the 02 controls the low-going
                    // side. The checkboxes below follow the same split.
                    textBox_KPunkter_Indgange101.Tag = textBox_KPunkter_Indgange101.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange102.Tag = textBox_KPunkter_Indgange102.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange101.Tag = checkBox_KPunkter_Indgange101.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange102.Tag = checkBox_KPunkter_Indgange102.Checked = opsaetning.LoggesNaarGaarLav;
                    // Each input has a single schedule combo box. The stored schedule OID is
                    // passed unchanged, without the ContainsKey fallback that the log schedules
                    // use.
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange101 );
                }
                else
                {

                    // Without stored settings only the Tags are reset to empty, false and 0. The
                    // visible Text and Checked values are left as they were before this call.
                    textBox_KPunkter_Indgange101.Tag = string.Empty;
                    textBox_KPunkter_Indgange102.Tag = string.Empty;
                    checkBox_KPunkter_Indgange101.Tag = false;
                    checkBox_KPunkter_Indgange102.Tag = false;
                    // The combo box Tag becomes a boxed int 0. The text box Tags become empty
                    // strings and the checkbox Tags become boxed false, matching the types the
                    // filled branch stores.
                    comboBox_KPunkter_Indgange101.Tag = 0;

                }


                // Same pattern as input 1. Each input number maps to the controls whose names
                // start with that digit, for example input 2 to the 201 and 202 controls.
                success &= ( opsaetning = LookupInputOpsaetning ( 2 ) ) != null;

                // If input 1 was missing, success is already false, and &= keeps it false even
                // when this lookup finds input 2.
                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange201.Tag = textBox_KPunkter_Indgange201.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange202.Tag = textBox_KPunkter_Indgange202.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange201.Tag = checkBox_KPunkter_Indgange201.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange202.Tag = checkBox_KPunkter_Indgange202.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange201 );
                }
                else
                {

                    textBox_KPunkter_Indgange201.Tag = string.Empty;
                    textBox_KPunkter_Indgange202.Tag = string.Empty;
                    checkBox_KPunkter_Indgange201.Tag = false;
                    checkBox_KPunkter_Indgange202.Tag = false;
                    comboBox_KPunkter_Indgange201.Tag = 0;

                }

                // Input 3 fills the 301 and 302 controls. A null here still leaves inputs 4 to 8
                // to be filled normally.
                success &= ( opsaetning = LookupInputOpsaetning ( 3 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange301.Tag = textBox_KPunkter_Indgange301.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange302.Tag = textBox_KPunkter_Indgange302.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange301.Tag = checkBox_KPunkter_Indgange301.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange302.Tag = checkBox_KPunkter_Indgange302.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange301 );
                }
                else
                {

                    textBox_KPunkter_Indgange301.Tag = string.Empty;
                    textBox_KPunkter_Indgange302.Tag = string.Empty;
                    checkBox_KPunkter_Indgange301.Tag = false;
                    checkBox_KPunkter_Indgange302.Tag = false;
                    comboBox_KPunkter_Indgange301.Tag = 0;

                }

                // Input 4 goes to the 401 and 402 controls and schedule combo box 401.
                success &= ( opsaetning = LookupInputOpsaetning ( 4 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange401.Tag = textBox_KPunkter_Indgange401.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange402.Tag = textBox_KPunkter_Indgange402.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange401.Tag = checkBox_KPunkter_Indgange401.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange402.Tag = checkBox_KPunkter_Indgange402.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange401 );
                }
                else
                {

                    textBox_KPunkter_Indgange401.Tag = string.Empty;
                    textBox_KPunkter_Indgange402.Tag = string.Empty;
                    checkBox_KPunkter_Indgange401.Tag = false;
                    checkBox_KPunkter_Indgange402.Tag = false;
                    comboBox_KPunkter_Indgange401.Tag = 0;

                }

                // Input 5 goes to the 501 and 502 controls. Example trace: lookups 1 to 4 succeed,
                // this one returns null, and 6 to 8 succeed. Seven inputs are then filled, only
                // input 5 has its Tags reset, and the method returns false.
                success &= ( opsaetning = LookupInputOpsaetning ( 5 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange501.Tag = textBox_KPunkter_Indgange501.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange502.Tag = textBox_KPunkter_Indgange502.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange501.Tag = checkBox_KPunkter_Indgange501.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange502.Tag = checkBox_KPunkter_Indgange502.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange501 );
                }
                else
                {

                    textBox_KPunkter_Indgange501.Tag = string.Empty;
                    textBox_KPunkter_Indgange502.Tag = string.Empty;
                    checkBox_KPunkter_Indgange501.Tag = false;
                    checkBox_KPunkter_Indgange502.Tag = false;
                    comboBox_KPunkter_Indgange501.Tag = 0;

                }

                // Input 6 goes to the 601 and 602 controls and schedule combo box 601.
                success &= ( opsaetning = LookupInputOpsaetning ( 6 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange601.Tag = textBox_KPunkter_Indgange601.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange602.Tag = textBox_KPunkter_Indgange602.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange601.Tag = checkBox_KPunkter_Indgange601.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange602.Tag = checkBox_KPunkter_Indgange602.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange601 );
                }
                else
                {

                    textBox_KPunkter_Indgange601.Tag = string.Empty;
                    textBox_KPunkter_Indgange602.Tag = string.Empty;
                    checkBox_KPunkter_Indgange601.Tag = false;
                    checkBox_KPunkter_Indgange602.Tag = false;
                    comboBox_KPunkter_Indgange601.Tag = 0;

                }

                // Input 7 goes to the 701 and 702 controls.
                success &= ( opsaetning = LookupInputOpsaetning ( 7 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange701.Tag = textBox_KPunkter_Indgange701.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange702.Tag = textBox_KPunkter_Indgange702.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange701.Tag = checkBox_KPunkter_Indgange701.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange702.Tag = checkBox_KPunkter_Indgange702.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange701 );
                }
                else
                {

                    textBox_KPunkter_Indgange701.Tag = string.Empty;
                    textBox_KPunkter_Indgange702.Tag = string.Empty;
                    checkBox_KPunkter_Indgange701.Tag = false;
                    checkBox_KPunkter_Indgange702.Tag = false;
                    comboBox_KPunkter_Indgange701.Tag = 0;

                }

                // Input 8 is the last input handled. The method reads no input number above 8.
                success &= ( opsaetning = LookupInputOpsaetning ( 8 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Indgange801.Tag = textBox_KPunkter_Indgange801.Text = opsaetning.GaarHoejBeskrivelse;
                    textBox_KPunkter_Indgange802.Tag = textBox_KPunkter_Indgange802.Text = opsaetning.GaarLavBeskrivelse;
                    checkBox_KPunkter_Indgange801.Tag = checkBox_KPunkter_Indgange801.Checked = opsaetning.LoggesNaarGaarHoej;
                    checkBox_KPunkter_Indgange802.Tag = checkBox_KPunkter_Indgange802.Checked = opsaetning.LoggesNaarGaarLav;
                    SetFocusInUlComboBox ( opsaetning.LogTidstabel_OID, comboBox_KPunkter_Indgange801 );
                }
                else
                {

                    textBox_KPunkter_Indgange801.Tag = string.Empty;
                    textBox_KPunkter_Indgange802.Tag = string.Empty;
                    checkBox_KPunkter_Indgange801.Tag = false;
                    checkBox_KPunkter_Indgange802.Tag = false;
                    comboBox_KPunkter_Indgange801.Tag = 0;

                }

            }
            catch ( System.Exception ex )
            {

                // A thrown exception differs from a null lookup: it leaves the remaining inputs
                // untouched, and their controls keep their previous Text, Checked and Tag values.
                SyvotoTrace.Tracer.TraceError ( "{0}::{1}  Exception  {2}" , this.GetType ().Name , System.Reflection.MethodBase.GetCurrentMethod ().Name , ex.ToString () );
                success = false;
            }

            // True only when all eight lookups returned settings and nothing threw.
            return success;

        }

        /// <summary>
        /// Fills the descriptions, control mode and time-control schedule for outputs 1 to 11 from
        /// LookupOutputOpsaetning. Returns false if any output has no settings or an exception was
        /// thrown. Outputs 1 to 8 have both a high and a low description; outputs 9 to 11 show only
        /// BeskrivelseHoej.
        /// </summary>
        private bool PopulateUdgangeOpsaetning ( )
        {

            // The flag turns false if any of the eleven lookups returns null or an exception is
            // thrown.
            bool success = true;

            try
            {

                // As with the inputs, one variable is reused and overwritten by each lookup, so a
                // null never reuses the previous output's settings.
                dbOutputOpsaetning opsaetning = null;


                // As with the inputs, a null lookup clears success but the later outputs are still
                // filled.
                success &= ( opsaetning = LookupOutputOpsaetning ( 1 ) ) != null;

                // Output n uses mode combo box 010+n and schedule combo box 110+n. For example,
                // output 1 goes to 011 and 111, and output 10 to 020 and 120.
                if ( opsaetning != null )
                {

                    TextBox_Udgange01_High.Tag = TextBox_Udgange01_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange01_Low.Tag = TextBox_Udgange01_Low.Text = opsaetning.BeskrivelseLav;
                    // UdgangsStyring is cast through uint before widening to long. Its bits are
                    // therefore read as unsigned, so the result lies in 0 to 4294967295 and is
                    // never negative. For example, an underlying int of -1 arrives as 4294967295,
                    // not -1.
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange011 );
                    // The time-control schedule OID is passed without a cast, unlike
                    // UdgangsStyring on the line above.
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange111 );
                }
                else
                {

                    // Only the Tags are reset here. Text and the combo box selections keep
                    // whatever they showed before.
                    TextBox_Udgange01_High.Tag = string.Empty;
                    TextBox_Udgange01_Low.Tag = string.Empty;
                    // Both combo box Tags become a boxed int 0. The text box Tags become empty
                    // strings.
                    comboBox_KPunkter_Udgange011.Tag = 0;
                    comboBox_KPunkter_Udgange111.Tag = 0;

                }


                // Output 2 goes to the TextBox_Udgange02 pair and combo boxes 012 and 112.
                success &= ( opsaetning = LookupOutputOpsaetning ( 2 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange02_High.Tag = TextBox_Udgange02_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange02_Low.Tag = TextBox_Udgange02_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange012 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange112 );
                }
                else
                {

                    TextBox_Udgange02_High.Tag = string.Empty;
                    TextBox_Udgange02_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange012.Tag = 0;
                    comboBox_KPunkter_Udgange112.Tag = 0;

                }


                // Output 3 goes to the TextBox_Udgange03 pair and combo boxes 013 and 113.
                success &= ( opsaetning = LookupOutputOpsaetning ( 3 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange03_High.Tag = TextBox_Udgange03_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange03_Low.Tag = TextBox_Udgange03_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange013 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange113 );
                }
                else
                {

                    TextBox_Udgange03_High.Tag = string.Empty;
                    TextBox_Udgange03_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange013.Tag = 0;
                    comboBox_KPunkter_Udgange113.Tag = 0;

                }


                // Output 4 goes to the TextBox_Udgange04 pair and combo boxes 014 and 114.
                success &= ( opsaetning = LookupOutputOpsaetning ( 4 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange04_High.Tag = TextBox_Udgange04_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange04_Low.Tag = TextBox_Udgange04_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange014 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange114 );
                }
                else
                {

                    TextBox_Udgange04_High.Tag = string.Empty;
                    TextBox_Udgange04_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange014.Tag = 0;
                    comboBox_KPunkter_Udgange114.Tag = 0;

                }


                // Output 5 goes to the TextBox_Udgange05 pair and combo boxes 015 and 115. A null
                // here clears success but still lets outputs 6 to 11 fill.
                success &= ( opsaetning = LookupOutputOpsaetning ( 5 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange05_High.Tag = TextBox_Udgange05_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange05_Low.Tag = TextBox_Udgange05_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange015 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange115 );
                }
                else
                {

                    TextBox_Udgange05_High.Tag = string.Empty;
                    TextBox_Udgange05_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange015.Tag = 0;
                    comboBox_KPunkter_Udgange115.Tag = 0;

                }


                // Output 6 goes to the TextBox_Udgange06 pair and combo boxes 016 and 116.
                success &= ( opsaetning = LookupOutputOpsaetning ( 6 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange06_High.Tag = TextBox_Udgange06_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange06_Low.Tag = TextBox_Udgange06_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange016 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange116 );
                }
                else
                {

                    TextBox_Udgange06_High.Tag = string.Empty;
                    TextBox_Udgange06_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange016.Tag = 0;
                    comboBox_KPunkter_Udgange116.Tag = 0;

                }


                // Output 7 goes to the TextBox_Udgange07 pair and combo boxes 017 and 117.
                success &= ( opsaetning = LookupOutputOpsaetning ( 7 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange07_High.Tag = TextBox_Udgange07_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange07_Low.Tag = TextBox_Udgange07_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange017 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange117 );
                }
                else
                {

                    TextBox_Udgange07_High.Tag = string.Empty;
                    TextBox_Udgange07_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange017.Tag = 0;
                    comboBox_KPunkter_Udgange117.Tag = 0;

                }


                // Output 8 is the last output with a high and low text box pair. From output 9 on,
                // the text box names switch to the textBox_KPunkter_Udgange pattern.
                success &= ( opsaetning = LookupOutputOpsaetning ( 8 ) ) != null;

                if ( opsaetning != null )
                {
                    TextBox_Udgange08_High.Tag = TextBox_Udgange08_High.Text = opsaetning.BeskrivelseHoej;
                    TextBox_Udgange08_Low.Tag = TextBox_Udgange08_Low.Text = opsaetning.BeskrivelseLav;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange018 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange118 );
                }
                else
                {

                    TextBox_Udgange08_High.Tag = string.Empty;
                    TextBox_Udgange08_Low.Tag = string.Empty;
                    comboBox_KPunkter_Udgange018.Tag = 0;
                    comboBox_KPunkter_Udgange118.Tag = 0;

                }


                // Output 9 goes to text box 019 and combo boxes 019 and 119. The 010+n and 110+n
                // numbering of the combo boxes carries on from outputs 1 to 8.
                success &= ( opsaetning = LookupOutputOpsaetning ( 9 ) ) != null;

                if ( opsaetning != null )
                {
                    // Outputs 9 to 11 have a single text box, which takes the high description.
                    // BeskrivelseLav is not read for these outputs.
                    textBox_KPunkter_Udgange019.Tag = textBox_KPunkter_Udgange019.Text = opsaetning.BeskrivelseHoej;
                    // This takes the same uint cast as outputs 1 to 8, so UdgangsStyring reaches
                    // SetFocusInUlComboBox the same way for all eleven outputs.
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange019 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange119 );
                }
                else
                {

                    // The reset covers the single text box and both combo box Tags, mirroring the
                    // filled branch above.
                    textBox_KPunkter_Udgange019.Tag = string.Empty;
                    comboBox_KPunkter_Udgange019.Tag = 0;
                    comboBox_KPunkter_Udgange119.Tag = 0;

                }


                // Output 10 goes to text box 020 and combo boxes 020 and 120.
                success &= ( opsaetning = LookupOutputOpsaetning ( 10 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Udgange020.Tag = textBox_KPunkter_Udgange020.Text = opsaetning.BeskrivelseHoej;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange020 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange120 );
                }
                else
                {

                    textBox_KPunkter_Udgange020.Tag = string.Empty;
                    comboBox_KPunkter_Udgange020.Tag = 0;
                    comboBox_KPunkter_Udgange120.Tag = 0;

                }


                // Output 11 is the last output read. It goes to text box 021 and combo boxes 021
                // and 121. The method reads no output number above 11.
                success &= ( opsaetning = LookupOutputOpsaetning ( 11 ) ) != null;

                if ( opsaetning != null )
                {
                    textBox_KPunkter_Udgange021.Tag = textBox_KPunkter_Udgange021.Text = opsaetning.BeskrivelseHoej;
                    SetFocusInUlComboBox ((uint)opsaetning.UdgangsStyring, comboBox_KPunkter_Udgange021 );
                    SetFocusInUlComboBox ( opsaetning.TidsstyringsTidstabel_OID, comboBox_KPunkter_Udgange121 );
                }
                else
                {

                    textBox_KPunkter_Udgange021.Tag = string.Empty;
                    comboBox_KPunkter_Udgange021.Tag = 0;
                    comboBox_KPunkter_Udgange121.Tag = 0;

                }



            }
            catch ( System.Exception ex )
            {

                // The trace text has the same form as in the other methods, with this method's
                // name in the second field.
                SyvotoTrace.Tracer.TraceError ( "{0}::{1}  Exception  {2}" , this.GetType ().Name , System.Reflection.MethodBase.GetCurrentMethod ().Name , ex.ToString () );
                success = false;
            }

            // True only when all eleven outputs were found and nothing threw. As with the inputs,
            // the return value does not say which output was missing.
            return success;
        }

        /// <summary>
        /// Checks the six screen-alarm boxes whose triggers appear in the control point's
        /// ScreenAlarms list. Returns false only when an exception was thrown and traced.
        /// </summary>
        private bool PopulateScreenAlarms ( )
        {

            // Only the catch clears this flag. A null or empty alarm list is a normal case and
            // still returns true.
            bool success = true;

            // The try also covers reading m_EditKPunkt. If that reference is null, the exception
            // is raised only after the six boxes below are already cleared, so the method returns
            // false with every alarm box unchecked.
            try
            {


                // All boxes are cleared first, so a trigger absent from the list ends up unchecked
                // instead of keeping the state of a previously shown control point. This also
                // defines the result when the list is null or empty: all six stay false.
                cbAlarmWrongPin.Tag = cbAlarmWrongPin.Checked = false;
                // Tag receives the boxed false as well. A later true from the loop overwrites both
                // Tag and Checked together, so the two stay equal.
                cbAlarmWrongPinMultiple.Tag = cbAlarmWrongPinMultiple.Checked = false;
                cbAlarmKeyRejected.Tag = cbAlarmKeyRejected.Checked = false;
                cbAlarmDoorNotClosed.Tag = cbAlarmDoorNotClosed.Checked = false;
                cbAlarmDoorForcedOpen.Tag = cbAlarmDoorForcedOpen.Checked = false;
                cbAlarmChangeAcDc.Tag = cbAlarmChangeAcDc.Checked = false;


                // Both the container and its inner list may be null. Either case leaves every box
                // unchecked without throwing.
                if ( m_EditKPunkt.ScreenAlarms != null && m_EditKPunkt.ScreenAlarms.ScreenAlarms != null )
                {

                    // Each entry is tested against every trigger with separate ifs, so the order
                    // of entries does not matter. A duplicate trigger just sets the same box to
                    // true again, and a trigger with no matching box is ignored.
                    foreach ( dbControlPointScreenAlarm sa in m_EditKPunkt.ScreenAlarms.ScreenAlarms )
                    {

                        // TriggerNumber is compared with the enum values directly. A trigger value
                        // that matches none of the six leaves every box as the loop found it.
                        if ( sa.TriggerNumber == ScreenAlarmTrigger.WrongPin )
                        {
                            cbAlarmWrongPin.Tag = cbAlarmWrongPin.Checked = true;
                        }

                        if ( sa.TriggerNumber == ScreenAlarmTrigger.WrongPinMultiple )
                        {
                            cbAlarmWrongPinMultiple.Tag = cbAlarmWrongPinMultiple.Checked = true;
                        }

                        if ( sa.TriggerNumber == ScreenAlarmTrigger.KeyRejected )
                        {
                            cbAlarmKeyRejected.Tag = cbAlarmKeyRejected.Checked = true;
                        }

                        if ( sa.TriggerNumber == ScreenAlarmTrigger.DoorNotClosed )
                        {
                            cbAlarmDoorNotClosed.Tag = cbAlarmDoorNotClosed.Checked = true;
                        }

                        if ( sa.TriggerNumber == ScreenAlarmTrigger.DoorForcedOpen )
                        {
                            cbAlarmDoorForcedOpen.Tag = cbAlarmDoorForcedOpen.Checked = true;
                        }

                        // The AcDcChangeAlarmShunt trigger drives cbAlarmChangeAcDc. The names
                        // differ, so match on the trigger value when adding or renaming boxes.
                        if ( sa.TriggerNumber == ScreenAlarmTrigger.AcDcChangeAlarmShunt )
                        {
                            cbAlarmChangeAcDc.Tag = cbAlarmChangeAcDc.Checked = true;
                        }

                    }

                }

            }
            catch ( System.Exception ex )
            {

                // Boxes the loop has already set to true stay checked when an exception stops it
                // partway, while the boxes for later entries stay false.
                SyvotoTrace.Tracer.TraceError ( "{0}::{1}  Exception  {2}" , this.GetType ().Name , System.Reflection.MethodBase.GetCurrentMethod ().Name , ex.ToString () );
                success = false;
            }

            // False here means only that the catch ran. It never reflects how many alarms were
            // found.
            return success;

        }

    }
}
