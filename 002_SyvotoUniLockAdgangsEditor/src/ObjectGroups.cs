/*
 * Edits a person group: its name and note, the control points it may pass, each paired with one
 * timetable, the persons in it, and the objects that use it. Data is loaded per tab.
 * PopulateForEdit fetches the group and its control point rights and clears the shown/loaded
 * flags, and UpdateDirtyTabPages then fills only the tab that is selected; other tabs fill when
 * they are chosen. Control point rights move between the ValgbareKPunkter and ValgteKPunkter grids
 * by buttons or drag and drop, and persons move through an ObjectSelectorView bound to the
 * designer controls. OnAccept runs the Collect methods, which read the grids and the view back
 * into m_EditGroup, m_DoorAccessRights and m_PersonsInDatabase, and sends all three in one save
 * call. Change notifications either refresh the open tab at once or, during bursts of changes,
 * mark the persons and used-by tabs dirty and show their update buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard;
using Syvoto.UniLock.AdgangsEditor.Print.PersonGroups;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Xceed.Grid;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Cell = Xceed.Grid.Cell;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectGroups : ObjectBase
    {
        /// <summary>
        /// The group being edited; PopulateForEdit replaces it from the server, CreateNewObjectsSet
        /// builds a fresh one or keeps it as the base of a copy, and OnAccept writes the saved OID
        /// back into it.
        /// </summary>
        private dbPersonGruppe m_EditGroup;
        /// <summary>
        /// Person oids of the group as last loaded; CollectPersoner refills it from the selection
        /// view just before saving, so at save time it holds the list that is sent to the server.
        /// </summary>
        private List<long> m_PersonsInDatabase;
        /// <summary>
        /// Working copy that seeds the selection view in PopulatePersons; it is rebuilt from
        /// m_PersonsInDatabase on load, copy and undo so the view starts from the stored
        /// membership.
        /// </summary>
        private List<long> m_PersonsCurrentlySelected;
        /// <summary>
        /// Control point rights of the group; PopulateAccessRights reads it to split control points
        /// between the two grids, and CollectAdgangsRettigheder clears and rebuilds it from
        /// ValgteKPunkter.
        /// </summary>
        private List<dbGroupControlPointAccessRight> m_DoorAccessRights;
        /// <summary>
        /// Oid-to-name map of all control points; every control point appears in exactly one of the
        /// two control point grids, chosen by whether m_DoorAccessRights has a nonzero timetable
        /// for it.
        /// </summary>
        private dbOIDDictionary m_AllDoorsOidAndName;
        /// <summary>
        /// Oid-to-name map of all persons, offered as the available set in the persons selection
        /// view and kept current by PersonEdited.
        /// </summary>
        private dbOIDDictionary m_AllPersonsOidAndName;

        /// <summary>
        /// Tab identities used by SelectedTabPage so the Update*Tab methods can tell which page is
        /// showing.
        /// </summary>
        private enum TabPageTypeGroup
        {
            AccessRights,
            Persons,
            UsedBy,
            Note,
        };

        /// <summary>
        /// True while the used-by tab may be stale; SetUsedByDirty keeps it in step with the
        /// visibility of btnUpdateUsedBy.
        /// </summary>
        private bool   m_UsedByDirty;
        /// <summary>
        /// Set once the used-by grid has been filled for the current group; cleared by
        /// PopulateForEdit so the next visit reloads it.
        /// </summary>
        private bool   m_UsedByShown;
        
        /// <summary>
        /// Set once the control point grids have been filled for the current group;
        /// CollectAdgangsRettigheder fills them first when it is false, so saving never reads empty
        /// grids.
        /// </summary>
        private bool   m_AccessRightsShown;
        /// <summary>
        /// True while the persons tab may be stale; SetPersonDirty keeps it in step with the
        /// visibility of btnUpdate, and a failed load also sets it so the operator can retry.
        /// </summary>
        private bool   m_PersonsDirty;
        /// <summary>
        /// Set after a successful person load; CollectPersoner loads first when it is false, so
        /// m_PersonsInDatabase is never saved unread.
        /// </summary>
        private bool   m_PersonsDataLoaded;

        /// <summary>
        /// Binds the designer's persons labels, buttons and grids into one add/remove selector; it
        /// owns the selected/available split for persons and reports edits through Updated.
        /// </summary>
        private readonly IObjectSelectorView<long> m_PersonsSelectionView;

        /// <summary>
        /// InitializeComponent must run first, because the selector below takes the
        /// designer-created persons controls and grids by reference.
        /// </summary>
        public ObjectGroups()
        {
            InitializeComponent();

            {
                // Enabled follows the operator's Assign right on persons within person groups, so
                // without it the persons lists are shown but cannot be changed.
                m_PersonsSelectionView = new ObjectSelectorView<long>
                {
                    AvailableObjectDescription = "Valgbare personer",
                    SelectedObjectDescription = "Valgte personer",
                    Enabled = OperatorSession.CurrentSession.Permissions.CompliesWithAccessRight(UniLockObjectType.UniLockPersonGroup, UniLockObjectType.UniLockPerson, AccessRight.Assign),
                    JumpButtonsVisible = true,

                    SelectedLabel = lblSelectedNumberOfPersons,
                    SelectedJumpButton = btnJumpSelectedPersons,
                    SelectedGrid = ValgtePersoner,
                    RemoveButton = btnRemovePerson,
                    RemoveLabel = lblRemovePersonCount,

                    AvailableLabel = lblAvailableNumberOfPersons,
                    AvailableJumpButton = btnJumpAvailablePersons,
                    AvailableGrid = ValgbarePersoner,
                    AddButton = btnAddPerson,
                    AddLabel = lblAddPersonCount,
                };
                // Setup comes before the handlers are attached; Updated feeds OnDirtyCheck and
                // JumpToObject opens the person the operator chose.
                m_PersonsSelectionView.Setup(GetPersonsSelectionSetup());
                m_PersonsSelectionView.Updated        += UiOnPersonsSelectionUpdated;
                m_PersonsSelectionView.JumpToObject   += UiOnJumpToObject;
            }

            // Initialize standard controls of base form 
            InitBaseControlGridView(p_AccessRights);
            // Each tab's panel gets the base form's grid-view sizing, which UiOnTabPageSizeChanged
            // and UiOnSplitterMoved later drive through ResizeBaseControlGridView.
            InitBaseControlGridView(p_Persons);
            InitBaseControlGridView(p_UsedBy);

            // Runs after InitializeComponent so the factory setups replace the designer column
            // layout and drag types.
            SetupGrids();

            // Cleared here so edits are not treated as part of a load; PopulateForEdit sets it
            // again only for the duration of a load.
            m_Populating                = false;

            // Marks this form as editing person groups for the base class.
            SubObjectType               = UniLockObjectType.UniLockPersonGroup;
            m_AccessRightsShown         = false;
            m_PersonsDirty              = false;
            m_PersonsDataLoaded         = false;

	        // These handlers are removed in OnClosed; the subscribe and unsubscribe must stay
	        // paired or the closed form keeps receiving these events.
	        Editor.ManyObjectChangesPerInterval += OnManyObjectChangesPerInterval;
            Editor.NoObjectChangedPerInterval   += OnNoObjectChangedPerInterval;

            // Used-by starts clean and unshown, so the first visit to that tab loads it.
            m_UsedByDirty = false;
            m_UsedByShown = false;
        }

        /// <summary>
        /// Applies factory layouts and drag/drop types to the control point, timetable and used-by
        /// grids; the persons grids are set up by the selector instead.
        /// </summary>
        private void SetupGrids()
        {
            // Every grid gets the same double-click handler from the base form.
            var gridFactory = new ULXceedGridSetupFactory();
            ULXceedGridUtils.SetupGrid(ValgbareKPunkter, gridFactory.GetSingleUniLockTypeGrid(UniLockObjectType.UniLockControlPoint, true), GridControl_CellDoubleclicked);
            // DragType marks what a drag from this grid carries, and AllowedDropTypes lists what
            // the grid accepts; control points dropped here are handled by
            // ValgbareKPunkter_DragDrop.
            ValgbareKPunkter.DragType = (int)UniLockObjectType.UniLockControlPoint;
            ValgbareKPunkter.AllowedDropTypes.Add((int)UniLockObjectType.UniLockControlPoint);
            
            // No drop types are added for the timetable grid, so it only acts as a drag source.
            ULXceedGridUtils.SetupGrid(ValgbareTidstabeller, gridFactory.GetSingleUniLockTypeGrid(UniLockObjectType.UniLockTimeTable, true), GridControl_CellDoubleclicked);
            ValgbareTidstabeller.DragType = (int)UniLockObjectType.UniLockTimeTable;
            // Single selection guarantees that AddSelectedKPoints and MoveSelectedTimeTable find
            // at most one row at SelectedRows[0].
            ValgbareTidstabeller.SelectionMode = SelectionMode.One;

            // The dual layout gives each row a control point part and a timetable part, which
            // CollectAdgangsRettigheder later reads back from the cell tags.
            ULXceedGridUtils.SetupGrid(ValgteKPunkter, gridFactory.GetDualUniLockTypeGrid(UniLockObjectType.UniLockControlPoint, UniLockObjectType.UniLockTimeTable, true, true), GridControl_CellDoubleclicked);
            ValgteKPunkter.DragType = (int)UniLockObjectType.UniLockControlPoint;
            // Both types are accepted here; ValgteKPunkter_DragDrop uses the carried DropType to
            // tell a timetable change from a control point add.
            ValgteKPunkter.AllowedDropTypes.Add((int)UniLockObjectType.UniLockControlPoint);
            ValgteKPunkter.AllowedDropTypes.Add((int)UniLockObjectType.UniLockTimeTable);

            // The used-by grid allows one selection, which the jump button works on, and searches
            // on column 2 as the operator types.
            ULXceedGridUtils.SetupGrid(UsedByList, gridFactory.GetUniLockUsedByGrid(true, true), GridControl_CellDoubleclicked);
            UsedByList.SelectionMode = SelectionMode.One;
            UsedByList.RowSearchEnabled   = RowSearchType.Any;
            UsedByList.RowSearchColumn    = 2;
        }

		#region Events

        /// <summary>
        /// Window settings for person groups are loaded before the base load runs.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)
        {
			LoadWindowSettings(UniLockObjectType.UniLockPersonGroup);
			base.OnLoad(eventArgs);
        }

        /// <summary>
        /// Index 1 is taken from the base tab control as it stands when this override runs.
        /// </summary>
        protected override void CustomiseBaseControls()
        {
            //Fjern navigator fanen
            this.tabControl_Base1.TabPages.RemoveAt(1);
        }

        /// <summary>
        /// Empty override: this form shows or hides no edit controls here.
        /// </summary>
        protected override void ShowEditControls(bool showControl)
        {
        }

        /// <summary>
        /// Prepares either a blank group or a copy of the current one; returns false only when a
        /// copy is asked for and the current group was never saved.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // A copy needs persisted data to load the person list from, so an unsaved group cannot
            // be copied.
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
                return false;

            if (copyStateFromCurrentSet)
            {
                // Persons are loaded first so the copy carries the stored membership even if the
                // persons tab was never opened.
                LoadAndPopulatePersons();
                if (m_PersonsInDatabase != null)
                    m_PersonsCurrentlySelected = new List<long>(m_PersonsInDatabase);

				// The group OID and each right's GroupOid are zeroed, so the copied set carries no
				// oid of the source group while keeping its name, note, rights and persons.
				m_EditGroup.OID = 0;

	            foreach (var doorAccessRight in m_DoorAccessRights)
		            doorAccessRight.GroupOid = 0;
            }            
            else
            {
                // Blank path: every list starts empty rather than null, so the Collect methods and
                // PopulateAccessRights can run on a new group without checks.
                m_EditGroup = new dbPersonGruppe { ObjectName = string.Empty };
	            m_DoorAccessRights  = new List<dbGroupControlPointAccessRight>();
				m_PersonsInDatabase = new List<long>();
                m_PersonsCurrentlySelected = new List<long>();
                m_UsedByObjects = new UsedByObjects();
            }            
			// Both paths get a new Guid, so a copy never shares its Guid with the source group.
			m_EditGroup.Guid = Guid.NewGuid();
	        return true;
        }

        /// <summary>
        /// Saves the group if it is new or dirty; returns OK at once for a persisted, unchanged
        /// group, and Error when collecting fails.
        /// </summary>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            var returnResult = UniLockDBResult.OK;

            if (m_ObjectPersisted && !IsDirty)
                return returnResult;

            // Single ampersands make all three collectors run even when one fails, so the group,
            // its control point rights and its note are all read before the result is judged.
            if (!  (CollectGruppe() & CollectAdgangsRettigheder() & CollectNote()  ))
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_EditGroup.OID);
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                return UniLockDBResult.Error;
            }

            // Persons are collected separately because loading them may need the server; a failure
            // here gets its own message.
            if (!CollectPersoner())
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_EditGroup.OID);
                ShowMessageBox(AdgangsEditorResources.ObjectGroups_OnAccept_Gruppen_kunne_ikke_gemmes, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                return UniLockDBResult.Error;
            }

            // One call saves the group, its person list and its control point rights together and
            // returns the OID the server assigned.
            var res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Grupper(SessionInfo, m_EditGroup, m_PersonsInDatabase, m_DoorAccessRights, out var newGruppeOid);
            if (res.IsOk)
            {
                // The new OID is stored before the selection list is changed, so m_SelectedObject
                // points at the saved group.
                m_EditGroup.OID = newGruppeOid;
                
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                
                m_SelectedObject.Change(m_EditGroup.OID, m_EditGroup.ObjectName);
                
                // Clearing IsDirty last means a second Accept with no further edits returns early.
                IsDirty = false;
            }
            else
            {
                // Only Error severity is traced; every failure still goes to ShowPersistenceError.
                if (res.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                }
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Accept, res, m_EditGroup);
            }

            return res;
        }

        /// <summary>
        /// After the base creates the new object, the group tabs are enabled for editing.
        /// </summary>
        protected override void OnAdd(object sender, EventArgs eventArgs)
        {
            base.OnAdd(sender, eventArgs);
            SetTabControlStatus(tab_Group, true);
        }

        /// <summary>
        /// Order of checks: operator right, then confirmation, then whether the group exists on the
        /// server; an unsaved group is confirmed but never sent for deletion.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs eventArgs)
        {
            if (!CheckOperatorCanCreateOrDelete)
                return;
            if (!ConfirmDeleteObject())
                return;
            if (!m_ObjectPersisted)
                return;

            var res = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditGroup, true);
            if (res.IsOk)
            {
                // PostDeleteObject removes the entry and may clear the name when the list ends
                // empty.
                PostDeleteObject(m_SelectedObject.OID);
            }
            else
            {
                if (res.FailSeverity == FunctionFailSeverity.Error)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"UniLockDBRes  {res}"));
                }
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, res, m_EditGroup);
            }
        }

        /// <summary>
        /// The selection copy is reset before the base undo so the persons view is rebuilt from the
        /// stored list rather than the edited one.
        /// </summary>
        protected override void OnUndo(object sender, EventArgs e)
        {
            if (m_PersonsInDatabase != null)
                m_PersonsCurrentlySelected = new List<long>(m_PersonsInDatabase);
            base.OnUndo(sender, e);
        }

        /// <summary>
        /// Closes the base child forms and then the group print form; SingleOrDefault throws if
        /// more than one print form is open.
        /// </summary>
        protected override void CloseChildForms(object sender)
        {
            base.CloseChildForms(sender);

            var printForm = Application.OpenForms.OfType<ObjectPrintGroups>().SingleOrDefault();
            printForm?.Close();
        }

        /// <summary>
        /// Reacts to changes of other objects by updating cached name maps and refreshing only what
        /// is affected; local unsaved edits are not overwritten.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            var repopulate = false;

            switch (objectType)
            {
                case UniLockObjectType.UniLockPerson:
                    PersonEdited(changeType, oid, objectName);

                    // The persons tab reloads only for an unchanged group with no pending burst
                    // refresh, so operator edits in the selector survive.
                    if (IsEditObjectAvailableAndUnchanged && !m_PersonsDirty)
                        UpdatePersonsTab(forced: true);
                    break;

                case UniLockObjectType.UniLockControlPoint:
                    // A deleted control point leaves both the name map and the group's rights, so
                    // it cannot reappear in either grid or be saved again.
                    if (changeType == ObjectChangedEvent.Deleted)
                    {
                        m_AllDoorsOidAndName.Elements.Remove(oid);
                        m_DoorAccessRights = m_DoorAccessRights.Where(x => x.ControlPointOid != oid).ToList();
                    }
                    else
                    {
                        // Indexer assignment adds a new control point or renames an existing one.
                        m_AllDoorsOidAndName.Elements[oid] = objectName;
                    }
                    // The shown flag is cleared before the forced update, so if another tab is
                    // open the grids are rebuilt on the next visit to this tab.
                    m_AccessRightsShown = false;
                    UpdateAccessRightsTab(forced: true);
                    break;

                case UniLockObjectType.UniLockTimeTable:
                    // Only the timetable grid is refreshed; control point rows keep the timetable
                    // names they were built with.
                    PopulateTimeTables();
                    break;

                case UniLockObjectType.UniLockPersonGroup:
                    // Another change to this same group triggers a reload from the server, but
                    // only when nothing is being edited locally.
                    repopulate = IsEditObjectAvailableAndUnchanged && oid == m_EditGroup.OID;
                    break;

                case UniLockObjectType.UniLockPersonGroupUsedBy:
                    if (IsEditObjectAvailableAndUnchanged && !m_UsedByDirty)
                        UpdateUsedByTab(forced: true);
                    break;
            }

            // The reload runs after the switch so the base handling and the cache updates above
            // happen first.
            if (repopulate)
                PopulateForEdit(m_EditGroup.OID, true, out _);
        }

	    /// <summary>
	    /// Keeps the person caches in step with person changes; the null-conditional access lets it
	    /// run before any person data has been loaded.
	    /// </summary>
	    private void PersonEdited(ObjectChangedEvent changeType, long oid, string objectName)
	    {
		    switch (changeType)
		    {
			    // New and Updated share the indexer assignment, which adds or overwrites the name.
			    case ObjectChangedEvent.New:
			    case ObjectChangedEvent.Updated:
				    if (m_AllPersonsOidAndName?.Elements != null)
					    m_AllPersonsOidAndName.Elements[oid] = objectName;
				    break;
			    // A deleted person is removed from the name map, the stored list and the working
			    // selection, so it is neither shown nor saved.
			    case ObjectChangedEvent.Deleted:
				    m_AllPersonsOidAndName?.Elements?.Remove(oid);
				    m_PersonsInDatabase?.Remove(oid);
				    m_PersonsCurrentlySelected?.Remove(oid);
				    break;
		    }
	    }

        /// <summary>
        /// True when a group is loaded and has no unsaved edits; refreshes guarded by it cannot
        /// discard operator input.
        /// </summary>
        private bool IsEditObjectAvailableAndUnchanged => m_EditGroup != null && !IsDirty;
        #endregion Events

        #region Populate

        /// <summary>
        /// Fills the base navigation dictionary with person groups.
        /// </summary>
        protected override UniLockDBResult GetOidDictionary()
	    {
		    return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.UniLockPersonGroup);
	    }
        /// <summary>
        /// Loads the name maps for control points, timetables and persons; it stops at the first
        /// failing call and returns that result, leaving the later maps unloaded.
        /// </summary>
        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {

            // The base result may also be an empty result, but the three calls below must each be
            // fully OK.
            var dbRes = base.LoadAdditionalOidDictionaries();
            if (!dbRes.IsOkOrEmptyResult)
                return dbRes;

            dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AllDoorsOidAndName,     UniLockObjectType.UniLockControlPoint);
            if (!dbRes.IsOk)
                return dbRes;

            dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary, UniLockObjectType.UniLockTimeTable);
            if (!dbRes.IsOk)
                return dbRes;

            dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_AllPersonsOidAndName,   UniLockObjectType.UniLockPerson);
            if (!dbRes.IsOk)
                return dbRes;

            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Loads a group into the form; with fetchFromServer false or oid 0 it only repopulates
        /// from the fields already in memory.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.None;
            var res = false;

            try
            {
                // m_Populating stays true for the whole load and is cleared in finally, even on
                // the early return or an exception.
                m_Populating = true;

                if (fetchFromServer && (oid != 0))
                {
                    // The group and its control point rights come in one call; persons and used-by
                    // are loaded later when their tabs are shown.
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_Grupper(oid, out m_EditGroup, out m_DoorAccessRights);
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  UniLockDBRes  {3}", GetType().Name, MethodBase.GetCurrentMethod().Name, oid, dbRes);
                        return false;
                    }
                    m_ObjectPersisted = true;
                }
                
	            // res becomes false if either the time stamps or the note fail, and then dbRes is
	            // set to None below.
	            res = PopulateTimeStamps();
				res &= PopulateNote();

	            // All per-tab flags are reset so the previous group's grids are not mistaken for
	            // this one's, then UpdateDirtyTabPages fills the tab that is open.
	            m_AccessRightsShown = false;
	            SetPersonDirty(false);
	            m_PersonsDataLoaded = false;

	            m_UsedByShown = false;
	            SetUsedByDirty(false);
	            UpdateDirtyTabPages();
					
				if (!res)
					dbRes = UniLockDBResult.None;

	            // Filling the controls must not count as an edit, so IsDirty is cleared after all
	            // population.
	            IsDirty   = false;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo($"Exception  {ex}"));
                res = false;
            }
            finally
            {
                m_Populating = false;
            }

            AdjustPersistenceButtons();

            return res;
        }

        /// <summary>
        /// Loads the stored person list for a saved group and shows it; for a new group (OID 0) it
        /// skips the server and shows an empty selection.
        /// </summary>
        private bool LoadAndPopulatePersons()
        {
            var res = true;

            if (m_EditGroup.OID != 0)
	            res = ULServiceClient.UniqueInstance.Data.LoadPersonsInGroup(m_EditGroup.OID, out m_PersonsInDatabase).IsOk;

            if (res)
            {
                // A null list from the server or an unloaded new group becomes empty, so callers
                // can clear and copy it safely.
                if (m_PersonsInDatabase == null)
                    m_PersonsInDatabase = new List<long>();

                m_PersonsCurrentlySelected = new List<long>(m_PersonsInDatabase);

                PopulatePersons();
                m_PersonsDataLoaded = true;
                SetPersonDirty(false);
            }
            else
            {
                // On failure the view is cleared and the persons tab marked dirty, which shows
                // btnUpdate so the operator can retry.
                ClearPersons();
                m_PersonsDataLoaded = false;
                SetPersonDirty(true);
            }

            return res;
        }

        /// <summary>
        /// Fills the timetable grid from the cached timetable map, passing
        /// SpecialTimetables.Ubegrænset to the base helper.
        /// </summary>
        private void PopulateTimeTables()
	    {
			PopulateGridWithTidstabeller(ValgbareTidstabeller, TimeTablesOidDictionary, SpecialTimetables.Ubegrænset);
	    }

	    protected override IdbBaseTypeDOM GetObjectToEdit()
        {
	        return m_EditGroup;
        }

        /// <summary>
        /// Returns the timetable oid paired with the control point, or 0 when the group has no
        /// right for it, since FirstOrDefault on long gives 0.
        /// </summary>
        private long IsKPunktSelectedWithTimetable(long controlPointOid)
        {
            return m_DoorAccessRights.Where(ar => ar.ControlPointOid == controlPointOid).Select(ar => ar.TimeTableOid).FirstOrDefault();
        }

        /// <summary>
        /// Oid 1 gets the resource text DEFAULT_TEXT_ALWAYS; other oids come from the timetable
        /// map, and an unknown oid gives an empty string.
        /// </summary>
        private string LookupTimetableName(long timetableOid)
        {
            if (timetableOid == 1)
                return UnilockResources.DEFAULT_TEXT_ALWAYS;

            return !TimeTablesOidDictionary.Elements.TryGetValue(timetableOid, out var val) ? string.Empty : val;
        }

        /// <summary>
        /// Rebuilds both control point grids from the full control point map and the group's
        /// rights, keeping the operator's row selection across the rebuild.
        /// </summary>
        private void PopulateAccessRights()
        {
            try
            {
                var kPointImageIndex  = ImageIndexFromType(UniLockObjectType.UniLockControlPoint);
                var timetableImageIndex   = ImageIndexFromType(UniLockObjectType.UniLockTimeTable);

                var kPointImage  = ImageListBase.Images[kPointImageIndex];
                var timetableImage   = ImageListBase.Images[timetableImageIndex];

                // Selections are saved before the rows are removed, because removing rows discards
                // them.
                var selectionValgteKPunkter = GridSelectionMemory.SaveSelection(ValgteKPunkter);
                var selectionValgbareKPunkter = GridSelectionMemory.SaveSelection(ValgbareKPunkter);

                ValgteKPunkter.RemoveAllRows();
                ValgbareKPunkter.RemoveAllRows();

                // Example: map {5:"A", 7:"B"} with one right (7, timetable 3) puts B with
                // timetable 3's name into ValgteKPunkter and A alone into ValgbareKPunkter.
                foreach (var dbKeyVal in m_AllDoorsOidAndName.Elements) 
                {
                    var timetableOid = IsKPunktSelectedWithTimetable(dbKeyVal.Key);
                    if (timetableOid != 0)
                    {
                        var timetablevalue = LookupTimetableName(timetableOid);
                        ValgteKPunkter.CreateAndAddRow(new DataRowValues(
                                new DataCellValues(dbKeyVal.Key,    new object[] {kPointImage,     dbKeyVal.Value}),
                                new DataCellValues(timetableOid,    new object[] {timetableImage,  timetablevalue})
                            ));
                    }
                    else
                    {
                        ValgbareKPunkter.CreateAndAddRow(new DataRowValues(
                                new DataCellValues(dbKeyVal.Key,    new object[] {kPointImage,     dbKeyVal.Value})
                            ));
                    }
                }
                // Called after all rows are added.
                ValgteKPunkter.SetCopyContent();

                selectionValgteKPunkter.RestoreSelection();
                selectionValgbareKPunkter.RestoreSelection();

                // Button state and counts are refreshed after the selection is restored, so they
                // match what is shown.
                AdjustSelectUnselectDirectRightsButtons();
                ShowNumberOfDoorsAndTimeTables();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private void PopulatePersons()
        {
            try
            {
                // The view receives the full person map and the selected oids and works out the
                // available set itself.
                m_PersonsSelectionView.Init(m_AllPersonsOidAndName.Elements, m_PersonsCurrentlySelected);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private void ClearPersons()
        {
            try
            {
                m_PersonsSelectionView.Clear();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        private bool PopulateNote()
        {
            var res = true;
            try
            {
                // Tag and Text both receive the loaded note, so Tag keeps the value as loaded
                // while Text is edited.
                textBox_Notat.Tag = textBox_Notat.Text = m_EditGroup.Note;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
                res = false;
            }
            return res;
        }
        #endregion Populate

        #region Collect

        /// <summary>
        /// Copies the name box into the group; GruppeType is always set to 1 on save.
        /// </summary>
        private bool CollectGruppe()
        {
            m_EditGroup.ObjectName = tbObjectName.Text;
            m_EditGroup.GruppeType = 1;
            return true;
        }

        /// <summary>
        /// Rebuilds m_DoorAccessRights from the rows in ValgteKPunkter, filling the grids first if
        /// this tab was never shown.
        /// </summary>
        private bool CollectAdgangsRettigheder()
        {
            if (!m_AccessRightsShown)
                PopulateAccessRights();

            // Clearing first means rows removed from the grid are also removed from the saved
            // rights.
            m_DoorAccessRights.Clear();

            // The oids are read back from cell tags; a tag that is not a long makes the cast
            // throw.
            foreach (DataRow row in ValgteKPunkter.DataRows)
            {
                var accessRight = new dbGroupControlPointAccessRight
                {
                    GroupOid        = m_EditGroup.OID,
                    ControlPointOid = (long)row.Cells[1].Tag,
                    TimeTableOid    = (long)row.Cells[3].Tag
                };

                m_DoorAccessRights.Add(accessRight);
            }
            return true;
        }

        /// <summary>
        /// Refills m_PersonsInDatabase from the selection view, loading the stored list first if it
        /// was never read.
        /// </summary>
        private bool CollectPersoner()
        {
            var res = true;

            if(!m_PersonsDataLoaded)
                res = LoadAndPopulatePersons();
            if (!res)
                return false;

            // The list is emptied before Persist; when Persist returns false it stays empty and
            // true is still returned.
            m_PersonsInDatabase.Clear();

            if (m_PersonsSelectionView.Persist(out var selectedPersons))
            {
                foreach (var personOid in selectedPersons)
                    m_PersonsInDatabase.Add(personOid);
            }

            return res;
        }

        private bool CollectNote()
        {
            m_EditGroup.Note = textBox_Notat.Text;
			return true;
        }

        #endregion Collect

        #region Update(after operation)

        /// <summary>
        /// Enables the add/remove buttons and shows selection counts; without the operator's Assign
        /// right on access rights it returns and leaves the buttons as they are.
        /// </summary>
        private void AdjustSelectUnselectDirectRightsButtons()
		{
			var sess = OperatorSession.CurrentSession;
			if (!sess.Permissions.CompliesWithAccessRight(UniLockObjectType.UniLockPersonGroup, UniLockObjectType.UniLockAccessRight, AccessRight.Assign))
				return;

			// Example: three rows selected in ValgbareKPunkter enable the add button and show "3"
			// above it; zero hides the count.
			btnAddAccessRight.Enabled = ValgbareKPunkter.SelectedRows.Count > 0;
            lblAddDoorCount.Visible = ValgbareKPunkter.RowsSelected > 0;
			lblAddDoorCount.Text = ValgbareKPunkter.RowsSelected.ToString();

			btnRemoveAccessRight.Enabled = ValgteKPunkter.SelectedRows.Count > 0;
            lblRemoveDoorCount.Visible = ValgteKPunkter.RowsSelected > 0;
			lblRemoveDoorCount.Text = ValgteKPunkter.RowsSelected.ToString();
		}

        private void ButtonGrupperAdgangsrettigheder4Click(object sender, EventArgs eventArgs)
        {
            AddSelectedKPoints();
        }

        private void ButtonGrupperAdgangsrettigheder5Click(object sender, EventArgs eventArgs)
        {
            RemoveSelectedKPoints();
        }

        /// <summary>
        /// Writes the row counts of the three grids into the resource format strings.
        /// </summary>
        private void ShowNumberOfDoorsAndTimeTables()
        {
            lblSelectedNumberOfDoorsAndTimeTables.Text = string.Format(AdgangsEditorResources.ObjectPerson_SelectedNumberOfDoorsAndTimeTables, ValgteKPunkter.NumberOfRows);
            lblAvailableNumberOfDoors.Text             = string.Format(AdgangsEditorResources.ObjectPerson_AvailableNumberOfDoors, ValgbareKPunkter.NumberOfRows);
            lblAvailableNumberOfTimeTables.Text        = string.Format(AdgangsEditorResources.ObjectPerson_AvailableNumberOfTimeTables, ValgbareTidstabeller.NumberOfRows);
        }

        /// <summary>
        /// Runs when an interval passes with no object changes; a refresh held back during a burst
        /// of changes is carried out now.
        /// </summary>
        void OnNoObjectChangedPerInterval()
        {
            if (m_PersonsDirty)
            {
                // Both refreshes are driven by the persons flag; the used-by reload also requires
                // an unchanged group.
                btnUpdate_Click(null, EventArgs.Empty); // Start update dataen på personfanen
                btnUpdateUsedBy_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// During a burst of changes the tabs are not reloaded on each change; they are only marked
        /// dirty and their update buttons are shown.
        /// </summary>
        private void OnManyObjectChangesPerInterval()
        {
            if(IsEditObjectAvailableAndUnchanged)
            {
                SetPersonDirty(true);
                SetUsedByDirty(true);
            }
        }

        /// <summary>
        /// Jumps to the control point selected in ValgteKPunkter.
        /// </summary>
        private void JumpToValgteKPunkterClick(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(ValgteKPunkter, UniLockObjectType.UniLockControlPoint, 0);
        }

        private void JumpToValgbareKPunkterClick(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(ValgbareKPunkter, UniLockObjectType.UniLockControlPoint, 0);
        }

        /// <summary>
        /// Jumps to the timetable selected in ValgbareTidstabeller.
        /// </summary>
        private void JumpToTimetable1Click(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(ValgbareTidstabeller, UniLockObjectType.UniLockTimeTable, 0);
        }

        /// <summary>
        /// Moves the selected rows of ValgteKPunkter back to ValgbareKPunkter; the timetable of
        /// each row is dropped and only the control point oid and name go across.
        /// </summary>
        private void RemoveSelectedKPoints()
        {
            if (ValgteKPunkter.SelectedRows.Count == 0)
                return;

            var imageIndex = ImageIndexFromType(UniLockObjectType.UniLockControlPoint);
            var image      = ImageListBase.Images[imageIndex];
            
            var newSelectedValgbareKPunkter = new List<DataRow>();
            foreach (var selectedRow in ValgteKPunkter.SelectedRows)
            {
                // The new row reuses the oid tag and name from cell 1 of the selected row, so the
                // control point keeps its identity.
                var newSelectedValgbareKpunktRow = ValgbareKPunkter.CreateAndAddRow(
                    new DataRowValues(new DataCellValues(((DataRow)selectedRow).Cells[1].Tag, new object[] { image, ((DataRow)selectedRow).Cells[1].Value })));

                newSelectedValgbareKPunkter.Add(newSelectedValgbareKpunktRow);
            }

            //Select the row we have been moving across, to make it simpler to move back if this is a mistake
            ValgbareKPunkter.ClearSelection();
            // The count check keeps the index Count - 1 valid.
            if (newSelectedValgbareKPunkter.Count > 0)
            {
                foreach (var row in newSelectedValgbareKPunkter)
                    row.IsSelected = true;

                ValgbareKPunkter.CurrentRow = newSelectedValgbareKPunkter[newSelectedValgbareKPunkter.Count - 1]; // This will ensure that the visual grid scroll to the selected row.
            }

            // The source rows are removed only after all copies exist, because the loop reads from
            // the selected rows.
            ValgteKPunkter.RemoveSelectedRows();
            OnDirtyCheck(null, EventArgs.Empty);
            ShowNumberOfDoorsAndTimeTables();
        }

        /// <summary>
        /// Moves the selected rows of ValgbareKPunkter into ValgteKPunkter, pairing every one of
        /// them with the one selected timetable.
        /// </summary>
        private void AddSelectedKPoints()
        {
            if (ValgbareKPunkter.SelectedRows.Count == 0)
                return;

            // With no time table chosen, the first one in the list is used; without any time
            // table no door is added.
            if (ValgbareTidstabeller.RowsSelected == 0 && ValgbareTidstabeller.NumberOfRows > 0)
                ValgbareTidstabeller.DataRows[0].IsSelected = true;
            // Reached with nothing selected only when the timetable grid has no rows; then no
            // control point is moved.
            if (ValgbareTidstabeller.RowsSelected == 0)
                return;
                
            var kPointImageIndex   = ImageIndexFromType(UniLockObjectType.UniLockControlPoint);
            var timetableImageIndex = ImageIndexFromType(UniLockObjectType.UniLockTimeTable);

            var kPointImage   = ImageListBase.Images[kPointImageIndex];
            var timetableImage = ImageListBase.Images[timetableImageIndex];

            var newSelectedValgteKPunkter = new List<DataRow>();
            // Single selection on the timetable grid makes the row at index 0 the chosen
            // timetable.
            var selectedTimeTableRow = ValgbareTidstabeller.SelectedRows[0] as DataRow;
            if (selectedTimeTableRow == null) return;
            foreach (var selectedRow in ValgbareKPunkter.SelectedRows)
            {
                // Each new row gets the control point's tag and name and the timetable's tag and
                // name; example: two control points with timetable T selected give two rows, both
                // paired with T.
                var newSelectedValgteKpunktKPunktRow = ValgteKPunkter.CreateAndAddRow(new DataRowValues(
                        new DataCellValues(((DataRow)selectedRow).Cells[1].Tag, new object[] { kPointImage, ((DataRow)selectedRow).Cells[1].Value }),
                        new DataCellValues(selectedTimeTableRow.Cells[1].Tag, new object[] { timetableImage, selectedTimeTableRow.Cells[1].Value })));

                newSelectedValgteKPunkter.Add(newSelectedValgteKpunktKPunktRow);                
            }
            
            //Select the row we have been moving across, to make it simpler to move back if this is a mistake
            ValgteKPunkter.ClearSelection();
            if (newSelectedValgteKPunkter.Count > 0)
            {
                foreach (var row in newSelectedValgteKPunkter)
                    row.IsSelected = true;

                ValgteKPunkter.CurrentRow = newSelectedValgteKPunkter[newSelectedValgteKPunkter.Count - 1]; // This will ensure that the visual grid scroll to the selected row.
            }

            // The source rows are removed after the copies are made, and the dirty check and
            // counts follow so the buttons and labels match.
            ValgbareKPunkter.RemoveSelectedRows();
            OnDirtyCheck(null, EventArgs.Empty);
            ShowNumberOfDoorsAndTimeTables();
        }

        /// <summary>
        /// Gives every selected row in ValgteKPunkter the timetable selected in
        /// ValgbareTidstabeller, choosing the first timetable when none is selected.
        /// </summary>
        private void MoveSelectedTimeTable()
        {
            if (ValgbareTidstabeller.RowsSelected == 0)
                ValgbareTidstabeller.DataRows[0].IsSelected = true;
            
	        var selectedTimeTableRow = ValgbareTidstabeller.SelectedRows[0] as DataRow;
            if (selectedTimeTableRow == null) return;
            foreach (var selectedRow in ValgteKPunkter.SelectedRows)
            {
                // We exploit that the db oid is stored as the tag as well, so it doesnt have to be predetermined that oid is on this row index
                ((DataRow)selectedRow).Cells[2].Tag = selectedTimeTableRow.Cells[1].Tag; // Update the oid of the timetable in the db row
                // ChangeCell rewrites the visible timetable cell and its tag from the chosen
                // timetable row.
                ValgteKPunkter.ChangeCell((DataRow)selectedRow, new DataCellValue(3, selectedTimeTableRow.Cells[1].Tag, selectedTimeTableRow.Cells[1].Value)); // Update the grid and the tag is updated in change
            }

            // The change counts as an edit, so the dirty check enables saving.
            OnDirtyCheck(null, EventArgs.Empty);
        }
        #endregion Update(after operation)

        #region Events

        /// <summary>
        /// Runs once the form is shown: loads the name maps, then the navigation lists, then the
        /// timetable grid, which needs the timetable map from the first step, and finally selects
        /// an object.
        /// </summary>
        private void EditFormGrupperShown(object sender, EventArgs eventArgs)
        {
            try
            {
				//Sets the right(s) to see the control
                AccessPanelAccessRights.DisplayRight = PageRight.Show;
                AccessPanelPersons.DisplayRight = PageRight.Show;

                // Button handlers are wired before any data is loaded.
                SetupButtonHandlers();


                var dbRes = LoadAdditionalOidDictionaries();
                
                // DoEvents lets the form repaint between the server calls.
                Application.DoEvents();

                if (dbRes != UniLockDBResult.OK)
                    ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace6 +  @" Grupper:Form_Load", UnilockResources.ERROR_DURING_OPERATION,MessageBoxButtons.OK, MessageBoxIcon.Error, null);


                dbRes = PopulateObjectNavigationCtrls();

                Application.DoEvents();

                if (dbRes != UniLockDBResult.OK)
                    ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + @" Grupper:Form_Load", UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error, null); 


                PopulateTimeTables();
                SetTabControlStatus();

                // A nonzero JumpOID opens that group directly; otherwise the first group in the
                // list is selected.
                if (JumpOID != 0)
                {
                    WindowManager.ShowObjectForm(JumpOID, ObjectViewKind.GridAndEditFormW);
                }
                else
                {
                    SelectFirstObject();
                }
            }
            catch { }

        }

        /// <summary>
        /// Removes the Editor handlers added in the constructor.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
			Editor.ManyObjectChangesPerInterval -= OnManyObjectChangesPerInterval;
            Editor.NoObjectChangedPerInterval -= OnNoObjectChangedPerInterval;
        }

        #endregion Events

		#region Settings - operator settings

		/// <summary>
		/// Applies the base tab enabling rules to this form's group tab control.
		/// </summary>
		protected override void SetTabControlStatus()
		{
			SetTabControlStatus(tab_Group);
		}

		/// <summary>
		/// Saves splitter positions of every tab and the column state of ValgteKPunkter and
		/// UsedByList with the operator settings.
		/// </summary>
		public override void GetOperatorSettings(OperatorSettings settings)
		{
			base.GetOperatorSettings(settings);

			OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_PersonsB);
			OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_PersonsA);

			OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_ControlpointsTimetablesC);
			OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_ControlpointsTimetablesB);
            OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_ControlpointsTimetablesA);
	        OperatorSettingsUiExtensions.SaveGridState(settings, ValgteKPunkter);
			
			OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_UsedBy);
			OperatorSettingsUiExtensions.SaveGridState(settings, UsedByList);
		}

		/// <summary>
		/// Restores the saved splitters and grid states, and after each tab's containers are
		/// restored resizes that tab's panel so the panel width matches the restored splitters.
		/// </summary>
		public override void SetOperatorSettings(OperatorSettings settings)
		{
			base.SetOperatorSettings(settings);

			OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_PersonsB);
			OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_PersonsA);
			ResizeBaseControlGridView(p_Persons, GetBaseControlWidthPersonsView(), true);


			OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_ControlpointsTimetablesC);
			OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_ControlpointsTimetablesB);
            OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_ControlpointsTimetablesA);
	        OperatorSettingsUiExtensions.LoadGridState(settings, ValgteKPunkter);
			ResizeBaseControlGridView(p_AccessRights, GetBaseControlWidthAccessrightsView(), true);

			OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_UsedBy);
			OperatorSettingsUiExtensions.LoadGridState(settings, UsedByList);
			ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
		}

		#endregion

		#region DragDrop handling

        /// <summary>
        /// While a timetable is dragged over ValgteKPunkter, the row under the pointer becomes the
        /// only selected row, showing which control point the drop will change.
        /// </summary>
        private void ValgteKPunkter_DragOver(object sender, DragEventArgs eventArgs)
        {
            var dragData = eventArgs.Data.GetData(typeof(ULXceedDragItemType)) as ULXceedDragItemType;
            // Only timetable drags get this feedback; control point drags leave the selection as
            // it is.
            if (dragData != null && (dragData.DropType == (int)UniLockObjectType.UniLockTimeTable))
            {
                try
                {
                    var clientPosition = ValgteKPunkter.PointToClient(new Point(eventArgs.X, eventArgs.Y));
                
                    // The point is converted to grid coordinates first; a pointer over a header or
                    // empty space gives no DataCell, and the selection is cleared.
                    var visualGridDataCell = ValgteKPunkter.GetVisualGridElementAtPoint(clientPosition) as DataCell;
                    var selectedRowUnderMouse = visualGridDataCell?.ParentRow;
                    if (selectedRowUnderMouse == null)
                    {
                        ValgteKPunkter.ClearSelection();
                    }
                    else if ((selectedRowUnderMouse.IsSelected == false) || (ValgteKPunkter.CurrentRow != selectedRowUnderMouse))
                    {
                        //Update the user feedback on what will be dragged
                        ValgteKPunkter.ClearSelection();
                        selectedRowUnderMouse.IsSelected = true;
                        ValgteKPunkter.CurrentRow = selectedRowUnderMouse; // This will ensure that the visual grid scroll to the selected row.
                    }
                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                }
            }
        }

		/// <summary>
		/// A timetable dropped on a row replaces that row's timetable; a control point dropped
		/// anywhere adds the rows selected in ValgbareKPunkter.
		/// </summary>
		private void ValgteKPunkter_DragDrop(object sender, DragEventArgs eventArgs)
		{
			var dragData = eventArgs.Data.GetData(typeof(ULXceedDragItemType));
			if (dragData != null)
			{
				var data = dragData as ULXceedDragItemType;
				if (data != null && (data.DropType == (int)UniLockObjectType.UniLockTimeTable))
				{
					try
					{
                        var clientPosition = new Point(eventArgs.X, eventArgs.Y);
                        var screenPosition = ValgteKPunkter.PointToClient(clientPosition);
                        
                        var gridRow = ValgteKPunkter.GetVisualGridElementAtPoint(screenPosition);
                        // A drop outside any grid element does nothing; a drop on a non-cell
                        // element clears the selection and moves the timetable to no rows.
                        if (gridRow != null)
                        {
                            ValgteKPunkter.ClearSelection();

                            if (gridRow is DataCell dataCell)
                            {
	                            dataCell.ParentRow.IsSelected = true;
                            }

                            // MoveSelectedTimeTable works on the selection just set, so it changes
                            // only the row the drop landed on.
                            MoveSelectedTimeTable();
                        }
                    }
                    catch {}
				}
				else if (data != null && (data.DropType == (int)UniLockObjectType.UniLockControlPoint))
				{
					// The dropped data is not read here; the rows still selected in
					// ValgbareKPunkter are the ones moved.
					AddSelectedKPoints();
				}
			}
		}

		/// <summary>
		/// Any drop accepted by ValgbareKPunkter moves the rows selected in ValgteKPunkter back.
		/// </summary>
		private void ValgbareKPunkter_DragDrop(object sender, DragEventArgs e)
		{
			RemoveSelectedKPoints();
		}

		/// <summary>
		/// Both control point grids share this handler, so the add and remove buttons follow any
		/// selection change.
		/// </summary>
		private void KPunkter_SelectedRowsChanged(object sender, EventArgs e)
		{
			AdjustSelectUnselectDirectRightsButtons();
		}

		#endregion DragDrop handling

        #region Others

        /// <summary>
        /// When the list is empty after a delete, the group name is cleared.
        /// </summary>
        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);

            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
                m_EditGroup.ObjectName = String.Empty;
        }

        /// <summary>
        /// Switching tabs fills the newly selected tab if it has not been loaded for the current
        /// group.
        /// </summary>
        private void tabControl_Grupper1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!(sender is TabControl))
                return;

            UpdateDirtyTabPages();
        }

        /// <summary>
        /// Each method checks the selected tab itself, so in effect only the visible tab is filled.
        /// </summary>
        private void UpdateDirtyTabPages()
        {
            UpdateAccessRightsTab();
            UpdatePersonsTab();
            UpdateUsedByTab();
        }

        /// <summary>
        /// Fills the control point grids the first time the tab is shown for a group, or always
        /// when forced; the shown flag is set only while this tab is selected.
        /// </summary>
        private void UpdateAccessRightsTab(bool forced = false)
        {
            if (SelectedTabPage == TabPageTypeGroup.AccessRights)
            {
                if (!m_AccessRightsShown || forced)
                    PopulateAccessRights();

                m_AccessRightsShown = true;
            }
        }

        /// <summary>
        /// Loads persons when the tab is selected and they are not yet loaded, or always when
        /// forced.
        /// </summary>
        private void UpdatePersonsTab(bool forced = false)
        {
            if ((SelectedTabPage == TabPageTypeGroup.Persons) && (!m_PersonsDataLoaded || forced))
            {
                LoadAndPopulatePersonsWithErrorDialog();
            }
        }

        /// <summary>
        /// Wraps LoadAndPopulatePersons with a trace and an error box for calls made from the UI.
        /// </summary>
        private void LoadAndPopulatePersonsWithErrorDialog()
        {
            if (!LoadAndPopulatePersons())
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_EditGroup.OID);
                ShowMessageBox(AdgangsEditorResources.ObjectGroups_Personer_kunne_ikke_hentes_fra_databasen__Prøv_at_genopfriske_listen, AdgangsEditorResources.ObjectBase_FetchErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, null);
            }
        }

        /// <summary>
        /// Any tab other than the three named ones, including tpNote, maps to Note.
        /// </summary>
        private TabPageTypeGroup SelectedTabPage
        {
            get { return tab_Group.SelectedTab == tpAccessRights ? TabPageTypeGroup.AccessRights  :
                                        tab_Group.SelectedTab == tpPersons     ? TabPageTypeGroup.Persons  :
                                        tab_Group.SelectedTab == tpUsedBy      ? TabPageTypeGroup.UsedBy  :
                                                                                 TabPageTypeGroup.Note; }
        }
        #endregion

        /// <summary>
        /// The persons selector keeps its own dirty state, so it is ORed in after the base check
        /// before the save buttons are updated.
        /// </summary>
        protected override void OnDirtyCheck(object sender, EventArgs e)
        {
            base.OnDirtyCheck(sender, e);
            IsDirty |= m_PersonsSelectionView.IsDirty;
            AdjustPersistenceButtons();
        }

        private void UiOnPersonsSelectionUpdated(object sender, EventArgs e)
        {
            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// The selector passes the object type and id; the id is cast to long for the jump.
        /// </summary>
        private void UiOnJumpToObject(object sender, ObjectIdEventArgs e)
        {
            JumpToSelectedObject(e.ObjectType, (long)e.Id);
        }

        /// <summary>
        /// Builds the setups for the two persons grids: an icon column and a name column that fills
        /// half the width and searches on the name field.
        /// </summary>
        private ObjectSelectorSetup GetPersonsSelectionSetup()
        {
            var factory = new ULXceedGridSetupFactory();

            const int NAME_COLUMN_WIDTH_PERCENT = 50;
            var objectColumns = new List<ULXceedColumn>
            {
                factory.ColumnFactory.GetIconColumn("Image", 0),
                factory.ColumnFactory.GetTextColumn(OBJECT_GRID_FIELD_NAME, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.UniLockPerson), Xceed.Grid.SortDirection.None, ColumnSizeType.Fill, 0, NAME_COLUMN_WIDTH_PERCENT, 1)
            };

            // Each grid gets its own row template from the factory, while the column list is
            // shared by both setups.
            var setup1 = new ULXceedGridSetup(objectColumns, factory.GetDataRowTemplate(objectColumns, true, true), false, UniLockObjectType.UniLockPerson)
            {
                RowSearchType = RowSearchType.Any,
                RowSearchFieldName = OBJECT_GRID_FIELD_NAME
            };
            var setup2 = new ULXceedGridSetup(objectColumns, factory.GetDataRowTemplate(objectColumns, true, true), false, UniLockObjectType.UniLockPerson)
            {
                RowSearchType = RowSearchType.Any,
                RowSearchFieldName = OBJECT_GRID_FIELD_NAME
            };

            return new ObjectSelectorSetup(UniLockObjectType.UniLockPerson, setup1, setup2);
        }

        /// <summary>
        /// Opens the print form as a modal dialog preselected on the current group, or with no
        /// group when none is loaded.
        /// </summary>
        protected override void OnPrintObject(object sender, EventArgs e)
        {
            var personGrpUsageForm = new ObjectPrintGroups
            {
                InitialSelectedGroupOid = m_EditGroup?.OID,
                ShowInTaskbar = false
            };
            personGrpUsageForm.ShowDialog();
        }

        private void LoadAndPopulateUsedBy()
        {
            try
            {
                // The used-by grid shows the export and import exchanges of the loaded list.
                ULServiceClient.UniqueInstance.Data.LoadPersonGroupUsedBy(m_EditGroup.OID, out m_UsedByObjects);
                // The selection is saved before the rows are removed and restored after both
                // object types are added, so the operator keeps the selected row.
                var selection = GridSelectionMemory.SaveSelection(UsedByList);
                UsedByList.RemoveAllRows();
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.UniLockTimeTableUsedBy);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.UniLockAlarm);
                selection.RestoreSelection();
                // The jump button follows the restored selection.
                UpdateJumpButtonIconAndState(UsedByList, button_Tidstabeller_BrugesAf01);
                SetUsedByDirty(false);
                m_UsedByShown = true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// Keeps the flag and the visibility of btnUpdateUsedBy in step.
        /// </summary>
        private void SetUsedByDirty(bool dirty)
        {
            m_UsedByDirty = dirty;
            btnUpdateUsedBy.Visible = dirty;
        }

        /// <summary>
        /// Loads used-by when the tab is selected and not yet shown for this group, or always when
        /// forced.
        /// </summary>
        private void UpdateUsedByTab(bool forced = false)
        {
            if (SelectedTabPage == TabPageTypeGroup.UsedBy && (!m_UsedByShown || forced))
            {
                LoadAndPopulateUsedBy();
            }
        }

        /// <summary>
        /// Starts non-null, so the used-by list is usable before the first load.
        /// </summary>
        private UsedByObjects m_UsedByObjects = new UsedByObjects();
        
        /// <summary>
        /// Only the panel of the tab whose size changed is resized.
        /// </summary>
        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            if (Equals(sender, tpAccessRights))
            {
                ResizeBaseControlGridView(p_AccessRights, GetBaseControlWidthAccessrightsView(), true);
            }
            else if (Equals(sender, tpPersons))
            {
                ResizeBaseControlGridView(p_Persons, GetBaseControlWidthPersonsView(), true);
            }
            else if (Equals(sender, tpUsedBy))
            {
                ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
            }
        }

        /// <summary>
        /// Any splitter move resizes all three tab panels, because one handler serves every split
        /// container.
        /// </summary>
        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeBaseControlGridView(p_AccessRights, GetBaseControlWidthAccessrightsView(), true);
            ResizeBaseControlGridView(p_Persons, GetBaseControlWidthPersonsView(), true);
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
        }

        private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
        {
            UiOnMinimumSizeChangedBase(sender, e);
        }

        /// <summary>
        /// Example: split containers reporting 300, 250 and 200 give 750 for the control point
        /// rights panel.
        /// </summary>
        private int GetBaseControlWidthAccessrightsView()
        {
            return GetSplitContainerWidthGridView(sc_ControlpointsTimetablesA) +
                   GetSplitContainerWidthGridView(sc_ControlpointsTimetablesB) +
                   GetSplitContainerWidthGridView(sc_ControlpointsTimetablesC);
        }

        /// <summary>
        /// Reloads persons, showing an error box on failure; also called with a null sender after a
        /// burst of changes.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            LoadAndPopulatePersonsWithErrorDialog();
        }

        /// <summary>
        /// Keeps the flag and the visibility of btnUpdate in step.
        /// </summary>
        private void SetPersonDirty(bool dirty)
        {
            m_PersonsDirty = dirty;
            btnUpdate.Visible = dirty;
        }

        /// <summary>
        /// Reloads used-by only for a loaded group without unsaved edits.
        /// </summary>
        private void btnUpdateUsedBy_Click(object sender, EventArgs e)
        {
            if(IsEditObjectAvailableAndUnchanged)
                LoadAndPopulateUsedBy();
        }

        /// <summary>
        /// Jumps to the object selected in the used-by grid.
        /// </summary>
        private void ButtonTidstabellerBrugesAf01Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(UsedByList, UniLockObjectType.UniLockTimeTableUsedBy, 0);
        }

        private void UsedByList_SelectedRowsChanged(object sender, EventArgs e)
        {
            UpdateJumpButtonIconAndState(UsedByList, button_Tidstabeller_BrugesAf01);
        }

        /// <summary>
        /// The persons panel width is the sum of both persons split containers.
        /// </summary>
        private int GetBaseControlWidthPersonsView()
        {
            return  GetSplitContainerWidthGridView(sc_PersonsA) + GetSplitContainerWidthGridView(sc_PersonsB);
        }
    }
}
