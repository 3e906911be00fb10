/*
 * Copies the values entered on the control point form into the objects that will be saved. The
 * targets are the edited control point m_EditKPunkt, the DAS alarm setup m_AlarmSetupDAS (plus
 * m_GruppeDAS when the DAS type is Group), the log event bitmask in m_LogOpsaetning and the
 * m_LogOpsaetningTidstabeller array. Each Collect method returns CollectValue.CollectResult.Ok or
 * a code for its own section. When a method catches an exception, it traces it and returns that
 * code, so the caller can tell which section failed. A validation failure or an exception can stop
 * a method partway, so fields written before that point keep their new values while later ones
 * keep their old values. The LookupOrInitialize helpers return an existing input or output setup
 * record or create a default one and add it to the shared list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EditControl;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.AdgangsEditor.Properties;

using ULCC = Syvoto.UniLock.Common.CommonClassLib;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectControlpoints : ObjectBase
    {
        /// <summary>
        /// Shows the control point's note in the text box, and returns false only if an exception
        /// was traced.
        /// </summary>
        private bool PopulateNote()
        {
            bool populated = true;
            try
            {
                // The chained assignment gives Tag the value that was assigned
                // (m_EditKPunkt.Note), not Text read back from the control, so Tag holds the
                // loaded note next to the editable text.
                textBox_KPunkter_Notat1.Tag =
                    textBox_KPunkter_Notat1.Text =
                        m_EditKPunkt.Note;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                populated = false;
            }
            return populated;
        }

        /// <summary>
        /// Hands the base class the control point currently being edited.
        /// </summary>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditKPunkt;
        }

        /// <summary>
        /// Only the object name is copied here, and there is no try block, so this method always
        /// reports Ok.
        /// </summary>
        private CollectValue.CollectResult CollectKPunkt()
        {
            var cr = CollectValue.CollectResult.Ok;

            m_EditKPunkt.ObjectName = tbObjectName.Text;

            return cr;
        }

        private CollectValue.CollectResult CollectIdentifikation()
        {
            var cr = CollectValue.CollectResult.Ok;
            try
            {
                // If nothing is selected, the first list entry's OID is used, and 0 is used if the
                // list is empty, so an unselected combo box does not throw here.
                m_EditKPunkt.LocalityOID = cbLocation.SelectedItem != null
                    ? ((ComboBoxItemOid)cbLocation.SelectedItem).Data
                    : cbLocation.Items.Count > 0 ? ((ComboBoxItemOid)cbLocation.Items[0]).Data : 0;

                m_EditKPunkt.PollingAktiv = cbPolles.Checked;
                // Pads the ID on the left with zeros to at least four characters, for example "1A"
                // becomes "001A". Input longer than four characters is left as it is.
                string kpunktId = tbIDNummer.Text;
                while (kpunktId.Length < 4) kpunktId = kpunktId.Insert(0, "0");
                // After padding, an ID of one or two characters always starts with "00" and is
                // rejected, and so is, for example, "1A00". The early return leaves LocalityOID
                // and PollingAktiv already written but IDNummer unchanged.
                if (kpunktId.StartsWith("00") || kpunktId.EndsWith("00"))
                {
                    return CollectValue.CollectResult.KPunktId;
                }
                // The padded string goes through ConvertUtil.HexStrToDec and the result is
                // narrowed to int. A conversion failure is caught below and reported as Error.
                m_EditKPunkt.IDNummer = (int)ConvertUtil.HexStrToDec(kpunktId);
                m_EditKPunkt.PINUnderstoettet = cbPinCodeInUse.Checked;
                // With a RAM module, the reserved key count is fixed at
                // dbKPunkt.MaxNumberOfKeysWithRamModule and the text box is ignored. Otherwise an
                // empty or non-numeric text makes int.Parse throw, which ends as Error.
                m_EditKPunkt.AntalNoeglerReserveret = cbRamModuleInstalled.Checked ? dbKPunkt.MaxNumberOfKeysWithRamModule : int.Parse(tbMaxNumberOfKeys.Text);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                cr = CollectValue.CollectResult.Error;
            }
            return cr;
        }

        private CollectValue.CollectResult CollectOvervaagning()
        {
            var cr = CollectValue.CollectResult.Ok;
            try
            {
                m_EditKPunkt.OvervaagningAktiv = checkBox_KPunkter_Overvaagning11.Checked;
                // A null SelectedItem makes the .Data access throw, which turns the whole section
                // into KPunktSupervision, and the fields below are then not written.
                m_EditKPunkt.OvervaagningsTidstabel_OID = ((ComboBoxItemOid)cbOvervaagningTidstabel.SelectedItem).Data;
                // The explicit conversion from decimal to int drops any fractional part of the
                // up-down value.
                m_EditKPunkt.OvervaagningsOpmaerksomhedssignalForsinkelse = (int)udTimeBeforeAlert.Value;
                m_EditKPunkt.OvervaagningsAlarmsignalForsinkelse = (int)udTimeBeforeAlarm.Value;
                m_EditKPunkt.OverfaldskodeAktiv = cbAssaultCodeActive.Checked;
                m_EditKPunkt.OverfaldsUdgangAktiv = cbAssaultOutputActive.Checked;
                // An explicit conversion from decimal to byte throws OverflowException for values
                // outside 0–255, whatever the checked context.
                m_EditKPunkt.OverfaldsUdgang = (byte)udAssaultOutput.Value;
                // Together with the next line this clamps the output number to 2..8, for example 1
                // becomes 2, 9 becomes 8 and 5 stays 5.
                m_EditKPunkt.OverfaldsUdgang = Math.Max(m_EditKPunkt.OverfaldsUdgang, (byte)2); // min exclusive 1
                m_EditKPunkt.OverfaldsUdgang = Math.Min(m_EditKPunkt.OverfaldsUdgang, (byte)8); // max inclusive
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                cr = CollectValue.CollectResult.KPunktSupervision;
            }
            return cr;
        }

        private CollectValue.CollectResult CollectSikkerhedsNiveau()
        {
            var cr = CollectValue.CollectResult.Ok;
            try
            {
                m_EditKPunkt.DoerOplaasningsTid = (int)numericUpDown_KPunkter_Sikkerhedsniveau11.Value;
                m_EditKPunkt.FaellesPINAktiv = checkBox_KPunkter_Sikkerhedsniveau21.Checked;
                // The selected item's Data is narrowed to int to give the default security level.
                m_EditKPunkt.DefaultSikkerhedsNiveau = (int)((ComboBoxItemOid)comboBox_KPunkter_Sikkerhedsniveau31.SelectedItem).Data;
                m_EditKPunkt.TidsstyretSikkerhedsNiveauAktiv = checkBox_KPunkter_Sikkerhedsniveau41.Checked;
                var cbSecurityLevelTimeTableItemOid = (ComboBoxItemOid)cbSecurityLevelTimeTable.SelectedItem;
                // A timetable entry with OID 0 is stored as null, so "no timetable" is kept apart
                // from a real OID.
                m_EditKPunkt.SikkerhedsNiveauTidstabel_OID = cbSecurityLevelTimeTableItemOid.Data == 0 ?
                    null : cbSecurityLevelTimeTableItemOid.Data;

                // Passes the settings object from GetForcedSecurityLevelSettings to the
                // ul_ForcedSecurityLevel control's Collect. An exception from it is reported as
                // KPunktSecurity.
                ul_ForcedSecurityLevel.Collect(GetForcedSecurityLevelSettings());
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                cr = CollectValue.CollectResult.KPunktSecurity;
            }
            return cr;
        }

        private CollectValue.CollectResult CollectDAS()
        {
            var cr = CollectValue.CollectResult.Ok;
            try
            {
                // If none of the three radio buttons is checked, DASType keeps its previous value.
                // The same applies to UdlaeserFunktion below.
                if (rbDASTypeNone.Checked)
                {
                    m_AlarmSetupDAS.DASType = DASType.None;
                }
                else if (rbDASTypeLocal.Checked)
                {
                    m_AlarmSetupDAS.DASType = DASType.Local;
                }
                else if (rbDASTypeGroup.Checked)
                {
                    m_AlarmSetupDAS.DASType = DASType.Group;
                }

                if (rbReadoutBuytimeAndUnlocking.Checked)
                {
                    m_AlarmSetupDAS.UdlaeserFunktion = 0;
                }
                else if (tbReadoutNoBuytime.Checked)
                {
                    m_AlarmSetupDAS.UdlaeserFunktion = 1;
                }
                else if (tbReadoutWillNotUnlock.Checked)
                {
                    m_AlarmSetupDAS.UdlaeserFunktion = 2;
                }

                // The yellow LED status is 1 only for "show always", and every other choice stores
                // 0.
                if (rbYellowShowAlways.Checked)
                {
                    m_AlarmSetupDAS.GulLysdiodeStatus = 1;
                }
                else
                {
                    m_AlarmSetupDAS.GulLysdiodeStatus = 0;
                }

                // 0 means no DAS group is selected. The Group branch below rejects that value.
                m_AlarmSetupDAS.DASGruppe_OID = cbxDasGroupList.SelectedItem != null ? ((ComboBoxItemOid)cbxDasGroupList.SelectedItem).Data : 0;

                m_AlarmSetupDAS.TilbagemeldingIndgang = (byte)upDownInputPort.Value;
                m_AlarmSetupDAS.AlarmUdgang = (byte)upDownOutputPort.Value;
                m_AlarmSetupDAS.PreAlarmUdgang = (byte)updownPrealarmOutputPort.Value;
                m_AlarmSetupDAS.StjernetalTotalTilkobling = (byte)updownDelayedCouplingNumber.Value;
                m_AlarmSetupDAS.TilbagemeldingAktiv = cbReplyFromAlarm.Checked;
                // When feedback from the alarm is active, the delayed unlock time is fixed at 15
                // and the up-down value is ignored.
                m_AlarmSetupDAS.ForsinketOplaasningstid = m_AlarmSetupDAS.TilbagemeldingAktiv ? (byte)15 : (byte)upDownDelayedUnlock.Value;
                m_AlarmSetupDAS.TilbagemeldingIndgangAktiv = cbAlarmInputPort.Checked;
                m_AlarmSetupDAS.AlarmUdgangAktiv = cbAlarmOutputPort.Checked;
                m_AlarmSetupDAS.ForsinketOplaasningAktiv = cbDelayedUnlock.Checked;
                m_AlarmSetupDAS.PreAlarmUdgangAktiv = cbPrealarmOutputPort.Checked;
                m_AlarmSetupDAS.StjernetalTotalTilkoblingAktiv = cbDelayedCouplingNumber.Checked;

                // The coupling and timing fields go to the control point's own setup for None or
                // Local. For Group they go to the separate m_GruppeDAS object instead, and
                // m_AlarmSetupDAS keeps its earlier values for those fields.
                if (m_AlarmSetupDAS.DASType == DASType.None || m_AlarmSetupDAS.DASType == DASType.Local)
                {
                    // The 'as Int64?' cast gives null when SelectedValue is not a long. The null
                    // then stays null, because 'null == 0L' is false, and a real 0 is also stored
                    // as null.
                    var areaOid = cbx_AutomaticCouplingArea.SelectedValue as Int64?;
                    m_AlarmSetupDAS.Area_OID = areaOid == 0L ? null : areaOid;
                    // Each timetable OID is overwritten only when an item is selected, and
                    // otherwise the previous value stays.
                    if (cbxWorktimetable.SelectedItem != null)
                    {
                        m_AlarmSetupDAS.ArbejdsTidstabel_OID = ((ComboBoxItemOid)cbxWorktimetable.SelectedItem).Data;
                    }
                    if (cbxStopperTimetable.SelectedItem != null)
                    {
                        m_AlarmSetupDAS.BagstopperTidstabel_OID = ((ComboBoxItemOid)cbxStopperTimetable.SelectedItem).Data;
                    }
                    // The buy time is multiplied by 60 before storing, for example 5 becomes 300.
                    // The conversion to ushort throws above 65535 (1093 × 60 = 65580), which is
                    // reported as KPunktDas.
                    m_AlarmSetupDAS.Koebetid = (ushort)(upDownBuytime.Value * 60);
                    m_AlarmSetupDAS.PreAlarmTid = (ushort)upDownPrealarmTime.Value;
                    m_AlarmSetupDAS.PrealarmOntid = (ushort)updownPrealarmSignalOn.Value;
                    m_AlarmSetupDAS.PrealarmOfftid = (ushort)updownPrealarmSignalOff.Value;
                    m_AlarmSetupDAS.StjernetalManuelTilkobling = (byte)updownDelayedManualCouplingNumber.Value;
                    m_AlarmSetupDAS.ForsinketTilkobling = (ushort)updownDelayedCouplingSeconds.Value;
                    m_AlarmSetupDAS.FrakobleVedArbejdstidStart = cbDecoupleAtWorktimeStart.Checked;
                    m_AlarmSetupDAS.PrealarmManuelTilkobling = cbPrealarmByManualCoupling.Checked;
                    m_AlarmSetupDAS.TidsforskudtTilkoblingTilladt = cbAllowDelayedCoupling.Checked;

                    // Hands the setup to the disarming control so it can write its own fields into
                    // the same object.
                    ul_DasDisarming.Collect(m_AlarmSetupDAS);
                }
                else if (m_AlarmSetupDAS.DASType == DASType.Group)
                {
                    // Group type needs a selected group. This return comes after the shared DAS
                    // fields above are written, but before m_GruppeDAS is touched.
                    if (m_AlarmSetupDAS.DASGruppe_OID == 0)
                    {
                        return CollectValue.CollectResult.KPunktDas;
                    }

                    // The group setup is created on first need and reused afterwards, so values
                    // from an earlier collect are overwritten field by field, not reset.
                    if (null == m_GruppeDAS)
                    {
                        m_GruppeDAS = new dbAlarmSetup();
                    }
                    // The area and timetable fields below follow the same rules as in the
                    // None/Local branch, but are written to the group setup.
                    var areaOid = cbx_AutomaticCouplingArea.SelectedValue as Int64?;
                    m_GruppeDAS.Area_OID = areaOid == 0L ? null : areaOid;
                    if (cbxWorktimetable.SelectedItem != null)
                    {
                        m_GruppeDAS.ArbejdsTidstabel_OID = ((ComboBoxItemOid)cbxWorktimetable.SelectedItem).Data;
                    }
                    if (cbxStopperTimetable.SelectedItem != null)
                    {
                        m_GruppeDAS.BagstopperTidstabel_OID = ((ComboBoxItemOid)cbxStopperTimetable.SelectedItem).Data;
                    }

                    m_GruppeDAS.Koebetid = (ushort)(upDownBuytime.Value * 60);
                    m_GruppeDAS.PreAlarmTid = (ushort)upDownPrealarmTime.Value;
                    m_GruppeDAS.PrealarmOntid = (ushort)updownPrealarmSignalOn.Value;
                    m_GruppeDAS.PrealarmOfftid = (ushort)updownPrealarmSignalOff.Value;
                    m_GruppeDAS.StjernetalManuelTilkobling = (byte)updownDelayedManualCouplingNumber.Value;
                    m_GruppeDAS.ForsinketTilkobling = (ushort)updownDelayedCouplingSeconds.Value;
                    m_GruppeDAS.FrakobleVedArbejdstidStart = cbDecoupleAtWorktimeStart.Checked;
                    m_GruppeDAS.PrealarmManuelTilkobling = cbPrealarmByManualCoupling.Checked;
                    m_GruppeDAS.TidsforskudtTilkoblingTilladt = cbAllowDelayedCoupling.Checked;


                    // The disarming control writes into the group setup here, not into
                    // m_AlarmSetupDAS.
                    ul_DasDisarming.Collect(m_GruppeDAS);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                cr = CollectValue.CollectResult.KPunktDas;
            }

            return cr;
        }

        /// <summary>
        /// Clears one bit of LogHaendelser: the value is copied to a local, changed by ref through
        /// BitMask and then written back, so the change reaches the setup only through the final
        /// assignment.
        /// </summary>
        private void ClearLogBit(byte bitNumber)
        {
            int tmpEvt = m_LogOpsaetning.LogHaendelser;
            BitMask.ClearBit(ref tmpEvt, bitNumber);
            m_LogOpsaetning.LogHaendelser = tmpEvt;
        }

        /// <summary>
        /// Sets one bit of LogHaendelser through the same copy, change and write-back as
        /// ClearLogBit.
        /// </summary>
        private void SetLogBit(byte bitNumber)
        {
            int tmpEvt = m_LogOpsaetning.LogHaendelser;
            BitMask.SetBit(ref tmpEvt, bitNumber);
            m_LogOpsaetning.LogHaendelser = tmpEvt;
        }

        /// <summary>
        /// Maps twelve checkboxes to bit numbers 0 through 11 of the log event mask. Each bit is
        /// explicitly set or cleared, so unchecking a box removes a bit that was stored earlier.
        /// </summary>
        private CollectValue.CollectResult CollectLogOpsaetning()
        {
            var cr = CollectValue.CollectResult.Ok;

            try
            {
                if (cbLogDoorOpenRegress.Checked)
                {
                    SetLogBit(0);
                }
                else
                {
                    ClearLogBit(0);
                }

                if (cbLogSecLevelChanged.Checked)
                {
                    SetLogBit(1);
                }
                else
                {
                    ClearLogBit(1);
                }

                if (cbLogDoorChanged00_12.Checked)
                {
                    SetLogBit(2);
                }
                else
                {
                    ClearLogBit(2);
                }

                if (cbLogDoorChanged20_22.Checked)
                {
                    SetLogBit(3);
                }
                else
                {
                    ClearLogBit(3);
                }

                if (cbLogDoorChanged30_41.Checked)
                {
                    SetLogBit(4);
                }
                else
                {
                    ClearLogBit(4);
                }

                if (cbLogDas.Checked)
                {
                    SetLogBit(5);
                }
                else
                {
                    ClearLogBit(5);
                }

                if (cbLogWrongPin.Checked)
                {
                    SetLogBit(6);
                }
                else
                {
                    ClearLogBit(6);
                }

                if (cbLogWrongPinMultiple.Checked)
                {
                    SetLogBit(7);
                }
                else
                {
                    ClearLogBit(7);
                }

                if (cbLogKeyRejected.Checked)
                {
                    SetLogBit(8);
                }
                else
                {
                    ClearLogBit(8);
                }

                if (cbLogDoorNotClosed.Checked)
                {
                    SetLogBit(9);
                }
                else
                {
                    ClearLogBit(9);
                }

                if (cbLogDoorForcedOpen.Checked)
                {
                    SetLogBit(10);
                }
                else
                {
                    ClearLogBit(10);
                }

                if (cbLogChangeAcDc.Checked)
                {
                    SetLogBit(11);
                }
                else
                {
                    ClearLogBit(11);
                }

                // Fills indexes 0–11, the same range as the bit numbers above, from twelve combo
                // boxes. A combo box with no selection throws here, which gives KPunktLog after
                // the bits are already written and with later entries unchanged.
                m_LogOpsaetningTidstabeller[0] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning021.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[1] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning022.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[2] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning023.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[3] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning024.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[4] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning025.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[5] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning026.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[6] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning027.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[7] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning028.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[8] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning029.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[9] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning030.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[10] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning031.SelectedItem).Data;
                m_LogOpsaetningTidstabeller[11] = ((ComboBoxItemOid)comboBox_KPunkter_Logopsaetning032.SelectedItem).Data;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                cr = CollectValue.CollectResult.KPunktLog;
            }
            return cr;
        }

        /// <summary>
        /// Always assigns the out parameter. It is either the existing input setup for that input
        /// number or a factory default tied to this control point's OID.
        /// </summary>
        private void LookupOrInitializeInputOpsaetning(byte indgang, out dbInputOpsaetning inputOpsaetning)
        {
            // The assignment inside the null test stores the lookup result in the out parameter
            // before it is checked.
            if (null == (inputOpsaetning = LookupInputOpsaetning(indgang)))
            {
                inputOpsaetning = m_DataContractsFactory.GetDefault<dbInputOpsaetning>(m_EditKPunkt.OID, indgang);
                // Adding the new default to the list means a later lookup for the same input finds
                // it and no duplicate is created.
                m_InputOpsaetninger.Add(inputOpsaetning);
            }
        }

        /// <summary>
        /// Works the same way as the input version, but for outputs and m_OutputOpsaetninger.
        /// </summary>
        private void LookupOrInitializeOutputOpsaetning(byte udgang, out dbOutputOpsaetning outputOpsaetning)
        {
            if (null == (outputOpsaetning = LookupOutputOpsaetning(udgang)))
            {
                outputOpsaetning = m_DataContractsFactory.GetDefault<dbOutputOpsaetning>(m_EditKPunkt.OID, udgang);
                // The new default output setup is added to the shared list so later lookups return
                // this same object.
                m_OutputOpsaetninger.Add(outputOpsaetning);
            }
        }
    }
}
