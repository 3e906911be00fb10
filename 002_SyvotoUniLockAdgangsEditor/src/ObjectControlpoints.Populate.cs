/*
 * Fills the control-point editor's controls from a loaded control point and its alarm (DAS) setup.
 * PopulateForEdit can first reload the control point and its related records from the service into
 * the shared m_ fields. It then runs one populate method per area; each reads those fields, writes
 * its controls and returns false if it threw. Most controls get their Tag set to the value they
 * display, so the as-loaded value stays on the control next to any later edit. The DAS area
 * branches on the setup's DAS type: none or local reads the control point's own setup, and group
 * reads the group's setup through PopulateDasGroup.
 */
namespace Syvoto.UniLock.AdgangsEditor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows.Forms;

    using Xceed.Grid;

    using Syvoto.UniLock.Common.CommonClassLib;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockControls.EditControl;
    using Syvoto.UniLock.UniLockVideo;

    using Syvoto.SharedLibrary.Tracing;
    using Syvoto.SharedLibrary.Conversion;

    public partial class ObjectControlpoints : ObjectBase
    {
        #region Methods (3) 

        /// <summary>
        /// Checks the radio button that matches the DAS type and sets its Tag to true and the other
        /// two Tags to false. A DASType value other than these three cases leaves every radio
        /// button and Tag unchanged.
        /// </summary>
        private void ManageDASRadioButtons(DASType type)
        {
            switch (type)
            {
                case DASType.NoActiveDAS:
                    rbDASTypeNone.Checked = true;
                    rbDASTypeNone.Tag = rbDASTypeNone.Checked;
                    rbDASTypeLocal.Tag = false;
                    rbDASTypeGroup.Tag = false;
                    break;

                case DASType.Local:
                    rbDASTypeLocal.Checked = true;
                    rbDASTypeLocal.Tag = rbDASTypeLocal.Checked;
                    rbDASTypeNone.Tag = false;
                    rbDASTypeGroup.Tag = false;
                    break;

                case DASType.Group:
                    rbDASTypeGroup.Checked = true;
                    rbDASTypeGroup.Tag = rbDASTypeGroup.Checked;
                    rbDASTypeNone.Tag = false;
                    rbDASTypeLocal.Tag = false;
                    break;
            }
        }

        #region Populate

        /// <summary>
        /// Returns true only if no exception escaped and every area populate method reported
        /// success. dbRes stays None unless a server load ran and every populate step then
        /// succeeded. With fetchFromServer false or oid 0, it redisplays whatever the m_ fields
        /// already hold.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            bool okay = true;

            dbRes = UniLockDBResult.None;
            try
            {
                // Runs before m_Populating is set, so the grids, tree and placeholder texts are
                // reset before any new value is written.
                ClearControls();

                // Stays true for the rest of the run and is reset in the finally block, including
                // on the early return and on an exception.
                m_Populating = true;

                if (fetchFromServer && oid != 0)
                {
                    // Dropped so the person accesses of a previously shown control point are not
                    // reused. LoadAndPopulatePersons runs later in this method.
                    m_PersonAccesses = null;
                    // One call fills the control point, its log setup, log timetables and
                    // relations, its DAS alarm setup and its forced security level settings. Each
                    // populate method below reads these fields.
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_KPunkter(oid, out m_EditKPunkt,
                                                                                     out m_LogOpsaetning,
                                                                                     out m_LogOpsaetningTidstabeller,
                                                                                     out m_LogOpsaetningForholdsordrer,
                                                                                     out m_AlarmSetupDAS,
                                                                                     out m_ForcedSecurityLevelSettings);
                    // These two fields are read from m_EditKPunkt before dbRes is checked.
                    m_InputOpsaetninger  = m_EditKPunkt.InputSetup;
                    m_OutputOpsaetninger = m_EditKPunkt.OutputSetup;
                    
                    // On a failed load the method returns false at once. m_ObjectPersisted is not
                    // set, no area is populated, and the finally block still runs.
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  UniLockDBRes  {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, oid, dbRes.ToString());

                        return false;
                    }

                    m_ObjectPersisted = true;
                }

                // Gives PopulateDAS and ManageDASRadioButtons a setup object to read when none was
                // loaded, for example for a new control point.
                if (m_AlarmSetupDAS == null)
                    m_AlarmSetupDAS = new dbAlarmSetup();

                // Because &= evaluates its right side every time, each area is populated even
                // after an earlier one has failed. okay only records that at least one failed.
                okay &= PopulateTimeStamps();
                okay &= PopulateIdentifikation();
                okay &= PopulateOvervaagning();
                okay &= PopulateSikkerhedsNiveau();
                okay &= PopulateDAS();
                okay &= PopulateLogOpsaetning();
                okay &= PopulateIndgangeOpsaetning();
                okay &= PopulateUdgangeOpsaetning();
                okay &= PopulateScreenAlarms();
                okay &= PopulateNote();

                // Both flags are cleared so the persons and used-by pages count as not yet shown
                // for this control point.
                m_PersonsShown = false;
                LoadAndPopulatePersons(true);

                m_UsedByShown = false;

                SetUsedByDirty(false);
                SetPersonsDirty(false);
                UpdateDirtyTabPages();
                
                // A failed area resets dbRes to None, even though the server load itself
                // succeeded.
                if (!okay)
                    dbRes = UniLockDBResult.None;

                // Runs after all populate steps, so the DAS radio buttons and their Tags end up
                // matching the setup's DAS type whatever PopulateDAS or PopulateDasGroup set.
                ManageDASRadioButtons(m_AlarmSetupDAS.DASType);

                // Cleared after all controls are filled, so the values written during populating
                // do not leave the editor marked as changed.
                IsDirty = false;
                AdjustGuiControlsAll();
            }
            catch (Exception ex)
            {
                // Any exception from loading or populating ends up here. It is traced twice, in
                // full to the Syvoto tracer and as the message only to System.Diagnostics.Trace,
                // and the method returns false.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());

                Trace.TraceInformation(AdgangsEditorResources.ExceptionCaught + " : " + ex.Message);

                okay = false;
            }
            finally
            {
                Cursor = Cursors.Arrow;

                m_Populating = false;
            }

            return okay;
        }

        #region <<  MAIN GROUP  >>

        private void ClearControls()
        {
            // Empties the used-by and person lists and the timetable tree, so values from the
            // previously shown control point cannot remain if loading fails.
            UsedByGroupsList.DataRows.Clear();
            PersonsAccessList.DataRows.Clear();

            twTimetablesUsedInControlpoint.Nodes.Clear();

            PersonAccessCount.Text = String.Format(AdgangsEditorResources.ObjectControlpoints_PersonActive, "-");

            lbTimetableNOfMHeader.ForeColor = System.Drawing.Color.Black;
            lbTimetableNOfMHeader.Text = TimetablesDefaultText;
            tbTimetableChecksum.Text = "-";

            // Lets queued window messages, such as repaints of the cleared controls, be handled
            // before the load continues.
            Application.DoEvents();
        }

        private bool PopulateIdentifikation()
        {
            bool populatedOK = true;
            try
            {
                // Chained assignment: the Tag and the checkbox both receive the loaded flag. Most
                // later lines use the same pattern.
                cbPolles.Tag = cbPolles.Checked = m_EditKPunkt.PollingAktiv;

                SetFocusInUlComboBox(m_EditKPunkt.LocalityOID, cbLocation);

                // The text box and its Tag hold the hex form of the ID number, not the decimal
                // value.
                string idNummer = ConvertIdNummerToHexString(m_EditKPunkt.IDNummer);
                tbIDNummer.Tag = tbIDNummer.Text = idNummer;
                cbPinCodeInUse.Tag = cbPinCodeInUse.Checked = m_EditKPunkt.PINUnderstoettet;
                cbRamModuleInstalled.Tag = cbRamModuleInstalled.Checked = m_EditKPunkt.IsRAMModuleInstalled();

                tbMaxNumberOfKeys.Tag = tbMaxNumberOfKeys.Text = m_EditKPunkt.AntalNoeglerReserveret.ToString();
                // The warning text is built from the two key-count constants, so changing those
                // constants changes the message.
                lbMaxNumberOfKeys.Text = string.Format(AdgangsEditorResources.ObjectControlpoints_SWWarning, 
                    Constanter.LS10_SAM_ANTAL_NOEGLER_2500, Constanter.LS10_SAM_ANTAL_NOEGLER_3500);

                // The LS10 software number, version, revision and PAL version are combined into
                // one version value. It is shown as text and is also used to decide which feature
                // annotations appear.
                ULSoftwareVersion sw = ULSoftwareVersion.CreateForLS10(
                    m_EditKPunkt.LS10SoftwareNr, m_EditKPunkt.LS10Version, m_EditKPunkt.LS10Revision, m_EditKPunkt.LS10PalVersion);
                tbSoftwareVersion.Text = (string)sw;
                // An annotation is shown only when this software version lacks the feature: DAS
                // disarming here, and forced security level on the next line.
                ul_DasDisarming.AnnotationVisble           = !LS10SoftwareFunctions.IsDasDisarmImplemented(sw);
                ul_ForcedSecurityLevel.AnnotationVisble    = !LS10SoftwareFunctions.IsForcedSecurityLevelImplemented(sw);

                // bliver kaldt ved load af PopulateForEdit...
                CalculateMaxLogs();
            }
            catch (Exception ex)
            {
                // A failure here is traced and reported as false, and PopulateForEdit still goes
                // on with the remaining areas.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());

                populatedOK = false;
            }
            return populatedOK;
        }
        private string ConvertIdNummerToHexString(int idNummer)
        {
            // The int is cast to uint so a negative ID is formatted by its bit pattern. For
            // example, -1 becomes 4294967295 in the default unchecked context.
            return ConvertUtil.ConvertToHexString((uint)idNummer, 0, string.Empty, true, 4);
        }
        private bool PopulateOvervaagning()
        {
            bool populatedOK = true;
            try
            {
                checkBox_KPunkter_Overvaagning11.Tag = checkBox_KPunkter_Overvaagning11.Checked = m_EditKPunkt.OvervaagningAktiv;

                SetFocusInUlComboBox(m_EditKPunkt.OvervaagningsTidstabel_OID, cbOvervaagningTidstabel);

                udTimeBeforeAlert.Tag = udTimeBeforeAlert.Value = m_EditKPunkt.OvervaagningsOpmaerksomhedssignalForsinkelse;
                udTimeBeforeAlarm.Tag = udTimeBeforeAlarm.Value = m_EditKPunkt.OvervaagningsAlarmsignalForsinkelse;

                cbAssaultCodeActive.Tag = cbAssaultCodeActive.Checked = m_EditKPunkt.OverfaldskodeAktiv;
                cbAssaultOutputActive.Tag = cbAssaultOutputActive.Checked = m_EditKPunkt.OverfaldsUdgangAktiv;
                // Only outputs 2 through 8 are accepted as the assault output. Any other stored
                // value, such as 0 or 9, is shown and tagged as 5.
                if (m_EditKPunkt.OverfaldsUdgang >= 2 && m_EditKPunkt.OverfaldsUdgang <= 8)
                    udAssaultOutput.Tag = udAssaultOutput.Value = m_EditKPunkt.OverfaldsUdgang;
                else
                    udAssaultOutput.Tag = udAssaultOutput.Value = 5;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());

                populatedOK = false;
            }
            return populatedOK;
        }
        private bool PopulateSikkerhedsNiveau()
        {
            bool populatedOK = true;
            try
            {
                numericUpDown_KPunkter_Sikkerhedsniveau11.Tag = numericUpDown_KPunkter_Sikkerhedsniveau11.Value = m_EditKPunkt.DoerOplaasningsTid;
                checkBox_KPunkter_Sikkerhedsniveau21.Tag = checkBox_KPunkter_Sikkerhedsniveau21.Checked = m_EditKPunkt.FaellesPINAktiv;
                string pin;
                // The shared PIN is shown as text, and the same string goes into the Tag. A
                // numeric PIN with leading zeros therefore shows without them.
                maskedTextBox_KPunkter_Sikkerhedsniveau21.Text = pin = m_EditKPunkt.FaellesPIN.ToString();
                maskedTextBox_KPunkter_Sikkerhedsniveau21.Tag = pin;

                // The default security level enum is cast to uint so it can be looked up in the
                // combo box like an OID.
                SetFocusInUlComboBox((uint)m_EditKPunkt.DefaultSikkerhedsNiveau, comboBox_KPunkter_Sikkerhedsniveau31);

                checkBox_KPunkter_Sikkerhedsniveau41.Tag = checkBox_KPunkter_Sikkerhedsniveau41.Checked = m_EditKPunkt.TidsstyretSikkerhedsNiveauAktiv;

                // A missing security-level timetable OID is passed as 0.
                SetFocusInUlComboBox(m_EditKPunkt.SikkerhedsNiveauTidstabel_OID.GetValueOrDefault(), cbSecurityLevelTimeTable);

                // The forced security level control receives the control point followed by each
                // forced setting. GetForcedSecurityLevelSettings builds that array.
                ul_ForcedSecurityLevel.Populate(GetForcedSecurityLevelSettings());
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());

                populatedOK = false;
            }
            return populatedOK;
        }
        private IBaseType[] GetForcedSecurityLevelSettings()
        {
            // The control point is always element 0, and the forced settings follow in their
            // loaded order.
            List<IBaseType> list = new List<IBaseType> { m_EditKPunkt };
            // List.AddRange throws ArgumentNullException when m_ForcedSecurityLevelSettings is
            // null. PopulateSikkerhedsNiveau catches that and returns false.
            list.AddRange(m_ForcedSecurityLevelSettings);
            return list.ToArray();
        }

        private bool PopulateDAS()
        {
            bool populatedOK = true;
            try
            {
                // The readout function selects exactly one of the three radio buttons. A value
                // outside the three cases leaves all three, and their Tags, as they were.
                switch ((OutReaderFunction)m_AlarmSetupDAS.UdlaeserFunktion)
                {
                    case OutReaderFunction.Normal:      // 0 = Normal 
                        rbReadoutBuytimeAndUnlocking.Tag = rbReadoutBuytimeAndUnlocking.Checked = true;
                        tbReadoutNoBuytime.Tag = tbReadoutNoBuytime.Checked             = false;
                        tbReadoutWillNotUnlock.Tag = tbReadoutWillNotUnlock.Checked      = false;
                        break;
                    case OutReaderFunction.NotBuying:   // 1 = Købetid og Ikke_åben_dør_dørklokke
                        rbReadoutBuytimeAndUnlocking.Tag = rbReadoutBuytimeAndUnlocking.Checked = false;
                        tbReadoutNoBuytime.Tag = tbReadoutNoBuytime.Checked              = true;
                        tbReadoutWillNotUnlock.Tag = tbReadoutWillNotUnlock.Checked     = false;
                        break;
                    case OutReaderFunction.WillNotUnlock:// 2 = Vil_ikke_åbne
                        rbReadoutBuytimeAndUnlocking.Tag = rbReadoutBuytimeAndUnlocking.Checked = false;
                        tbReadoutNoBuytime.Tag = tbReadoutNoBuytime.Checked              = false;
                        tbReadoutWillNotUnlock.Tag = tbReadoutWillNotUnlock.Checked     = true;
                        break;
                }

                // The notice label and the button to the license page are shown only when the
                // license lacks the DAS right.
                if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight._002_DAS, false))
                {
                    LabelDASActive.Visible      = false;
                    ButtonJumpLicense.Visible   = false;
                }
                else
                {
                    LabelDASActive.Visible      = true;
                    ButtonJumpLicense.Visible   = true;
                }

                // Only status 1 selects "always on". Every other value, including 0, selects the
                // eight-second option.
                if (m_AlarmSetupDAS.GulLysdiodeStatus == 1)
                {
                    rbYellowShowAlways.Tag          = rbYellowShowAlways.Checked         = true;
                    rbYellowShowInEightSeconds.Tag  = rbYellowShowInEightSeconds.Checked = false;
                }
                else
                {
                    rbYellowShowAlways.Tag          = rbYellowShowAlways.Checked         = false;
                    rbYellowShowInEightSeconds.Tag  = rbYellowShowInEightSeconds.Checked = true;
                }
                // Each port must lie in 2 through 8, or a fixed default is used: 5 for the reply
                // input, 8 for the alarm output and 7 for the prealarm output. For example, a
                // stored alarm output of 0 shows as 8.
                upDownInputPort.Tag  = upDownInputPort.Value =  (m_AlarmSetupDAS.TilbagemeldingIndgang >= 2 && m_AlarmSetupDAS.TilbagemeldingIndgang <= 8) ? m_AlarmSetupDAS.TilbagemeldingIndgang : 5;
                upDownOutputPort.Tag = upDownOutputPort.Value =  (m_AlarmSetupDAS.AlarmUdgang >= 2 && m_AlarmSetupDAS.AlarmUdgang <= 8) ? m_AlarmSetupDAS.AlarmUdgang : 8;
                // While reply from alarm is active, the delayed-unlock value is shown as 15
                // whatever time is stored.
                upDownDelayedUnlock.Tag = upDownDelayedUnlock.Value =    m_AlarmSetupDAS.TilbagemeldingAktiv ? 15 : m_AlarmSetupDAS.ForsinketOplaasningstid;
                updownPrealarmOutputPort.Tag = updownPrealarmOutputPort.Value = (m_AlarmSetupDAS.PreAlarmUdgang >= 2 && m_AlarmSetupDAS.PreAlarmUdgang <= 8) ? m_AlarmSetupDAS.PreAlarmUdgang : 7;
                updownDelayedCouplingNumber.Tag = updownDelayedCouplingNumber.Value = m_AlarmSetupDAS.StjernetalTotalTilkobling;

                cbAlarmInputPort.Tag = cbAlarmInputPort.Checked             = m_AlarmSetupDAS.TilbagemeldingIndgangAktiv;
                cbAlarmOutputPort.Tag = cbAlarmOutputPort.Checked           = m_AlarmSetupDAS.AlarmUdgangAktiv;
                cbDelayedUnlock.Tag = cbDelayedUnlock.Checked               = m_AlarmSetupDAS.ForsinketOplaasningAktiv;
                cbPrealarmOutputPort.Tag = cbPrealarmOutputPort.Checked     = m_AlarmSetupDAS.PreAlarmUdgangAktiv;
                cbDelayedCouplingNumber.Tag = cbDelayedCouplingNumber.Checked = m_AlarmSetupDAS.StjernetalTotalTilkoblingAktiv;

                // None and local DAS use this control point's own setup. Group DAS takes these
                // fields from the group's setup in PopulateDasGroup instead.
                if (m_AlarmSetupDAS.DASType == DASType.NoActiveDAS || m_AlarmSetupDAS.DASType == DASType.Local)
                {
                    // The group box is hidden here and made visible again only by PopulateDasGroup
                    // when a group setup is found.
                    groupBox_KPunkter_DAS2.Visible = false;
                    SetFocusInUlComboBox(m_AlarmSetupDAS.ArbejdsTidstabel_OID, cbxWorktimetable);

                    SetFocusInUlComboBox(m_AlarmSetupDAS.BagstopperTidstabel_OID, cbxStopperTimetable);

                    SetFocusInUlComboBox(m_AlarmSetupDAS.Area_OID.GetValueOrDefault(), cbx_AutomaticCouplingArea);

                    SetFocusInUlComboBox(m_AlarmSetupDAS.DASGruppe_OID, cbxDasGroupList);

                    cbReplyFromAlarm.Tag = cbReplyFromAlarm.Checked = m_AlarmSetupDAS.TilbagemeldingAktiv;
                    // The stored buy time is divided by 60 before display. For example, 900 shows
                    // as 15, while 20000 gives 333, which is above 300 and so shows 0. A negative
                    // value also shows 0.
                    upDownBuytime.Tag = upDownBuytime.Value = ((m_AlarmSetupDAS.Koebetid / 60) >= 0 && 
                        (m_AlarmSetupDAS.Koebetid / 60) <= 300) ? (m_AlarmSetupDAS.Koebetid / 60) : 0;
                    // Each of these values falls back to 0 above its own limit: 30 for prealarm
                    // time, 9999 for the signal on and off times, 255 for the manual coupling
                    // number and 99 for the coupling delay.
                    upDownPrealarmTime.Tag = upDownPrealarmTime.Value = m_AlarmSetupDAS.PreAlarmTid > 30 ? 
                        0 : m_AlarmSetupDAS.PreAlarmTid;
                    updownPrealarmSignalOn.Tag = updownPrealarmSignalOn.Value = m_AlarmSetupDAS.PrealarmOntid > 9999 ? 
                        0 : m_AlarmSetupDAS.PrealarmOntid;
                    updownPrealarmSignalOff.Tag = updownPrealarmSignalOff.Value = m_AlarmSetupDAS.PrealarmOfftid > 9999 ? 
                        0 : m_AlarmSetupDAS.PrealarmOfftid;
                    updownDelayedManualCouplingNumber.Tag = updownDelayedManualCouplingNumber.Value = m_AlarmSetupDAS.StjernetalManuelTilkobling > 255 ? 
                        0 : m_AlarmSetupDAS.StjernetalManuelTilkobling;
                    updownDelayedCouplingSeconds.Tag = updownDelayedCouplingSeconds.Value = m_AlarmSetupDAS.ForsinketTilkobling > 99 ? 
                        0 : m_AlarmSetupDAS.ForsinketTilkobling;
                    cbDecoupleAtWorktimeStart.Tag = cbDecoupleAtWorktimeStart.Checked = m_AlarmSetupDAS.FrakobleVedArbejdstidStart;
                    cbPrealarmByManualCoupling.Tag = cbPrealarmByManualCoupling.Checked = m_AlarmSetupDAS.PrealarmManuelTilkobling;
                    cbAllowDelayedCoupling.Tag = cbAllowDelayedCoupling.Checked = m_AlarmSetupDAS.TidsforskudtTilkoblingTilladt;

                    // The disarming control is filled from this control point's own setup. In the
                    // group case, PopulateDasGroup fills it from the group setup instead.
                    ul_DasDisarming.Populate(m_AlarmSetupDAS);

                    #region Control DAS management
                    // Selects the matching radio button and runs its selection handler, so the
                    // controls for the chosen DAS type get their state.
                    if (m_AlarmSetupDAS.DASType == DASType.NoActiveDAS)
                    {
                        rbDASTypeNone.Tag = rbDASTypeNone.Checked = true;
                        OnNoActiveDASSelected();
                    }
                    else
                    {
                        rbDASTypeLocal.Tag = rbDASTypeLocal.Checked = true;
                        OnLocalDASSelected();
                    }
                    #endregion
                }
                else if (m_AlarmSetupDAS.DASType == DASType.Group)
                {
                    // The group's values are loaded and written with their Tags set, through the
                    // overload with setTag true.
                    PopulateDasGroup(m_AlarmSetupDAS.DASGruppe_OID);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());

                populatedOK = false;
            }
            return populatedOK;
        }
        private void PopulateDasGroup(long groupOID)
        {
            PopulateDasGroup(groupOID, true);
        }
        /// <summary>
        /// Values go on screen first. With setTag true, each control's Tag is then copied from what
        /// it now displays, so Tags hold the range-checked values. With setTag false the controls
        /// show the group's values while their Tags keep what they held before.
        /// </summary>
        private void PopulateDasGroup(long groupOID, bool setTag)
        {
            try
            {
                // m_GruppeDAS, m_OverDAS and m_UnderDAS are read right after this call. If
                // m_GruppeDAS is null, nothing on screen changes.
                LoadGroupDAS(groupOID);

                if (m_GruppeDAS != null)
                {
                    //Vis items kun hvis vi har et group DAS.
                    groupBox_KPunkter_DAS2.Visible = true;
                    // Shows how many DAS setups are in the over and under lists, not their
                    // contents.
                    tbCouplingFromOverDAS.Text = m_OverDAS.Count.ToString();
                    tbDecouplingAndBuyTimeFromUnderDAS.Text = m_UnderDAS.Count.ToString();
                    // The reply flag comes from the group, but the delay time comes from this
                    // control point's own setup. This Tag is set even when setTag is false.
                    upDownDelayedUnlock.Tag = upDownDelayedUnlock.Value = m_GruppeDAS.TilbagemeldingAktiv ? 15 : m_AlarmSetupDAS.ForsinketOplaasningstid;

                    SetFocusInUlComboBox(m_GruppeDAS.ArbejdsTidstabel_OID, cbxWorktimetable, setTag);

                    SetFocusInUlComboBox(m_GruppeDAS.BagstopperTidstabel_OID, cbxStopperTimetable, setTag);

                    SetFocusInUlComboBox(m_GruppeDAS.Area_OID.GetValueOrDefault(), cbx_AutomaticCouplingArea, setTag);

                    // The group list is positioned from this control point's stored group OID, not
                    // from the groupOID argument.
                    SetFocusInUlComboBox(m_AlarmSetupDAS.DASGruppe_OID, cbxDasGroupList, setTag);

                    cbReplyFromAlarm.Checked = m_GruppeDAS.TilbagemeldingAktiv;
                    // These lines use the same range checks as PopulateDAS. For example, a group
                    // buy time of 600 shows as 10.
                    upDownBuytime.Value = ((m_GruppeDAS.Koebetid / 60) >= 0 && (m_GruppeDAS.Koebetid /60) <= 300) ? (m_GruppeDAS.Koebetid / 60) : 0;
                    upDownPrealarmTime.Value = m_GruppeDAS.PreAlarmTid > 30 ? 0 : m_GruppeDAS.PreAlarmTid;
                    updownPrealarmSignalOn.Value = m_GruppeDAS.PrealarmOntid > 9999 ? 0 : m_GruppeDAS.PrealarmOntid;
                    updownPrealarmSignalOff.Value = m_GruppeDAS.PrealarmOfftid > 9999 ? 0 : m_GruppeDAS.PrealarmOfftid;
                    updownDelayedManualCouplingNumber.Value = m_GruppeDAS.StjernetalManuelTilkobling > 255 ? 0 : m_GruppeDAS.StjernetalManuelTilkobling;
                    updownDelayedCouplingSeconds.Value = m_GruppeDAS.ForsinketTilkobling > 99 ? 0 : m_GruppeDAS.ForsinketTilkobling;

                    cbDecoupleAtWorktimeStart.Checked = m_GruppeDAS.FrakobleVedArbejdstidStart;
                    cbPrealarmByManualCoupling.Checked = m_GruppeDAS.PrealarmManuelTilkobling;
                    cbAllowDelayedCoupling.Checked = m_GruppeDAS.TidsforskudtTilkoblingTilladt;

                    // The group radio button is checked and the group handler runs before the
                    // disarming control is filled from the group setup.
                    rbDASTypeGroup.Checked = true;
                    OnGroupDASSelected();

                    ul_DasDisarming.Populate(m_GruppeDAS);

                    if (setTag)
                    {
                        cbReplyFromAlarm.Tag = cbReplyFromAlarm.Checked;
                        upDownBuytime.Tag = upDownBuytime.Value;
                        upDownPrealarmTime.Tag = upDownPrealarmTime.Value;
                        updownPrealarmSignalOn.Tag = updownPrealarmSignalOn.Value;
                        updownPrealarmSignalOff.Tag = updownPrealarmSignalOff.Value;
                        updownDelayedManualCouplingNumber.Tag = updownDelayedManualCouplingNumber.Value;
                        updownDelayedCouplingSeconds.Tag = updownDelayedCouplingSeconds.Value;
                        cbDecoupleAtWorktimeStart.Tag = cbDecoupleAtWorktimeStart.Checked;
                        cbPrealarmByManualCoupling.Tag = cbPrealarmByManualCoupling.Checked;
                        cbAllowDelayedCoupling.Tag = cbAllowDelayedCoupling.Checked;

                        rbDASTypeGroup.Tag = rbDASTypeGroup.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are traced only. Callers get no result, and the controls keep whatever
                // was written before the exception.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// Drey rundt mellem de to DAS-typer hvor group-funktionaliteten ikke er til stede
        /// </summary>
        private void PopulateNoOrLocalDAS()
        {
            // Puts the control point's own DAS values back into the shared DAS controls. Every
            // combo box is positioned with setTag false, and no Tag is touched, so the as-loaded
            // values stay on the controls.
            try
            {
                SetFocusInUlComboBox(m_AlarmSetupDAS.DASGruppe_OID, cbxDasGroupList, false);

                SetFocusInUlComboBox(m_AlarmSetupDAS.ArbejdsTidstabel_OID, cbxWorktimetable, false);

                cbDecoupleAtWorktimeStart.Checked = m_AlarmSetupDAS.FrakobleVedArbejdstidStart;
                // Unlike PopulateDAS, the values here are written without range checks or
                // defaults. For example, a buy time of 900 shows as 15 directly.
                upDownBuytime.Value = (m_AlarmSetupDAS.Koebetid / 60);

                SetFocusInUlComboBox(m_AlarmSetupDAS.BagstopperTidstabel_OID, cbxStopperTimetable, false);

                cbReplyFromAlarm.Checked = m_AlarmSetupDAS.TilbagemeldingAktiv;
                cbAlarmInputPort.Checked = m_AlarmSetupDAS.TilbagemeldingIndgangAktiv;
                upDownInputPort.Value = m_AlarmSetupDAS.TilbagemeldingIndgang;
                // The same rule as in PopulateDAS applies: while reply from alarm is active, 15 is
                // shown instead of the stored delay.
                upDownDelayedUnlock.Value = m_AlarmSetupDAS.TilbagemeldingAktiv ? 15 : m_AlarmSetupDAS.ForsinketOplaasningstid; 

                cbAllowDelayedCoupling.Checked = m_AlarmSetupDAS.TidsforskudtTilkoblingTilladt;
                updownDelayedManualCouplingNumber.Value = m_AlarmSetupDAS.StjernetalManuelTilkobling;
                updownDelayedCouplingSeconds.Value = m_AlarmSetupDAS.ForsinketTilkobling;

                ul_DasDisarming.Populate(m_AlarmSetupDAS);

                cbPrealarmByManualCoupling.Checked = m_AlarmSetupDAS.PrealarmManuelTilkobling;
                upDownPrealarmTime.Value = m_AlarmSetupDAS.PreAlarmTid;
                updownPrealarmSignalOn.Value = m_AlarmSetupDAS.PrealarmOntid;
                updownPrealarmSignalOff.Value = m_AlarmSetupDAS.PrealarmOfftid;

                // A missing area OID is passed as 0, as in PopulateDAS.
                SetFocusInUlComboBox(m_AlarmSetupDAS.Area_OID.GetValueOrDefault(), cbx_AutomaticCouplingArea, false);
            }
            catch (Exception ex)
            {
                // Only traced. An exception leaves the controls after the failing line showing
                // their previous values.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
