/*
 * Loads one person from the server into the person window's controls and sends them back as one
 * object on accept. PopulateForEdit fetches the person, master data, keys, validity periods, group
 * memberships and direct door rights in a single call. It replaces each missing list with an empty
 * one and fills the tabs while m_Populating is set, then clears IsDirty. OnAccept checks the
 * periods and calls CollectValues. It then saves the six parts together and reloads the person, so
 * stored ids come back. ObjectHasChanged re-reads groups, doors or time tables changed elsewhere
 * and refreshes the person only when it has no unsaved edits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Imaging;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Person;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The person window's part of the frame's load and save: the persons listed, the person
    /// fetched from the server into the controls, and the controls collected and stored.
    /// </summary>
    public partial class ObjectPersons
    {
        protected override UniLockDBResult GetOidDictionary()
        {
            // Fills m_OidDictionary with the stored persons' OIDs; the returned result tells the
            // frame whether the read succeeded.
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.Person);
        }

        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            // The base dictionaries may come back empty and loading goes on; any other failure is
            // returned before anything else is read.
            var dbRes = base.LoadAdditionalOidDictionaries();
            if (!dbRes.IsOkOrEmptyResult)
                return dbRes;

            // The control point read must be fully OK: an empty or failed result is returned at
            // once and the time tables are not read. These door names feed
            // PopulateDirectAccessRights.
            dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_EditControlPointOidDictionary, UniLockObjectType.ControlPoint);
            if (!dbRes.IsOk)
                return dbRes;

            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary, UniLockObjectType.TimeTable);
        }

        /// <summary>
        /// The values the save collects mark the person changed when the operator edits them; the
        /// designer wires only the search name and the key containers to the dirty check.
        /// </summary>
        private void SetupDirtyCheckSources()
        {
            foreach (TextBox textBox in MasterDataTextBoxes.Concat(new[] { tbPinCode, m_NoteTextbox }))
            {
                // Removing the handler before adding it leaves one subscription per control,
                // however often this runs, so each edit raises OnDirtyCheck once.
                textBox.TextChanged -= OnDirtyCheck;
                textBox.TextChanged += OnDirtyCheck;
            }

            foreach (CheckBox checkBox in new[] { cbPinCode, m_ValidityCheckPeriod })
            {
                checkBox.CheckedChanged -= OnDirtyCheck;
                checkBox.CheckedChanged += OnDirtyCheck;
            }
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditPerson;
        }

        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            // dbRes stays None when nothing is fetched, as for a new person or a refill from
            // memory.
            dbRes = UniLockDBResult.None;
            var res = false;

            try
            {
                // The finally block clears this flag again, even when the fetch fails and returns
                // or an exception is thrown.
                m_Populating = true;

                // OID 0 is a new person: CreateNewObjectsSet has made its data, nothing is fetched.
                if (fetchFromServer && oid != 0)
                {
                    // One server call fills all six edit fields; each may come back null and is
                    // replaced below.
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_Personer(oid, out m_EditPerson, out m_EditDirectAccessRights,
                        out m_EditPersonMasterData, out m_EditPersonKeys, out m_EditValidityPeriods, out m_EditGroupAccessRights);
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  UniLockDBRes  {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, oid, dbRes);
                        return false;
                    }
                    // A fetched person counts as stored, so OnAccept can skip an unchanged save
                    // and OnDelete will delete on the server.
                    m_ObjectPersisted = true;
                }

                // Null parts become empty objects so the Populate methods and the save can iterate
                // them. For example, a person with no keys leaves all four key containers given
                // null.
                m_EditPersonMasterData = m_EditPersonMasterData ?? new LDPersonMasterData();
                m_EditPersonKeys = m_EditPersonKeys ?? new List<dbNoegle>();
                m_EditValidityPeriods = m_EditValidityPeriods ?? new List<dbGyldighedsPeriode>();
                m_EditGroupAccessRights = m_EditGroupAccessRights ?? new List<PersonGroupMembership>();
                m_EditDirectAccessRights = m_EditDirectAccessRights ?? new List<dbPersonDirectAccessRight>();
                // Emptied on every fill, so rights cached for the person shown before do not carry
                // over.
                m_EditCachedGroupAccessRights.Clear();

                // Each step fills its own tab from the edit fields set above.
                PopulateMasterData();
                PopulateKeys();
                PopulateValidityPeriods();
                PopulateGroupAccessRights();
                PopulateDirectAccessRights();
                m_NoteTextbox.Text = m_EditPerson.Note ?? string.Empty;

                // Effective rights are computed from the freshly filled data; the doors view is
                // redrawn only while its tab is showing.
                m_AccessRightsDirty = false;
                CalculateEffektiveAdgangsRettigheder();
                if (SelectedTab == TabPagePerson.Doors)
                    ShowDoors();

                // The method's result is PopulateTimeStamps' result. When that is false, dbRes is
                // reset to None even after a successful fetch.
                res = PopulateTimeStamps();
                if (!res)
                    dbRes = UniLockDBResult.None;
                // Cleared last, after the control change events raised during the fill.
                IsDirty = false;
            }
            catch (Exception ex)
            {
                // An exception is traced and gives false; the buttons below are still adjusted.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
                res = false;
            }
            finally
            {
                m_Populating = false;
            }

            // Reached after success or an exception, but not after the failed fetch, whose return
            // skips this.
            AdjustPersistenceButtons();
            return res;
        }

        private void PopulateMasterData()
        {
            TextBox[] textBoxes = MasterDataTextBoxes;
            for (int i = 0; i < textBoxes.Length; i++)
            {
                // Text box i shows field number i + 1, so the first box shows field 1. A field
                // without text gives an empty box.
                textBoxes[i].Text = m_EditPersonMasterData.TryGetText((MasterDataFieldNumber)(i + 1)) ?? string.Empty;
            }

            // The initial and the current picture name start out equal.
            m_InitialPictureFileName = m_PictureFilename = m_EditPersonMasterData.TryGetText(MasterDataFieldNumber.PictureFilename) ?? string.Empty;
            Image image = null;
            byte[] bytes;
            // The picture is loaded only when a name exists, the load is OK and bytes came back;
            // otherwise SetPersonImage gets null.
            if (!string.IsNullOrEmpty(m_PictureFilename)
                && ULServiceClient.UniqueInstance.Data.LoadPicture(out bytes, false, m_PictureFilename).IsOk && bytes != null)
            {
                image = ImageConversion.ByteArrayToImage(bytes);
            }
            SetPersonImage(image);
            // The image controls follow whether a picture name exists, not whether the picture
            // loaded.
            AdjustMasterDataImageControls(!string.IsNullOrEmpty(m_PictureFilename));
        }

        /// <summary>The four key containers show keys number 0..3; the PIN code goes with them.</summary>
        private void PopulateKeys()
        {
            // The containers compute key codes from the environment setup, so it is read first.
            if (m_EnvironmentSetup == null)
                InitEnvironment();

            // Key numbers 0..3 go to the normal container and containers 2..4. A missing number
            // gives null; if two keys share a number, the first in the list is shown.
            keyContainerNormal.SetKeyObject(m_EditPersonKeys.FirstOrDefault(k => k.NoegleNummer == 0));
            keyContainer2.SetKeyObject(m_EditPersonKeys.FirstOrDefault(k => k.NoegleNummer == 1));
            keyContainer3.SetKeyObject(m_EditPersonKeys.FirstOrDefault(k => k.NoegleNummer == 2));
            keyContainer4.SetKeyObject(m_EditPersonKeys.FirstOrDefault(k => k.NoegleNummer == 3));

            // A PIN code of 0 shows as an empty box.
            tbPinCode.Text = m_EditPerson.PINKode != 0 ? m_EditPerson.PINKode.ToString() : string.Empty;
            cbPinCode.Checked = m_EditPerson.PINKodeAktiv;
            // The PIN box and the random PIN button are usable only while the PIN code is active.
            btnRandomPin.Enabled = tbPinCode.Enabled = cbPinCode.Checked;
            ShowOrHideNoActiveKeyWarning();
            ShowOrHideLicensePlateWarning();
        }

        /// <summary>
        /// The periods are shown in the period grid; without the validity periods licence the
        /// not-licensed label and the jump to the licence window show.
        /// </summary>
        private void PopulateValidityPeriods()
        {
            bool licensed = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.SetValidityPeriods, false);
            // Without the licence the warning label and jump button show and the check box cannot
            // be changed.
            LabelValidityActive.Visible = ButtonJumpLicense.Visible = !licensed;
            m_ValidityCheckPeriod.Enabled = licensed;

            // Checked for every validity control other than None and AlwaysValid.
            m_ValidityCheckPeriod.Checked = m_EditPerson.GyldighedsStyring != ValidityValues.None
                                            && m_EditPerson.GyldighedsStyring != ValidityValues.AlwaysValid;
            ((ValidityPeriodsView)ultpValidityPeriods.View).PeriodsContainer = new ValidityPeriodsContainer(m_EditValidityPeriods, -1);
            SetValidityPeriodControlsEnabled();
            SetCurrentValidity();
        }

        private void PopulateGroupAccessRights()
        {
            // Every known group is offered, keyed by OID with its name.
            m_GroupsSelectionView.Init(m_AllGroups.ToDictionary(g => g.OID, g => g.ObjectName));

            var selected = new Dictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)>();
            // Memberships are read by rising Priority and only the first per group is kept. For
            // example, memberships in group 7 with priorities 1 and 3 show the priority 1 one.
            foreach (var membership in m_EditGroupAccessRights.OrderBy(g => g.Priority))
            {
                if (selected.ContainsKey(membership.GroupOid))
                    continue;

                // A membership using a shared exception period shows that period, as after editing.
                ExceptionPeriodsContainer container = membership.ExceptionContainer;
                dbSharedExceptionPeriod sharedException;
                // The shared period replaces the membership's own container only when the type
                // says so, an id is set and the period can be fetched.
                if (membership.ValidityPeriodType == ValidityPeriodType.UsesSharedExceptionDay && membership.SharedExceptionPeriodId.HasValue
                    && GetSharedExceptionPeriod(out sharedException, membership.SharedExceptionPeriodId.Value))
                {
                    container = sharedException.ExceptionContainer;
                }
                selected[membership.GroupOid] = (membership.ValidityPeriodType, container);
            }

            m_GroupsSelectionView.Populate(selected, true);
        }

        /// <summary>The person's own doors with their time tables; the other doors and the time tables to choose from.</summary>
        private void PopulateDirectAccessRights()
        {
            Image doorImage = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.KPunkt)];
            Image doorAndTimeImage = ImageListBase.Images[ImageIndexFromType(UniLockObjectType.TidstabelKPunkt)];
            // Without a control point dictionary no doors are offered and chosen doors show an
            // empty name.
            var doors = m_EditControlPointOidDictionary?.Elements ?? new Dictionary<long, string>();

            ValgteKPunktTabel.RemoveAllRows();
            foreach (var right in m_EditDirectAccessRights)
            {
                string doorName;
                // A door missing from the dictionary keeps a null name, shown as empty.
                doors.TryGetValue(right.ControlPointOid, out doorName);
                ValgteKPunktTabel.CreateAndAddRow(new DataRowValues(
                    new DataCellValues(right.ControlPointOid, doorImage, doorName ?? string.Empty),
                    new DataCellValues(right.TimeTableOid, doorAndTimeImage, FindTimetableName(right.TimeTableOid))));
            }

            // The doors to choose from are all known doors not already chosen, sorted by name.
            var selectedDoors = new HashSet<long>(m_EditDirectAccessRights.Select(r => r.ControlPointOid));
            ValgbareKPunkter.RemoveAllRows();
            foreach (var door in doors.Where(d => !selectedDoors.Contains(d.Key)).OrderBy(d => d.Value))
            {
                ValgbareKPunkter.CreateAndAddRow(new DataRowValues(new DataCellValues(door.Key, doorImage, door.Value)));
            }

            PopulateGridWithTidstabeller(ValgbareTidstabeller, TimeTablesOidDictionary, SpecialTimetables.AlwaysTimetable);
            AdjustSelectUnselectDirectRightsButtons();
            ShowNumberOfDoorsAndTimeTables();
        }

        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            // Returned unchanged when an unchanged stored person is not saved again.
            var returnResult = UniLockDBResult.OK;

            // An unchanged stored person is not sent again.
            if (m_ObjectPersisted && !IsDirty)
                return returnResult;

            // Invalid periods are shown by the view; the person is not saved with them.
            if (!ultpValidityPeriods.View.VerifyPeriodsValid())
                return UniLockDBResult.Error;

            // CollectValues shows the operator why a value is refused.
            if (!CollectValues())
            {
                // A failed collect is traced with the person's OID; nothing is sent.
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_EditPerson.OID);
                return UniLockDBResult.Error;
            }

            // All six parts are saved in one call, so keys, periods and rights are stored together
            // with the person.
            var person = new LDPerson(m_EditPerson, m_EditPersonKeys, m_EditPersonMasterData, m_EditValidityPeriods, m_EditGroupAccessRights, m_EditDirectAccessRights);
            long newPersonOid;
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Personer(SessionInfo, person, out newPersonOid);
            if (res.IsOk)
            {
                // A new person gets its OID from the server; it is read back so keys, periods and
                // memberships carry the stored ids the next time it is saved.
                m_EditPerson.OID = newPersonOid;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                // The selection takes the stored OID and the current name.
                m_SelectedObject.Change(m_EditPerson.OID, m_EditPerson.ObjectName);
                UniLockDBResult loadRes;
                // The reload's result is not checked; the save result is returned either way.
                PopulateForEdit(m_EditPerson.OID, true, out loadRes);
                // Cleared again, since PopulateForEdit clears it only on success.
                IsDirty = false;
            }
            else
            {
                // Only failures of Error severity are traced; every failure is shown to the
                // operator.
                if (res.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                }
                ShowPersistenceError(PersistenceAction.Accept, res, m_EditPerson);
            }

            return res;
        }

        /// <summary>
        /// Keeps the groups, doors and time tables the person window offers in step with changes
        /// made elsewhere; the person on screen is read again only when it has no unsaved changes.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            // The base handles the change first; the person window then refreshes what it offers.
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            switch (objectType)
            {
                case UniLockObjectType.PersonGroup:
                    // The groups are re-read and the group navigation tab is rebuilt.
                    LoadAllGroups();
                    PopulateGroupNavigationTab();
                    break;

                case UniLockObjectType.ControlPoint:
                case UniLockObjectType.TimeTable:
                    // Reloads the base, control point and time table dictionaries; its result is
                    // not checked.
                    LoadAdditionalOidDictionaries();
                    break;

                default:
                    // Other object types leave the person on screen as it is.
                    return;
            }

            // Unsaved edits are never overwritten; a new, unsaved person is not fetched.
            if (m_EditPerson != null && m_ObjectPersisted && !IsDirty)
                PopulateForEdit(m_EditPerson.OID, true, out _);
        }

        protected override void OnDelete(object sender, EventArgs eventArgs)
        {
            // Permission is checked first, then the operator's confirmation, then whether anything
            // is stored.
            if (!CheckOperatorCanCreateOrDelete)
                return;
            if (!ConfirmDeleteObject())
                return;
            // A person that was never saved has nothing on the server, so this returns only after
            // the operator has confirmed.
            if (!m_ObjectPersisted)
                return;

            var res = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditPerson, true);
            if (res.IsOk)
            {
                // Uses the selection's OID to remove the person from the frame.
                PostDeleteObject(m_SelectedObject.OID);
            }
            else
            {
                if (res.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                }
                ShowPersistenceError(PersistenceAction.Delete, res, m_EditPerson);
            }
        }
    }
}
