/*
 * Handles deletion of the edited control point, keeps cached OID-to-name dictionaries and combo
 * boxes in step with change notifications for related object types, and fills the form's combo
 * boxes from those dictionaries. LoadAdditionalOidDictionaries fetches the dictionaries through
 * ULServiceClient; PopulateStaticComboBoxes and its helpers then build items from them, sorted by
 * name, and put back the previous selection by tag. Each populate helper sets m_Populating for its
 * own duration and restores the value it found, so a nested call leaves the flag set for the
 * caller that is still running. ObjectHasChanged refreshes only the data and boxes tied to the
 * changed object type, and reloads the edited control point only when it is affected and has no
 * unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Print.ControlPoints;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor {
    public partial class ObjectControlpoints : ObjectBase {
        /// <summary>
        /// The checks short-circuit in order: operator rights first, so the confirmation prompt
        /// appears only for an operator allowed to delete; the deletion is then sent only when the
        /// object has been persisted.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs eventArgs) {
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted) {
                return;
            }
            // Deletes the entity held in m_EditKPunkt, but the post-delete step is keyed on
            // m_SelectedObject.OID.
            UniLockDBResult result =
                ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditKPunkt, true, true);
            if (result.IsOk) {
                PostDeleteObject(m_SelectedObject.OID, true);
            } else {
                // On failure the result is traced and shown to the user, and the form's state is
                // left unchanged.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, result));
                ShowPersistenceError(PersistenceAction.Delete, result, m_EditKPunkt);
            }
        }

        /// <summary>
        /// SingleOrDefault requires at most one open ObjectPrintControlPoints; with two open it
        /// throws InvalidOperationException instead of closing either.
        /// </summary>
        protected override void CloseChildForms(object sender) {
            base.CloseChildForms(sender);
            ObjectPrintControlPoints localForm =
                Application.OpenForms.OfType<ObjectPrintControlPoints>().SingleOrDefault();
            if (localForm != null) {
                localForm.Close();
            }
        }

        /// <summary>
        /// The control-point id map is updated before the base handling and the per-type switch.
        /// Updated and New fetch the id number and store it only when the fetch returns OK, so a
        /// failed lookup keeps any earlier value for that OID.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType,
            long oid, string objectName) {
            if (objectType == UniLockObjectType.LockPoint) {
                if (changeType == ObjectChangedEvent.Updated || changeType == ObjectChangedEvent.New) {
                    int LockPointIdNumber;
                    UniLockDBResult result =
                        ULServiceClient.UniqueInstance.Data.GetControlPointIdNumberFromOid(out LockPointIdNumber,
                            oid);
                    if (result == UniLockDBResult.OK) {
                        // The indexer adds a new OID or overwrites the number of an existing one.
                        m_ControlPointIdDictionary[oid] = LockPointIdNumber;
                    }
                } else if (changeType == ObjectChangedEvent.Deleted) {
                    // Remove does nothing if the OID was never cached.
                    m_ControlPointIdDictionary.Remove(oid);
                }
            }

            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            // Set by the PersonGroup and LockPoint cases below; when true, the edited control
            // point is reloaded after the switch.
            bool isOwnObject = false;

            switch (objectType) {
                case UniLockObjectType.DASGroup:

                    // Only Updated is handled for DAS groups; New and Deleted leave the DAS
                    // dictionary and combo box unchanged.
                    if (changeType == ObjectChangedEvent.Updated) {
                        ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_DASGroupDictionary,
                            UniLockObjectType.DASGroup);
                        PopulateComboBoxesDASGroups();
                        // Group details are reloaded only for a Major DAS setup, and only if the
                        // changed group is the one this setup refers to or the form has no unsaved
                        // edits. The dirty check then runs again because reloading can change the
                        // shown values.
                        if (m_AlarmSetupDAS != null && m_AlarmSetupDAS.DASType == DASType.Major) {
                            if (m_AlarmSetupDAS.DASGruppe_OID == oid || !IsDirty) {
                                PopulateDasGroup(m_AlarmSetupDAS.DASGruppe_OID);
                                OnDirtyCheck(null, EventArgs.Empty);
                            }
                        }
                    }

                    break;

                case UniLockObjectType.Lokalitet:
                    // Any change type for a locality refetches the dictionary and rebuilds the
                    // location box.
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_LokaliteterOIDDictionary,
                        UniLockObjectType.Lokalitet);
                    PopulateComboBoxesLocalities();
                    break;

                case UniLockObjectType.Person:
                    // Each tab reloads only when the edit object exists, the form is clean and
                    // that tab has no edits of its own. forced=true reloads even a tab already
                    // shown, but only if it is the selected tab.
                    if (IsEditObjectAvailableAndUnchanged && !m_UsedByDirty) {
                        UpdateUsedByTab(true);
                    }

                    if (IsEditObjectAvailableAndUnchanged && !m_PersonsDirty) {
                        UpdatePersonsTab(true);
                    }

                    break;

                case UniLockObjectType.PersonGroup:
                    // After refreshing group names, the clean edit object is reloaded for any
                    // group change, whether or not the control point refers to that group.
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_PersonGroups,
                        UniLockObjectType.PersonGroup);
                    isOwnObject = IsEditObjectAvailableAndUnchanged;
                    break;

                case UniLockObjectType.Timebook:
                    // Rebuilds the timetable boxes from the TimeTablesOidDictionary already held;
                    // this case makes no service call of its own.
                    PopulateComboBoxesTimetables();
                    break;

                case UniLockObjectType.SecurityLevelTimebook:
                    PopulateComboBoxesSecurityLevelTimetables();
                    break;

                case UniLockObjectType.LockPoint:
                    // The null check inside IsEditObjectAvailableAndUnchanged short-circuits
                    // first, so m_EditKPunkt.OID is read only when an edit object exists; only a
                    // change to the control point being edited triggers a reload.
                    isOwnObject = IsEditObjectAvailableAndUnchanged && oid == m_EditKPunkt.OID;
                    break;

                case UniLockObjectType.Area:
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AreaOidDictionary,
                        UniLockObjectType.Area);
                    PopulateComboBoxArea();
                    break;

                default:
                    break;
            }

            if (isOwnObject) {
                UniLockDBResult result;
                // The reload result is discarded; a failed reload leaves the form without any
                // message here.
                PopulateForEdit(m_EditKPunkt.OID, true, out result);
            }
        }

        /// <summary>
        /// Unforced refresh: each tab loads only if it is selected and has not been shown yet.
        /// </summary>
        private void UpdateDirtyTabPages() {
            UpdateUsedByTab();
            UpdatePersonsTab();
        }

        private void UpdateUsedByTab(bool forced = false) {
            // Example: with the UsedBy tab selected and m_UsedByShown true, the tab reloads only
            // when forced is true; with another tab selected it never loads here.
            if ((SelectedTab == ControlpointTabPageType.UsedBy) && (!m_UsedByShown || forced)) {
                LoadAndPopulateUsedBy();
            }
        }

        private void UpdatePersonsTab(bool forced = false) {
            if ((SelectedTab == ControlpointTabPageType.Persons) && (!m_PersonsShown || forced)) {
                LoadAndPopulatePersons(true);
            }
        }

        /// <summary>
        /// True only with an edit object and no unsaved changes; the refreshes above use it so that
        /// a reload never writes over local edits.
        /// </summary>
        private bool IsEditObjectAvailableAndUnchanged {
            get { return m_EditKPunkt != null && !IsDirty; }
        }

        /// <summary>
        /// Loads the person-group dictionary lazily on first use. Because TryGetValue must assign
        /// its out parameter, the initial empty string is returned only when the dictionary is
        /// still null; otherwise groupName holds whatever TryGetValue assigned for the OID.
        /// </summary>
        private string GroupNameFromOid(long groupOID) {
            string groupName = string.Empty;
            if (m_PersonGroups == null) {
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_PersonGroups,
                    UniLockObjectType.PersonGroup);
            }

            if (m_PersonGroups != null) {
                m_PersonGroups.Elements.TryGetValue(groupOID, out groupName);
            }

            return groupName;
        }

        /// <summary>
        /// Fills m_OidDictionary with all persisted control points (LockPoint objects).
        /// </summary>
        protected override UniLockDBResult GetOidDictionary() {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary,
                UniLockObjectType.LockPoint);
        }

        /// <summary>
        /// Returns true only for OK; any other result, empty included, gives false.
        /// </summary>
        protected bool LoadIndstillingsOmgivelse() {
            UniLockDBResult result = ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup(out m_EditIndstillingsOmgivelse);
            return result==UniLockDBResult.OK;
        }

        /// <summary>
        /// The base load may return OK or an empty result, but every fetch after it must be fully
        /// OK. Loading stops at the first failure, so the dictionaries fetched later keep their
        /// earlier values, and the failing result goes back to the caller.
        /// </summary>
        protected override UniLockDBResult LoadAdditionalOidDictionaries() {
            UniLockDBResult result = base.LoadAdditionalOidDictionaries();
            if (!result.IsOkOrEmptyResult) return result;
            result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary,
                UniLockObjectType.Timebook);
            if (!result.IsOk) return result;
            result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out SecurityLevelTimeTablesOidDictionary,
                UniLockObjectType.SecurityLevelTimebook);
            if (!result.IsOk) return result;
            result =
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_LokaliteterOIDDictionary,
                    UniLockObjectType.Lokalitet);
            if (!result.IsOk) return result;
            result =
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_DASGroupDictionary,
                    UniLockObjectType.DASGroup);
            if (!result.IsOk) return result;
            result =
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_PersonGroups,
                    UniLockObjectType.PersonGroup);
            if (!result.IsOk) return result;
            result =
                ULServiceClient.UniqueInstance.Data.GetControlPointIdNumberDictionary(out m_ControlPointIdDictionary);
            if (!result.IsOk) return result;
            result =
                ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AreaOidDictionary,
                    UniLockObjectType.Area);
            if (!result.IsOk) return result;

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Uses the timetable dictionary and the Always option; the boxes for outputs and the
        /// stopper pass other options explicitly.
        /// </summary>
        private void PopulateStaticComboBoxWithTidstabeller(ComboBox comboBox) {
            PopulateStaticComboBoxWithTidstabeller(comboBox, TimeTablesOidDictionary,
                SpecialTimetables.Always);
        }

        /// <summary>
        /// Saves the selected tag before clearing so it can be restored after the rebuild. The none
        /// entry with OID 0 is added only when the TimeControlled bit is set; the bitwise test also
        /// matches combined flag values.
        /// </summary>
        private void PopulateStaticComboBoxWithSikkerhedsniveauTidstabeller(ComboBox comboBox,
            SpecialTimetables addSpecial) {
            bool preState = m_Populating;
            m_Populating = true;
            int preSelectedId = GetPreselectedComboboxItemTag(comboBox);
            comboBox.Items.Clear();
            if ((addSpecial & SpecialTimetables.TimeControlled) == SpecialTimetables.TimeControlled) {
                comboBox.Items.Add(new ComboBoxItemOid(0L,
                    AdgangsEditorResources.ObjectControlpoints_NoneInSquare));
            }

            if (SecurityLevelTimeTablesOidDictionary != null) {
                // Entries are sorted by display name; a null dictionary leaves only the optional
                // none entry.
                foreach (KeyValuePair<long, string> pair in SecurityLevelTimeTablesOidDictionary.Elements.OrderBy((s) => s.Value)) {
                    comboBox.Items.Add(new ComboBoxItemOid(pair));
                }
            }

            // The selection is restored by tag, not by index, so newly inserted or removed entries
            // do not shift it.
            SetSelectedComboboxItemTag(comboBox, preSelectedId);
            m_Populating = preState;
        }

        /// <summary>
        /// Same clear, rebuild and reselect pattern as the other dictionary-backed boxes, with no
        /// special entry.
        /// </summary>
        private void PopulateStaticComboBoxWithLocalities(ComboBox comboBox) {
            bool preState = m_Populating;
            m_Populating = true;
            int preSelectedId = GetPreselectedComboboxItemTag(comboBox);
            comboBox.Items.Clear();
            if (m_LokaliteterOIDDictionary != null) {
                foreach (KeyValuePair<long, string> pair in m_LokaliteterOIDDictionary.Elements.OrderBy(g =>
                    g.Value)) {
                    comboBox.Items.Add(new ComboBoxItemOid(pair));
                }
            }

            SetSelectedComboboxItemTag(comboBox, preSelectedId);

            m_Populating = preState;
        }

        /// <summary>
        /// Fixed list with tags 0 to 3 in this order.
        /// </summary>
        private void PopulateStaticComboBoxWithTvangsStyring(ComboBox comboBox) {
            bool preState = m_Populating;
            m_Populating = true;
            comboBox.Items.Clear();
            comboBox.Items.Add(new ComboBoxItemOid(0, AdgangsEditorResources.ObjectControlpoints_NoControl));
            comboBox.Items.Add(new ComboBoxItemOid(1, AdgangsEditorResources.ObjectControlpoints_ForcedOff));
            comboBox.Items.Add(new ComboBoxItemOid(2, AdgangsEditorResources.ObjectControlpoints_ForcedOn));
            comboBox.Items.Add(new ComboBoxItemOid(3, AdgangsEditorResources.ObjectControlpoints_TimeControlled));
            // Unlike the dictionary-backed boxes, this box keeps no previous selection:
            // SelectedIndex is set to 0 and that assigned value, the int 0, is also stored in Tag.
            comboBox.Tag = comboBox.SelectedIndex = 0;
            m_Populating = preState;
        }

        /// <summary>
        /// Rebuilds the DAS group box from m_DASGroupDictionary, sorted by name, keeping the
        /// previous selection by tag.
        /// </summary>
        private void PopulateStaticComboBoxWithDAS(ComboBox comboBox) {
            bool preState = m_Populating;
            m_Populating = true;
            int preSelectedId = GetPreselectedComboboxItemTag(comboBox);
            comboBox.Items.Clear();
            if (m_DASGroupDictionary != null) {
                foreach (KeyValuePair<long, string> pair in m_DASGroupDictionary.Elements.OrderBy(d => d.Value)
                ) {
                    comboBox.Items.Add(new ComboBoxItemOid(pair));
                }
            }

            SetSelectedComboboxItemTag(comboBox, preSelectedId);
            m_Populating = preState;
        }

        private void PopulateComboBoxesDASGroups() {
            PopulateStaticComboBoxWithDAS(cbxDasGroupList);
        }

        private void PopulateComboBoxesLocalities() {
            PopulateStaticComboBoxWithLocalities(cbLocation);
        }

        private void PopulateComboBoxArea() {
            PopulateStaticComboBoxesWithArea(cbx_AutomaticCouplingArea, m_AreaOidDictionary);
        }

        /// <summary>
        /// Log setup and input boxes use the Always option. Outputs 111 to 121 use TimeControlled,
        /// the work timetable uses Always and the stopper timetable uses Never; all read the same
        /// TimeTablesOidDictionary.
        /// </summary>
        private void PopulateComboBoxesTimetables() {
            PopulateStaticComboBoxWithTidstabeller(cbOvervaagningTidstabel);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning021);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning022);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning023);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning024);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning025);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning026);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning027);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning028);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning029);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning030);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning031);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Logopsaetning032);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange101);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange201);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange301);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange401);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange501);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange601);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange701);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Indgange801);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange111, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange112, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange113, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange114, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange115, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange116, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange117, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange118, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange119, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange120, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);
            PopulateStaticComboBoxWithTidstabeller(comboBox_KPunkter_Udgange121, TimeTablesOidDictionary,
                SpecialTimetables.TimeControlled);

            PopulateStaticComboBoxWithTidstabeller(cbxWorktimetable, TimeTablesOidDictionary,
                SpecialTimetables.Always);
            PopulateStaticComboBoxWithTidstabeller(cbxStopperTimetable, TimeTablesOidDictionary,
                SpecialTimetables.Never);
        }

        private void PopulateComboBoxesSecurityLevelTimetables() {
            PopulateStaticComboBoxWithSikkerhedsniveauTidstabeller(cbSecurityLevelTimeTable,
                SpecialTimetables.TimeControlled);
        }

        /// <summary>
        /// Holds m_Populating set across every nested populate call; each helper restores it to
        /// true on exit, and it goes back to the caller's value only at the end. Always returns
        /// true.
        /// </summary>
        private bool PopulateStaticComboBoxes() {
            bool preState = m_Populating;
            m_Populating = true;

            PopulateComboBoxesTimetables();
            PopulateComboBoxesLocalities();
            PopulateComboBoxArea();

            // Fixed list of security levels in this order. Each item's tag is the enum's numeric
            // value cast to long, and its text comes from GetCombinedText.
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Clear();
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.Emergency,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.Emergency)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.AccessDeniedWithoutKey,
                    ULLevelEventDescription.GetCombinedText(SecurityLevelType.AccessDeniedWithoutKey)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.WarningIgnoredWarningPhase,
                    ULLevelEventDescription.GetCombinedText(
                        SecurityLevelType.WarningIgnoredWarningPhase)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.WarningNotReset,
                    ULLevelEventDescription.GetCombinedText(SecurityLevelType.WarningNotReset)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.WarningLongOpen,
                    ULLevelEventDescription.GetCombinedText(SecurityLevelType.WarningLongOpen)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.WarningSequenceError,
                    ULLevelEventDescription.GetCombinedText(SecurityLevelType.WarningSequenceError)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(
                new ComboBoxItemOid((long)SecurityLevelType.WarningAlarmPhase,
                    ULLevelEventDescription.GetCombinedText(SecurityLevelType.WarningAlarmPhase)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.WarningPhase,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.WarningPhase)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.AlarmPhase,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.AlarmPhase)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.OpenGuard,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.OpenGuard)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.Open,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.Open)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.ClosedByGuard,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.ClosedByGuard)));
            comboBox_KPunkter_Sikkerhedsniveau31.Items.Add(new ComboBoxItemOid((long)SecurityLevelType.Closed,
                ULLevelEventDescription.GetCombinedText(SecurityLevelType.Closed)));
            // Resets to index 0, the Emergency entry, and stores 0 in Tag.
            comboBox_KPunkter_Sikkerhedsniveau31.Tag = comboBox_KPunkter_Sikkerhedsniveau31.SelectedIndex = 0;
            // The security-level timetable box gets the TimeControlled option, so it starts with a
            // none entry tagged 0.
            PopulateComboBoxesSecurityLevelTimetables();

            // Outputs 011 to 021 each get the fixed four-entry forced-control list, reset to the
            // first entry.
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange011);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange012);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange013);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange014);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange015);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange016);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange017);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange018);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange019);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange020);
            PopulateStaticComboBoxWithTvangsStyring(comboBox_KPunkter_Udgange021);

            // The DAS group box is filled last, still inside the populating window.
            PopulateComboBoxesDASGroups();

            m_Populating = preState;
            return true;
        }

        /// <summary>
        /// Returns the first setup whose Indgang matches, skipping null entries; it returns null
        /// when none matches. m_InputOpsaetninger must not be null, or FirstOrDefault throws.
        /// </summary>
        private dbInputOpsaetning LookupInputOpsaetning(int inputNumber) {
            return m_InputOpsaetninger.FirstOrDefault(ipo => ipo != null && ipo.Indgang == inputNumber);
        }

        /// <summary>
        /// Same lookup on output setups by Udgang; null when no entry matches.
        /// </summary>
        private dbOutputOpsaetning LookupOutputOpsaetning(int outputNumber) {
            return
                m_OutputOpsaetninger.FirstOrDefault(opo => opo != null && opo.Udgang == outputNumber);
        }

        /// <summary>
        /// Fills m_GruppeDAS, m_OverDAS and m_UnderDAS from the service; the loaded group object
        /// and name list are local and dropped.
        /// </summary>
        private void LoadGroupDAS(long dasOid) {
            dbDASGroup tempDASGruppeApp;
            List<dbBaseTypeName> dasNames;
            UniLockDBResult uldbRes =
                ULServiceClient.UniqueInstance.Data.LoadForEdit_DASGruppe(dasOid, out tempDASGruppeApp,
                    out m_GruppeDAS, out dasNames, out m_OverDAS, out m_UnderDAS);

            // A failed load is only traced as a warning; the fields keep whatever values the call
            // assigned to its out parameters.
            if (uldbRes != UniLockDBResult.OK) {
                String msg =
                    $"{GetType().Name}::{MethodBase.GetCurrentMethod().Name}  UniLockDBRes  {uldbRes}";
                SyvotoTrace.Tracer.TraceWarning(msg);
            }
        }

        /// <summary>
        /// Ordinal comparison: case-sensitive and culture-independent, so "Zoe" sorts before
        /// "anna"; a null name sorts before any non-null name. It fits
        /// Comparison&lt;PersonAccess&gt;, for example for List.Sort.
        /// </summary>
        internal static int PersonAccessComparison(PersonAccess person1, PersonAccess person2) {
            return string.CompareOrdinal(person1.PersonName, person2.PersonName);
        }
    }
}
