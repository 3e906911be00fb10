/*
 * Runs the timetable editor window: one timetable is edited as weekly periods, eight prioritised
 * exception slots, an optional special-day calendar, a note and a read-only "used by" list.
 * PopulateForEdit loads the timetable from the service into m_EditTimeTable and spreads it over
 * the tabs. OnAccept collects the controls back into that object, validates the exceptions and
 * saves it. m_Populating is raised during any programmatic fill, so change handlers ignore those
 * fills. The used-by grid and the exceptions tab are refreshed only while their tab is selected,
 * driven by dirty flags and by Editor change-rate events.
 */
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Exceptions;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.TimetableControl;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;
using Syvoto.UniLock.Common.CommonClassLib.SpecialDayCalendars;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.Print;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor
{
    public class ObjectTimetables : TimetableExceptions
    {        
        /// <summary>
        /// The eight designer exception containers in slot order 1..8, matching their
        /// ExceptionNumber values; used to set defaults and to hand every slot the same function
        /// list.
        /// </summary>
        private readonly List<ExceptionContainer> m_ExceptionContainers;
        /// <summary>
        /// The oid last passed to PopulateForEdit; the timetable control's buttons are reset only
        /// when a different object is loaded.
        /// </summary>
        private long m_OID; 
        /// <summary>
        /// The timetable being edited; PopulateForEdit fills it from the server, the Collect
        /// methods write controls back into it, and OnAccept saves it. It is null until the first
        /// create or load, which IsEditObjectAvailableAndUnchanged checks.
        /// </summary>
        private Timetable m_EditTimeTable;
        /// <summary>
        /// Periods shown in the timetable control; CollectTidstabel replaces it with the control's
        /// list, and OnAccept attaches it to the timetable before saving.
        /// </summary>
        private List<TimetablePeriod> m_EditTimeTablePeriods;
        /// <summary>
        /// True while a used-by reload is pending after a burst of object changes; SetUsedByDirty
        /// keeps the refresh button's visibility equal to it.
        /// </summary>
        private bool m_UsedByDirty;
        /// <summary>
        /// True once the used-by grid has been loaded for the current object; PopulateForEdit
        /// clears it so the next visit to that tab reloads.
        /// </summary>
        private bool m_UsedByShown;
        /// <summary>
        /// Set when shared exceptions change elsewhere; UpdateExceptionsTab repopulates the slots
        /// only while this is set and the exceptions tab is selected.
        /// </summary>
        private bool m_ExceptionsDirty;
        /// <summary>
        /// Holds the time-events dialog only while it is open; it is nulled when the dialog closes,
        /// which is why its users go through ?. calls.
        /// </summary>
        private Form_TimeEvent m_EditTimeEvents;
        /// <summary>
        /// Persisted special-day calendars as oid-to-name pairs; it feeds the calendar combo, is
        /// reloaded when calendars change, and a single entry becomes the default for new
        /// timetables.
        /// </summary>
        private dbOIDDictionary m_SpecialDayCalenderOIDDictionary;

        private System.ComponentModel.IContainer components;
        protected TabControl tabControl_Tidstabeller1;
        protected UniLockTabPage tabPage_Tidstabeller1;
        private TimeTableControl timeTableControl1;
        protected UniLockTabPage tabPage_Tidstabeller2;
        protected UniLockTabPage tabPage_Tidstabeller3;
        protected Label label_Tidstabeller_BrugesAf01;
        protected Button button_Tidstabeller_BrugesAf01;
        protected UniLockTabPage tabPage_Tidstabeller4;
        protected TextBox textBox_Tidstabeller_Note1;
        private Button Button_ShowEditForm;
        private ULXceedGrid UsedByList;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private GroupByRow groupByRow1;
        private ColumnManagerRow columnManagerRow1;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private AccessRestrictablePanel arpExceptions;
        private AccessRestrictablePanel arpUsedBy;
        private Panel p_UsedBy;
        private SplitContainer sc_UsedBy;
        private TableLayoutPanel tlp_UsedBy;
        private Button btnUpdateUsedBy;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tlp_Exceptions;
        private FlowLayoutPanel ExceptionsLayoutPanel;
        private ExceptionContainer exceptionContainer1;
        private ExceptionContainer exceptionContainer2;
        private ExceptionContainer exceptionContainer3;
        private ExceptionContainer exceptionContainer4;
        private ExceptionContainer exceptionContainer5;
        private ExceptionContainer exceptionContainer6;
        private ExceptionContainer exceptionContainer7;
        private ExceptionContainer exceptionContainer8;
        private Label label2;
        protected Button ButtonJumpLicense;
        private Label labelSpecialdaysNotActive;
        private UniLockTabPage tpSpecialDayCalendar;
        private AccessRestrictablePanel arpSpecialDayCalendar;
        private TableLayoutPanel tableLayoutPanel4;
        protected GroupBox gbSpecialDayCalendar;
        private TableLayoutPanel tableLayoutPanel3;
        protected Button bJumpSpecialdayCalendar;
        protected CheckBox cbUseSpecialDayCalendar;
        protected UniLockComboBox cbSpecialDayCalendar;
        protected Label label_Timetable_SpecialDayCalender2;
        protected Label label_Timetable_SpecialDayCalender;
        
        /// <summary>
        /// Builds the designer controls and the used-by grid, then sets initial flags and
        /// subscribes to the Editor change-rate events, which OnClosed removes again.
        /// </summary>
        public ObjectTimetables()
        {
            InitializeComponent();
            InitBaseControlGridView(p_UsedBy);
            SetupGrid();

            m_Populating = false;
            SubObjectType = UniLockObjectType.Timetables;
            m_UsedByDirty = false;
            m_UsedByShown = false;
            m_ExceptionsDirty = false;

            // Each subscription here has a matching removal in OnClosed; add or remove them in
            // pairs.
            Editor.ManyObjectChangesPerInterval += OnManyObjectChangesPerInterval;
            Editor.NoObjectChangedPerInterval += OnNoObjectChangedPerInterval;
            m_SpecialDayCalendar = new SpecialDayCalendar();
            // List order must follow the slot numbers, because loops over this list and the 1..8
            // loops through SelectExceptionContainer are meant to address the same containers.
            m_ExceptionContainers = new List<ExceptionContainer>
            {
                exceptionContainer1,
                exceptionContainer2,
                exceptionContainer3,
                exceptionContainer4,
                exceptionContainer5,
                exceptionContainer6,
                exceptionContainer7,
                exceptionContainer8
            };
            // The designer leaves DefaultFunction null, so every slot gets ConstantOff here, the
            // same function new timetables give their empty exceptions.
            foreach (ExceptionContainer exceptionContainer in m_ExceptionContainers)
            {
                exceptionContainer.DefaultFunction = ExceptionFunctionTimetable.ConstantOff;
            }
        }
              
        /// <summary>
        /// Window settings are loaded before base.OnLoad. The OID dictionaries are then loaded
        /// before the combos and navigation are filled, because CreateNewObjectsSet and
        /// PopulateForEdit read the calendar dictionary and the exception function list reads
        /// TimeTablesOidDictionary. Load errors show a message, but loading continues.
        /// </summary>
        protected override void OnLoad(EventArgs eventArguments)
        {
            LoadWindowSettings(UniLockObjectType.Timetables);

            base.OnLoad(eventArguments);

            SetupButtonHandlers();

            if (LoadAdditionalOidDictionaries() != UniLockDBResult.OK)
            {
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace6 + " Tidstabeller:Form_Load", UnilockCommonResources.UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            PopulateSharedExceptionCombos();

            if (PopulateObjectNavigationCtrls() != UniLockDBResult.OK)
            {
                ShowMessageBox(AdgangsEditorResources.ObjectPerson_Trace12 + " Tidstabeller:Form_Load", UnilockCommonResources.UnilockResources.ERROR_DURING_OPERATION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            SelectFirstObject();

            //Oeje, ugly code!
            exceptionContainer1.SetMoveUpButtonVisibility(false);
            // Slot 8 has no slot below it, so its move-down button is hidden, as slot 1's move-up
            // button is above.
            exceptionContainer8.SetMoveDownButtonVisibility(false);
            
            
            // The used-by, exceptions and calendar pages each require the Edit right to be shown.
            arpUsedBy.DisplayRight = PageRight.Edit;
            arpExceptions.DisplayRight = PageRight.Edit;
            arpSpecialDayCalendar.DisplayRight = PageRight.Edit;
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, so these values replace the
        /// designer's RowSearchEnabled None and RowSearchColumn 0. Double-clicking a cell goes to
        /// the base handler GridControl_CellDoubleclicked.
        /// </summary>
        private void SetupGrid()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();
            ULXceedGridUtils.SetupGrid(UsedByList, setupFactory.GetUniLockUsedByGrid(true, true), GridControl_CellDoubleclicked);
            UsedByList.SelectionMode = SelectionMode.One;
            UsedByList.RowSearchEnabled = RowSearchType.OnFirstColumn;
            UsedByList.RowSearchColumn = 2;
        }

        /// <summary>
        /// Stores the used-by splitter position and grid layout in the operator settings, next to
        /// what the base stores.
        /// </summary>
        public override void GetOperatorSettings(OperatorSettings settings)
        {
            base.GetOperatorSettings(settings);
            settings.SaveSplitContainerState(sc_UsedBy);
            settings.SaveGridState(UsedByList);
        }

        /// <summary>
        /// Restores the splitter first and then resizes the grid view to the restored width, so the
        /// panel matches the saved layout.
        /// </summary>
        public override void SetOperatorSettings(OperatorSettings settings)
        {
            base.SetOperatorSettings(settings);
            settings.LoadSplitContainerState(sc_UsedBy);
            settings.LoadGridState(UsedByList);
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
        }

        /// <summary>
        /// Removes the page at index 1 of the base tab control; this depends on the base page
        /// order.
        /// </summary>
        protected override void CustomiseBaseControls()
        {
            tabControl_Base1.TabPages.RemoveAt(1);
        }

        /// <summary>
        /// Shows or hides the timetable tabs, the name label and the name box together.
        /// </summary>
        protected override void ShowEditControls(bool showControl)
        {
            tabControl_Tidstabeller1.Visible = showControl;
            label_Base_Name.Visible = showControl;
            tbObjectName.Visible = showControl;
        }

        /// <summary>
        /// With copyStateFromCurrentSet, the loaded timetable is kept and its oid and every
        /// exception's TimeTableOid are zeroed, so the next save creates a new record. Otherwise a
        /// blank timetable is built with MaxExceptionCount inactive exceptions. Both paths give the
        /// object a fresh Guid and return true; only a copy of an unsaved object is refused.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // An unsaved object cannot be copied, so the caller gets false and nothing changes.
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
            {
                return false;
            }
            if (copyStateFromCurrentSet)
            {
                m_EditTimeTable.OID = 0;
                foreach (TimetableException timetableException in m_TidstabelUndtagelser)
                {
                    timetableException.TimeTableOid = 0;
                }
            }
            else
            {
                m_EditTimeTable = new Timetable {ObjectName = string.Empty};

                m_EditTimeTablePeriods = new List<TimetablePeriod>();
                m_TidstabelUndtagelser = new List<TimetableException>(MaxExceptionCount);
                m_UsedByObjects = new UsedByObjects();
                // With MaxExceptionCount 8 this creates eight inactive ConstantOff exceptions with
                // priorities 1 through 8, one per slot.
                for (int i = 0; i < MaxExceptionCount; i++)
                {
                    TimetableException timeTableException = new TimetableException
                        {
                            Active = false,
                            Function = ExceptionFunctionTimetable.ConstantOff,
                            Priority = i + 1
                        };
                    m_TidstabelUndtagelser.Add(timeTableException);
                }
                // Only when exactly one calendar exists is it chosen automatically; with none or
                // several, the new timetable keeps its default calendar settings.
                if (m_SpecialDayCalenderOIDDictionary.Elements.Count == 1)
                {
                    m_EditTimeTable.UseSpecialDayCalendar = true;
                    m_EditTimeTable.SpecialDayCalendarOid = m_SpecialDayCalenderOIDDictionary.Elements.First().Key;
                }
            }
            // Set on both paths, so a copy never shares its Guid with its source.
            m_EditTimeTable.Guid = System.Guid.NewGuid();
            return true;
        }

        protected override void OnAdd(object sender, EventArgs eventArguments)
        {
            base.OnAdd(sender, eventArguments);
            SetTabControlStatus(tabControl_Tidstabeller1, true);
        }

        /// <summary>
        /// Returns at once when a persisted object has no changes. Otherwise it collects name,
        /// calendar, periods and note, then validates and collects the exception slots. Only after
        /// both succeed are the lists attached and the timetable saved. On success the returned
        /// oid, the dirty state and the navigation selection are updated; on failure the
        /// persistence error is shown and the result is passed back.
        /// </summary>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArguments)
        {
            UniLockDBResult res = UniLockDBResult.OK;

            bool collectSucceeded = true;
            if (m_ObjectPersisted && !IsDirty)
            {
                //nothing to write, but control validation has already taken place so no need to continue
                return res;
            }

            // &= does not short-circuit, so the note is collected even if the first collector
            // reports failure.
            collectSucceeded &= CollectTidstabel();
            collectSucceeded &= CollectNote();

            if (!collectSucceeded)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Collect  OID={2}", GetType().Name, MethodBase.GetCurrentMethod().Name, m_EditTimeTable.OID);
                ShowMessageBox(AdgangsEditorResources.Global_ValueNotValid, AdgangsEditorResources.Global_ErrorWhenStoringObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return UniLockDBResult.Error;
            }

            List<byte> exceptionErrors;
            // On failure exceptionErrors holds the priorities of the invalid slots; they are
            // listed in the warning.
            if (!CollectTidstabelUndtagelser(out exceptionErrors))
            {
                StringBuilder builder = new StringBuilder();
                foreach (var excerptionPrio in exceptionErrors)
                {
                    builder.AppendFormat("{0}, ", excerptionPrio);
                }
                // Removes the trailing ", ": for errors [2, 5] the builder holds "2, 5, " and
                // becomes "2, 5". An empty list leaves the builder empty and skips the trim.
                if (builder.Length > 0)
                {
                    builder.Remove(builder.Length - 2, 2);
                }
                string msg = string.Format(AdgangsEditorResources.ObjectTimetables_TimePeriodError, builder);
                ShowMessageBox(msg, null, MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                return UniLockDBResult.Error;
            }
            m_EditTimeTable.TimePeriods = m_EditTimeTablePeriods;
            m_EditTimeTable.TimetableExceptions = m_TidstabelUndtagelser;
            long oid;
            // The service returns the stored oid, which for a new timetable is its first real oid.
            res = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_TimeTable(SessionInfo, m_EditTimeTable, out oid);
            if (res.IsOk)
            {
                m_EditTimeTable.OID = oid;
                IsDirty = false;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(m_EditTimeTable.OID, m_EditTimeTable.ObjectName);
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(@"UniLockDBRes  {0}", false, 2, res));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Edit, res, m_EditTimeTable);
            }
            return res;
        }

        /// <summary>
        /// Needs create/delete rights and a confirmation. An unsaved object returns after the
        /// confirmation without any server call. The server delete uses the edited timetable's oid,
        /// while navigation cleanup uses the selected object's oid.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs eventArguments)
        {
            if (!CheckOperatorCanCreateOrDelete) return;
            if (!ConfirmDeleteObject()) return;
            if (!m_ObjectPersisted) return;

            UniLockDBResult dbResult = ULServiceClient.UniqueInstance.Data.DeleteFromEdit_TimeTable(m_EditTimeTable.OID, SessionInfo, true, true);
            if (dbResult.IsOk)
            {
                PostDeleteObject(m_SelectedObject.OID);
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(@"UniLockDBRes  {0}", false, 2, dbResult));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, dbResult, m_EditTimeTable);
            }
        }

        /// <summary>
        /// Opens the print window modally, without a taskbar entry.
        /// </summary>
        protected override void OnPrintObject(object sender, EventArgs e)
        {
            new ObjectPrintTimetables { ShowInTaskbar = false }.ShowDialog();
        }

        /// <summary>
        /// SingleOrDefault expects at most one open print window; the time-events dialog is closed
        /// only while it is open.
        /// </summary>
        protected override void CloseChildForms(object sender)
        {
            base.CloseChildForms(sender);
            Application.OpenForms.OfType<ObjectPrintTimetables>().SingleOrDefault()?.Close();
            m_EditTimeEvents?.Close();
        }

        /// <summary>
        /// Reacts to changes made elsewhere. A full reload happens only when the edited timetable
        /// exists and has no unsaved changes, so the user's edits are never overwritten. Calendar
        /// changes reload the calendar dictionary. Shared-exception changes mark the slots dirty
        /// and rebuild their data and combos. A timetable change matters only for the timetable
        /// being edited. Changes to using objects refresh a visible used-by tab, unless a reload is
        /// already pending. Types with no case, like the three listed first, do nothing.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            bool update = false;
            switch (objectType)
            {
                case UniLockObjectType.Operators:
                case UniLockObjectType.SolvOpt:
                case UniLockObjectType.SolvOptEvents:
                    break;
                case UniLockObjectType.SpecialDayCalenders:
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SpecialDayCalenderOIDDictionary, UniLockObjectType.SpecialDayCalenders);
                    update = IsEditObjectAvailableAndUnchanged;
                    break;
                case UniLockObjectType.SharedExceptions:
                    m_ExceptionsDirty = true;
                    LoadSharedPeriods();
                    PopulateSharedExceptionCombos();
                    UpdateExceptionsTab();
                    // UpdateExceptionsTab has already consumed m_ExceptionsDirty if its tab is
                    // visible; otherwise the flag waits for the tab to be selected.
                    update = IsEditObjectAvailableAndUnchanged;
                    break;
                case UniLockObjectType.Timetables:
                    if (oid == m_EditTimeTable.OID)
                    {
                        update = IsEditObjectAvailableAndUnchanged;
                    }
                    break;
                case UniLockObjectType.Person:
                case UniLockObjectType.PersonGroup:
                case UniLockObjectType.ControlPoint:
                case UniLockObjectType.DasGroup:
                case UniLockObjectType.Area:
                    if (IsEditObjectAvailableAndUnchanged && !m_UsedByDirty)
                    {
                        UpdateUsedByTab(true);
                    }
                    break;
            }
            if (update)
            {
                UniLockDBResult dbRes;
                // fetchFromServer true reloads the whole object from the service; the result code
                // is not used here.
                PopulateForEdit(m_EditTimeTable.OID, true, out dbRes);
            }
        }

        private void UpdateDirtyTabPages()
        {
            UpdateUsedByTab();
            UpdateExceptionsTab();
        }

        /// <summary>
        /// Reloads only while the used-by tab is selected, and only if it hasn't been loaded for
        /// this object yet or forced is true. Otherwise the reload waits until the tab is selected.
        /// </summary>
        private void UpdateUsedByTab(bool forced = false)
        {
            if (SelectedTabPage == TabPageTimeTable.UsedBy && (!m_UsedByShown || forced))
            {
                LoadAndPopulateUsedBy();
            }
        }

        /// <summary>
        /// After repopulating, SaveInitialState makes the fresh values each slot's baseline, so
        /// HasObjectChanged doesn't report them as user edits.
        /// </summary>
        private void UpdateExceptionsTab()
        {
            if (SelectedTabPage == TabPageTimeTable.Exceptions && m_ExceptionsDirty)
            {
                PopulateUndtagelser();
                m_ExceptionsDirty = false;
                for (int number = 1; number <= MaxExceptionCount; number++)
                {
                    ExceptionContainer ctrlContainer;
                    if (SelectExceptionContainer(number, out ctrlContainer))
                    {
                        ctrlContainer.SaveInitialState();
                    }
                }
                CalculateAndSetExceptionImages();
            }
        }

        /// <summary>
        /// Values follow the page order added to tabControl_Tidstabeller1 in InitializeComponent:
        /// periods, exceptions, special-day calendar, used by, note. The Selecting handler relies
        /// on Periods being 0.
        /// </summary>
        private enum TabPageTimeTable
        {
            Periods,
            Exceptions,
            Calendar,
            UsedBy,
            Note
        }

        /// <summary>
        /// Maps the selected index to a page; index 4, and -1 when nothing is selected, both fall
        /// to Note.
        /// </summary>
        private TabPageTimeTable SelectedTabPage
        {
            get
            {
                switch (tabControl_Tidstabeller1.SelectedIndex)
                {
                    case 0:
                        return TabPageTimeTable.Periods;
                    case 1:
                        return TabPageTimeTable.Exceptions;
                    case 2:
                        return TabPageTimeTable.Calendar;
                    case 3:
                        return TabPageTimeTable.UsedBy;
                    default:
                        return TabPageTimeTable.Note;
                }
            }
        }

        private bool IsEditObjectAvailableAndUnchanged => m_EditTimeTable != null && !IsDirty;

        /// <summary>
        /// Numbers 1..8 map to the matching container; any other number returns false with a null
        /// container.
        /// </summary>
        protected override bool SelectExceptionContainer(int number, out ExceptionContainer ctrlContainer)
        {
            ctrlContainer = null;
            switch (number)
            {
                case 1:
                    ctrlContainer = exceptionContainer1;
                    break;
                case 2:
                    ctrlContainer = exceptionContainer2;
                    break;
                case 3:
                    ctrlContainer = exceptionContainer3;
                    break;
                case 4:
                    ctrlContainer = exceptionContainer4;
                    break;
                case 5:
                    ctrlContainer = exceptionContainer5;
                    break;
                case 6:
                    ctrlContainer = exceptionContainer6;
                    break;
                case 7:
                    ctrlContainer = exceptionContainer7;
                    break;
                case 8:
                    ctrlContainer = exceptionContainer8;
                    break;
            }
            return ctrlContainer != null;
        }

        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.Timetables);
        }

        /// <summary>
        /// The base dictionaries and the calendar dictionary may be empty. The timetable dictionary
        /// and the shared periods must be fully OK, otherwise their result is returned and OnLoad
        /// reports an error.
        /// </summary>
        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            UniLockDBResult dbRes;
            if (!(dbRes = base.LoadAdditionalOidDictionaries()).IsOkOrEmptyResult) return dbRes;
            if (!(dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary, UniLockObjectType.Timetables)).IsOk) return dbRes;
            if (!(dbRes = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_SpecialDayCalenderOIDDictionary, UniLockObjectType.SpecialDayCalenders)).IsOkOrEmptyResult) return dbRes;
            if (!(dbRes = LoadSharedPeriods()).IsOk) return dbRes;
            
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Drawing is suspended and m_Populating raised, so control handlers ignore the fill. Oid 0
        /// or fetchFromServer false skips the server and shows the in-memory m_EditTimeTable, as
        /// used for new objects. The calendar is loaded before the combos and the timetable
        /// control, which read its period types. The finally block always resumes drawing, lowers
        /// m_Populating and redraws the exception images, even after an exception, which makes the
        /// method return false.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.None;
            bool allValid;
            try
            {
                Win32Window.SuspendDrawing(this);
                m_Populating = true;

                if (m_OID != oid)
                {
                    m_OID = oid;
                    timeTableControl1.ResetButtons();
                }

                if (fetchFromServer && oid != 0)
                {
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_TimeTable(oid, out m_EditTimeTable);
                    m_EditTimeTablePeriods = m_EditTimeTable.TimePeriods;
                    m_TidstabelUndtagelser = m_EditTimeTable.TimetableExceptions;
                    // Set on every server load; the warning below is shown when this is false or
                    // the licence lacks the special-day calendar right.
                    m_FictiveDaysActive = true;
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning(@"{0}::{1}  OID={2}  UniLockDBRes  {3}", GetType().Name,
                                                        MethodBase.GetCurrentMethod().Name, oid, dbRes);
                    }
                    m_ObjectPersisted = true;
                }
                // Must come before the function combo and PopulateTimeTable, because both read
                // m_SpecialDayCalendar.
                SetSpecialDayCalendar(m_EditTimeTable.UseSpecialDayCalendar, m_EditTimeTable.SpecialDayCalendarOid);
                PopulateStaticComboBoxesWithSpecialDayCalender(cbSpecialDayCalendar, m_SpecialDayCalenderOIDDictionary);
                PopulateStaticComboBoxWithExceptionFunction();
                allValid = PopulateTimeStamps();
                // &= keeps every populate step running even after one reports failure.
                allValid &= PopulateTimeTable();
                allValid &= PopulateUndtagelser();
                allValid &= PopulateNote();
                allValid &= PopulateSpecialDayCalendar();
                PopulateEditTimeEvents();
                SetControlsEnablingSpecialDayCalendar();
                
                // Clearing the flags here lets UpdateDirtyTabPages reload the used-by grid if its
                // tab is showing. The exceptions were just filled, so they aren't filled a second
                // time.
                m_ExceptionsDirty = false;
                m_UsedByShown = false;
                SetUsedByDirty(false);
                UpdateDirtyTabPages();

                bool showWarning = !m_FictiveDaysActive
                    || !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.SpecialDayCalendar, false);
                labelSpecialdaysNotActive.Visible = showWarning;
                ButtonJumpLicense.Visible = showWarning;

                // A failed populate step turns even a successful server load into None for the
                // caller.
                if (!allValid)
                {
                    dbRes = UniLockDBResult.None;
                }
                // Cleared only after every control is filled, so filling doesn't count as an edit,
                // and each slot's current state becomes its baseline.
                IsDirty = false;
                for (int number = 1; number <= MaxExceptionCount; number++)
                {
                    ExceptionContainer ctrlContainer;
                    if (SelectExceptionContainer(number, out ctrlContainer))
                    {
                        ctrlContainer.SaveInitialState();
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"{0}::{1}  Exception  {2}", GetType().Name,
                                              MethodBase.GetCurrentMethod().Name, ex.ToString());
                allValid = false;
            }
            finally
            {
                Win32Window.ResumeDrawing(this);
                m_Populating = false;
                CalculateAndSetExceptionImages();
            }
            return allValid;
        }

        /// <summary>
        /// Works on a clone, so m_TidstabelUndtagelser keeps all eight slots while the control gets
        /// only the active ones. For example, with slots 2 and 5 active the control receives two
        /// exceptions.
        /// </summary>
        private bool PopulateTimeTable()
        {
            List<TimetableException> timeTableExceptions = CreateUndtagelsesListClone(m_TidstabelUndtagelser);
            timeTableExceptions.RemoveAll(IsNotActive);
            CompactUndtagelsesList(timeTableExceptions);

            timeTableControl1.SetExceptionPeriods(timeTableExceptions);
            timeTableControl1.SetTimetablePeriods(m_EditTimeTablePeriods);
            UpdateTimetableControl();
            return true;
        }

        /// <summary>
        /// Gives the control the calendar's periods. Period-type names A to F are copied only when
        /// the calendar lists 13 or more period types; with fewer, the control keeps its earlier
        /// names.
        /// </summary>
        private void UpdateTimetableControl()
        {
            timeTableControl1.SetSpecialDayPeriods(m_SpecialDayCalendar.Periods);
            if (m_SpecialDayCalendar.PeriodTypes.Count >= 13)
            {
                foreach (SpecialDayCalendarPeriodType calendarPeriodType in m_SpecialDayCalendar.PeriodTypes)
                {
                    switch (calendarPeriodType.PeriodType)
                    {
                        case CalendarPeriodType.SpecialDayPeriodA:
                            timeTableControl1.NameSpecialDayA = calendarPeriodType.ObjectName;
                            break;
                        case CalendarPeriodType.SpecialDayPeriodB:
                            timeTableControl1.NameSpecialDayB = calendarPeriodType.ObjectName;
                            break;
                        case CalendarPeriodType.SpecialDayPeriodC:
                            timeTableControl1.NameSpecialDayC = calendarPeriodType.ObjectName;
                            break;
                        case CalendarPeriodType.SpecialDayPeriodD:
                            timeTableControl1.NameSpecialDayD = calendarPeriodType.ObjectName;
                            break;
                        case CalendarPeriodType.SpecialDayPeriodE:
                            timeTableControl1.NameSpecialDayE = calendarPeriodType.ObjectName;
                            break;
                        case CalendarPeriodType.SpecialDayPeriodF:
                            timeTableControl1.NameSpecialDayF = calendarPeriodType.ObjectName;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the combo item whose data equals the timetable's calendar oid and focuses it.
        /// </summary>
        private bool PopulateSpecialDayCalendar()
        {
            cbUseSpecialDayCalendar.Populate(m_EditTimeTable.UseSpecialDayCalendar);
            cbSpecialDayCalendar.Populate(ComboBoxItemData<long>.GetDataMatch(m_EditTimeTable.SpecialDayCalendarOid));
            SetFocusInUlComboBox(m_EditTimeTable.SpecialDayCalendarOid, cbSpecialDayCalendar);
            return true;
        }

        /// <summary>
        /// Builds ConstantOn and ConstantOff, then one entry per period type of the current
        /// calendar, then one per other timetable. For example, a calendar with 3 period types and
        /// 4 timetables including this one gives 2 + 3 + 3 = 8 items. The caller's m_Populating
        /// value is saved and restored, so a call during PopulateForEdit doesn't lower the flag
        /// early.
        /// </summary>
        private void PopulateStaticComboBoxWithExceptionFunction(bool persistSelection = false)
        {
            bool curPopulating = m_Populating;
            m_Populating = true;
            List<ComboBoxItemExceptionFunction> items = new List<ComboBoxItemExceptionFunction>
            {
                new ComboBoxItemExceptionFunction(ExceptionFunctionTimetable.ConstantOn, AdgangsEditorResources.ObjectTimetables_ConstantOn),
                new ComboBoxItemExceptionFunction(ExceptionFunctionTimetable.ConstantOff, AdgangsEditorResources.ObjectTimetables_ConstantOff)
            };
            foreach (SpecialDayCalendarPeriodType specialDayCalendarPeriodType in m_SpecialDayCalendar.PeriodTypes)
            {
                items.Add(new ComboBoxItemExceptionFunction(
                              ExceptionFunctionTimetable.UseSpecialDayCalendar(specialDayCalendarPeriodType.PeriodType),
                              AdgangsEditorResources.ObjectTimetables_UseSpecialday + specialDayCalendarPeriodType.ObjectName));
            }

            foreach (KeyValuePair<long, string> oidNav in TimeTablesOidDictionary.Elements)
            {
                bool addToCombo = true;
                // m_EditTimeTable can be null on first use, in which case every timetable is
                // listed; otherwise the edited timetable is left out, so it can't be chosen as its
                // own exception function.
                if (m_EditTimeTable != null && m_EditTimeTable.OID == oidNav.Key)
                {
                    addToCombo = false; // Do not add this timetable.
                }
                if (addToCombo)
                {
                    items.Add(new ComboBoxItemExceptionFunction(ExceptionFunctionTimetable.UseOtherTimetable(oidNav.Key),
                                                         AdgangsEditorResources.ObjectTimetables_UseOther +
                                                         oidNav.Value));
                }
            }
            // Every slot receives the same list; persistSelection is passed on so rebuilding the
            // list after a calendar change can keep current choices.
            foreach (ExceptionContainer exceptionContainer in m_ExceptionContainers)
            {
                exceptionContainer.InitFunctions(items, persistSelection);
            }
            m_Populating = curPopulating;
        }

        private void PopulateSharedExceptionCombos()
        {
            PopulateStaticComboBoxWithSharedException(exceptionContainer1);
            PopulateStaticComboBoxWithSharedException(exceptionContainer2);
            PopulateStaticComboBoxWithSharedException(exceptionContainer3);
            PopulateStaticComboBoxWithSharedException(exceptionContainer4);
            PopulateStaticComboBoxWithSharedException(exceptionContainer5);
            PopulateStaticComboBoxWithSharedException(exceptionContainer6);
            PopulateStaticComboBoxWithSharedException(exceptionContainer7);
            PopulateStaticComboBoxWithSharedException(exceptionContainer8);
        }

        /// <summary>
        /// Loads the objects that use this timetable, clears the grid and fills it one object type
        /// at a time, keeping the user's selection. A failure is only traced, so m_UsedByShown
        /// stays false and the next visit to the tab tries again.
        /// </summary>
        private void LoadAndPopulateUsedBy()
        {
            try
            {
                ULServiceClient.UniqueInstance.Data.LoadTimeTablesUsedBy(m_EditTimeTable.OID, out m_UsedByObjects);
                GridSelectionMemory gridSelectionMemory = GridSelectionMemory.SaveSelection(UsedByList);
                UsedByList.RemoveAllRows();

                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.Person);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.PersonGroup);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.ControlPoint);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.DasGroup);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.Timetables);
                PopulateUsedByFromList(m_UsedByObjects, UsedByList, UniLockObjectType.Area);

                gridSelectionMemory.RestoreSelection();
                UpdateJumpButtonIconAndState(UsedByList, button_Tidstabeller_BrugesAf01);

                SetUsedByDirty(false);
                m_UsedByShown = true;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"{0}::{1}  Exception  {2}", GetType().Name,
                                              MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// The loaded note goes into both Text and Tag, so the box keeps a copy of the loaded value
        /// beside the edited text.
        /// </summary>
        private bool PopulateNote()
        {
            bool allValid = true;
            try
            {
                textBox_Tidstabeller_Note1.Tag = textBox_Tidstabeller_Note1.Text = m_EditTimeTable.Note;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(@"{0}::{1}  Exception  {2}", GetType().Name,
                                              MethodBase.GetCurrentMethod().Name, ex.ToString());
                allValid = false;
            }
            return allValid;
        }

        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditTimeTable;
        }

        /// <summary>
        /// Matches the eight containers that SelectExceptionContainer can return.
        /// </summary>
        protected override int MaxExceptionCount => 8;

        /// <summary>
        /// Expects a ComboBoxItemOid selected in the calendar combo, because its Data is read
        /// directly. The periods list is replaced by the one the timetable control returns.
        /// </summary>
        private bool CollectTidstabel()
        {
            m_EditTimeTable.ObjectName = tbObjectName.Text;
            m_EditTimeTable.UseSpecialDayCalendar = cbUseSpecialDayCalendar.Checked;
            m_EditTimeTable.SpecialDayCalendarOid = (cbSpecialDayCalendar.SelectedItem as ComboBoxItemOid).Data;
            
            m_EditTimeTablePeriods.Clear();
            m_EditTimeTablePeriods = timeTableControl1.GetTimetablePeriods();
            return true;
        }

        /// <summary>
        /// The base builds a fresh list from the containers and returns it through the field,
        /// replacing the cleared list.
        /// </summary>
        private bool CollectTidstabelUndtagelser(out List<byte> exceptionErrors)
        {
            m_TidstabelUndtagelser.Clear();
            return CreateUndtagelsesSnapShot(out m_TidstabelUndtagelser, out exceptionErrors);
        }
        
        private bool CollectNote()
        {
            m_EditTimeTable.Note = textBox_Tidstabeller_Note1.Text;
            return true;
        }

        /// <summary>
        /// The single | evaluates HasObjectChanged on every container instead of stopping at the
        /// first change.
        /// </summary>
        protected override bool DirtyCheck_OtherControls()
        {
            bool res = false;

            res |= timeTableControl1.IsTableDirty();
            res |= exceptionContainer1.HasObjectChanged() | exceptionContainer2.HasObjectChanged() 
                | exceptionContainer3.HasObjectChanged() | exceptionContainer4.HasObjectChanged() 
                | exceptionContainer5.HasObjectChanged() | exceptionContainer6.HasObjectChanged()
                | exceptionContainer7.HasObjectChanged() | exceptionContainer8.HasObjectChanged();

            return res;
        }

        /// <summary>
        /// Any edit in the timetable control triggers the base dirty check.
        /// </summary>
        private void TimeTableControl1TtChanged(TimeTableDataChangedEventArgs dataChangedArguments)
        {
            OnDirtyCheck(null, EventArgs.Empty);
        }

        private static bool IsNotActive(TimetableException timeTableException)
        {
            return !timeTableException.Active;
        }

        /// <summary>
        /// Runs only when switching to the periods page, and not during a fill. It snapshots the
        /// current, possibly unsaved slot values, drops inactive ones and passes them to the
        /// control, so the periods view shows exception edits before they are saved. Validation
        /// errors are ignored here.
        /// </summary>
        private void TabControlTidstabeller1Selecting(object sender, TabControlCancelEventArgs eventArguments)
        {
            if (eventArguments.TabPageIndex != (int)TabPageTimeTable.Periods)
                return;

            if (m_Populating) return;

            List<TimetableException> timeTableExceptions;
            List<byte> exceptionErrors;
            CreateUndtagelsesSnapShot(out timeTableExceptions, out exceptionErrors);

            timeTableExceptions.RemoveAll(IsNotActive);
            CompactUndtagelsesList(timeTableExceptions);

            timeTableControl1.SetExceptionPeriods(timeTableExceptions);
        }

        private void ButtonTidstabellerBrugesAf01Click(object sender, EventArgs eventArguments)
        {
            JumpToSelectedObject(UsedByList, UniLockObjectType.Readers);
        }

        protected override void SetTabControlStatus()
        {
            SetTabControlStatus(tabControl_Tidstabeller1);
        }

        /// <summary>
        /// During a burst of changes, the used-by grid is not reloaded for each one; it is only
        /// marked pending, which shows the refresh button.
        /// </summary>
        private void OnManyObjectChangesPerInterval()
        {
            if (IsEditObjectAvailableAndUnchanged)
            {
                SetUsedByDirty(true);
            }
        }

        /// <summary>
        /// When changes stop, a pending reload is done through the refresh button's handler, which
        /// checks again that the object is unchanged.
        /// </summary>
        private void OnNoObjectChangedPerInterval()
        {
            if (m_UsedByDirty)
            {
                btnUpdateUsedBy_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Shown runs after OnLoad has populated the first object, so the exception event handlers
        /// are attached only after that fill. Errors are traced and not shown.
        /// </summary>
        private void ObjectTimetablesShown(object sender, EventArgs eventArguments)
        {
            try
            {
                SetTabControlStatus();
                SubscribeToExceptionChangedEvents();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ObjectTimeTables::ObjectTimetablesShown - Exception caught: {0}", ex);
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            Editor.ManyObjectChangesPerInterval -= OnManyObjectChangesPerInterval;
            Editor.NoObjectChangedPerInterval -= OnNoObjectChangedPerInterval;
        }

        private void SubscribeToExceptionChangedEvents()
        {
            exceptionContainer1.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer2.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer3.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer4.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer5.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer6.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer7.ExceptionperiodChanged += PeriodHasChanged;
            exceptionContainer8.ExceptionperiodChanged += PeriodHasChanged;

            exceptionContainer1.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer2.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer3.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer4.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer5.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer6.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer7.MovePeriodUpClicked += ExceptionMoveUpClick;
            exceptionContainer8.MovePeriodUpClicked += ExceptionMoveUpClick;

            exceptionContainer1.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer2.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer3.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer4.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer5.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer6.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer7.MovePeriodDownClicked += ExceptionMoveDownClick;
            exceptionContainer8.MovePeriodDownClicked += ExceptionMoveDownClick;

            exceptionContainer1.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer2.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer3.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer4.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer5.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer6.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer7.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
            exceptionContainer8.JumpButtonClicked += exceptionContainer_JumpButtonClicked;
        }

        /// <summary>
        /// Rechecks dirtiness and redraws the slot images after any slot edit.
        /// </summary>
        private void PeriodHasChanged()
        {
            OnDirtyCheck(null, EventArgs.Empty);
            CalculateAndSetExceptionImages();
        }

        private void OnJumpLicenseClicked(object sender, EventArgs eventArguments)
        {
            ShowObjectWindow(UniLockObjectType.SpecialDayCalenders);
        }

        /// <summary>
        /// A new dialog is created for each click and shown modally; its SendEvents are applied to
        /// the timetable control. The finally block detaches the handler and nulls the field, so
        /// later code treats the dialog as closed.
        /// </summary>
        private void Button_ShowEditForm_Click(object sender, EventArgs e)
        {
            try
            {
                m_EditTimeEvents = new Form_TimeEvent();
                m_EditTimeEvents.SendEvents += OnSendEvents;
                PopulateEditTimeEvents();
                m_EditTimeEvents.ShowDialog();
            }
            finally
            {
                m_EditTimeEvents.SendEvents -= OnSendEvents;
                m_EditTimeEvents = null;
            }
        }

        /// <summary>
        /// Without a calendar an empty period-type list is passed, so the dialog can always be
        /// filled.
        /// </summary>
        private void PopulateEditTimeEvents()
        {
            List<SpecialDayCalendarPeriodType> calendarPeriodTypes = m_SpecialDayCalendar != null
                ? m_SpecialDayCalendar.PeriodTypes
                : new List<SpecialDayCalendarPeriodType>();
            m_EditTimeEvents?.Populate(calendarPeriodTypes, timeTableControl1.GetTimeEvents(), 16);
        }

        private void OnSendEvents(List<ULTimeEvent> timeEvents)
        {
            timeTableControl1.SetTimeEvents(timeEvents);
        }

        private void UsedByList_SelectedRowsChanged(object sender, EventArgs e)
        {
            UpdateJumpButtonIconAndState(UsedByList, button_Tidstabeller_BrugesAf01);
        }

        /// <summary>
        /// When the delete leaves no objects in the focused navigation control, the name is
        /// cleared.
        /// </summary>
        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                m_EditTimeTable.ObjectName = string.Empty;
            }
        }

        /// <summary>
        /// Selecting a tab performs any refresh deferred while the tab was hidden.
        /// </summary>
        private void tabControl_Tidstabeller1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateDirtyTabPages();
        }

        /// <summary>
        /// Ignored during fills. Otherwise it loads the chosen calendar, updates control enabling
        /// and the period names, and rebuilds every slot's function list while keeping selections.
        /// It reads the calendar combo's selected item in the same way as CollectTidstabel.
        /// </summary>
        private void UiOnUseSpecialDayCalendarCheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            SetSpecialDayCalendar(cbUseSpecialDayCalendar.Checked, (cbSpecialDayCalendar.SelectedItem as ComboBoxItemOid).Data);
            SetControlsEnablingSpecialDayCalendar();
            UpdateTimetableControl();
            PopulateStaticComboBoxWithExceptionFunction(true);
        }

        /// <summary>
        /// The calendar combo and its jump button are enabled only while the use-calendar box is
        /// checked.
        /// </summary>
        private void SetControlsEnablingSpecialDayCalendar()
        {
            bJumpSpecialdayCalendar.Enabled = cbSpecialDayCalendar.Enabled = cbUseSpecialDayCalendar.Checked;
        }

        /// <summary>
        /// Reloads whatever tab is showing, but only when the timetable exists and has no unsaved
        /// changes.
        /// </summary>
        private void btnUpdateUsedBy_Click(object sender, EventArgs e)
        {
            if (IsEditObjectAvailableAndUnchanged)
            {
                LoadAndPopulateUsedBy();
            }
        }

        /// <summary>
        /// The refresh button is visible exactly while a reload is pending.
        /// </summary>
        private void SetUsedByDirty(bool dirty)
        {
            m_UsedByDirty = dirty;
            btnUpdateUsedBy.Visible = dirty;
        }

        /// <summary>
        /// Only size changes of the used-by page resize the grid view.
        /// </summary>
        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            if (Equals(sender, tabPage_Tidstabeller3))
            {
                ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
            }
        }

        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy), true);
        }

        private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
        {
            UiOnMinimumSizeChangedBase(sender, e);
        }

        private void UiOnJumpSpecialDayCalendar(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbSpecialDayCalendar, UniLockObjectType.SpecialDayCalenders);
        }

        /// <summary>
        /// Same steps as the checkbox handler, so the calendar, enabling, names and function lists
        /// follow the new combo choice.
        /// </summary>
        private void UiOnSpecialDayCalendarChanged(object sender, EventArgs e)
        {
            if (m_Populating) return;
            SetSpecialDayCalendar(cbUseSpecialDayCalendar.Checked, (cbSpecialDayCalendar.SelectedItem as ComboBoxItemOid).Data);
            SetControlsEnablingSpecialDayCalendar();
            UpdateTimetableControl();
            PopulateStaticComboBoxWithExceptionFunction(true);
        }

        /// <summary>
        /// Loads the chosen calendar from the service only when it is enabled and its oid isn't 0.
        /// Otherwise, for example when the box is unchecked, a calendar with the default period
        /// types is used. The load's result code is not checked.
        /// </summary>
        private void SetSpecialDayCalendar(bool useSpecialDayCalendar, long specialDayCalendarOid)
        {
            if (useSpecialDayCalendar && specialDayCalendarOid != 0)
            {
                ULServiceClient.UniqueInstance.Data.LoadForEdit_SpecialdagsKalender(specialDayCalendarOid, out m_SpecialDayCalendar);
            }
            else
            {
                m_SpecialDayCalendar = new SpecialDayCalendar {PeriodTypes = SpecialDayCalendarsUtils.GetDefaultPeriodTypes()};
            }
        }

        /// <summary>
        /// Disposes the designer's component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The page order added to tabControl_Tidstabeller1 defines the
        /// SelectedTabPage mapping, and the event wiring for tabs, the calendar controls, the
        /// used-by grid and Shown is done here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectTimetables));
            tabControl_Tidstabeller1 = new TabControl();
            tabPage_Tidstabeller1 = new UniLockTabPage(components);
            groupBox1 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            Button_ShowEditForm = new Button();
            timeTableControl1 = new TimeTableControl();
            tabPage_Tidstabeller2 = new UniLockTabPage(components);
            arpExceptions = new AccessRestrictablePanel();
            tlp_Exceptions = new TableLayoutPanel();
            ExceptionsLayoutPanel = new FlowLayoutPanel();
            exceptionContainer1 = new ExceptionContainer();
            exceptionContainer2 = new ExceptionContainer();
            exceptionContainer3 = new ExceptionContainer();
            exceptionContainer4 = new ExceptionContainer();
            exceptionContainer5 = new ExceptionContainer();
            exceptionContainer6 = new ExceptionContainer();
            exceptionContainer7 = new ExceptionContainer();
            exceptionContainer8 = new ExceptionContainer();
            label2 = new Label();
            ButtonJumpLicense = new Button();
            labelSpecialdaysNotActive = new Label();
            tpSpecialDayCalendar = new UniLockTabPage(components);
            arpSpecialDayCalendar = new AccessRestrictablePanel();
            tableLayoutPanel4 = new TableLayoutPanel();
            gbSpecialDayCalendar = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            bJumpSpecialdayCalendar = new Button();
            cbUseSpecialDayCalendar = new CheckBox();
            cbSpecialDayCalendar = new UniLockComboBox(components);
            label_Timetable_SpecialDayCalender2 = new Label();
            label_Timetable_SpecialDayCalender = new Label();
            tabPage_Tidstabeller3 = new UniLockTabPage(components);
            arpUsedBy = new AccessRestrictablePanel();
            p_UsedBy = new Panel();
            sc_UsedBy = new SplitContainer();
            tlp_UsedBy = new TableLayoutPanel();
            UsedByList = new ULXceedGrid(components);
            dataRowTemplate1 = new Xceed.Grid.DataRow();
            groupByRow1 = new GroupByRow();
            columnManagerRow1 = new ColumnManagerRow();
            tableLayoutPanel2 = new TableLayoutPanel();
            label_Tidstabeller_BrugesAf01 = new Label();
            button_Tidstabeller_BrugesAf01 = new Button();
            btnUpdateUsedBy = new Button();
            tabPage_Tidstabeller4 = new UniLockTabPage(components);
            textBox_Tidstabeller_Note1 = new TextBox();
            ((System.ComponentModel.ISupportInitialize)errorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tpObjectListAll.SuspendLayout();
            tpObjectTreeAll.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tabControl_Base1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ObjectListAll).BeginInit();
            tabControl_Tidstabeller1.SuspendLayout();
            tabPage_Tidstabeller1.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tabPage_Tidstabeller2.SuspendLayout();
            arpExceptions.ClientArea.SuspendLayout();
            tlp_Exceptions.SuspendLayout();
            ExceptionsLayoutPanel.SuspendLayout();
            tpSpecialDayCalendar.SuspendLayout();
            arpSpecialDayCalendar.ClientArea.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            gbSpecialDayCalendar.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tabPage_Tidstabeller3.SuspendLayout();
            arpUsedBy.ClientArea.SuspendLayout();
            p_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)sc_UsedBy).BeginInit();
            sc_UsedBy.Panel1.SuspendLayout();
            sc_UsedBy.SuspendLayout();
            tlp_UsedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)UsedByList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            tabPage_Tidstabeller4.SuspendLayout();
            SuspendLayout();
            // 
            // base controls
            // 
            toolStripPanel_Top.Size = new Size(984, 25);
            toolStripPanel_Buttom.Location = new Point(0, 540);
            toolStripPanel_Buttom.Size = new Size(984, 22);
            splitContainer1.Size = new Size(984, 515);
            splitContainer1.SplitterDistance = 150;
            tpObjectListAll.Size = new Size(142, 489);
            tpObjectTreeAll.Size = new Size(142, 393);
            ObjectTreeAll.Size = new Size(136, 387);
            tbObjectName.TabIndex = 1;
            splitContainer2.Panel2.Controls.Add(tabControl_Tidstabeller1);
            splitContainer2.Panel2MinSize = 100;
            splitContainer2.Size = new Size(829, 515);
            tabControl_Base1.Size = new Size(150, 515);
            ObjectListAll.FixedColumnSplitter.Visible = false;
            ObjectListAll.RowSelectorPane.AllowRowResize = false;
            ObjectListAll.RowSelectorPane.Visible = false;
            ObjectListAll.Size = new Size(136, 483);
            // 
            // tabControl_Tidstabeller1
            // 
            tabControl_Tidstabeller1.Controls.Add(tabPage_Tidstabeller1);
            tabControl_Tidstabeller1.Controls.Add(tabPage_Tidstabeller2);
            tabControl_Tidstabeller1.Controls.Add(tpSpecialDayCalendar);
            tabControl_Tidstabeller1.Controls.Add(tabPage_Tidstabeller3);
            tabControl_Tidstabeller1.Controls.Add(tabPage_Tidstabeller4);
            tabControl_Tidstabeller1.Dock = DockStyle.Fill;
            tabControl_Tidstabeller1.HotTrack = true;
            tabControl_Tidstabeller1.Location = new Point(0, 0);
            tabControl_Tidstabeller1.Name = "tabControl_Tidstabeller1";
            tabControl_Tidstabeller1.SelectedIndex = 0;
            tabControl_Tidstabeller1.Size = new Size(829, 481);
            tabControl_Tidstabeller1.TabIndex = 2;
            tabControl_Tidstabeller1.SelectedIndexChanged += tabControl_Tidstabeller1_SelectedIndexChanged;
            tabControl_Tidstabeller1.Selecting += TabControlTidstabeller1Selecting;
            // 
            // tabPage_Tidstabeller1
            // 
            tabPage_Tidstabeller1.AutoScroll = true;
            tabPage_Tidstabeller1.BackColor = Color.Transparent;
            tabPage_Tidstabeller1.Controls.Add(groupBox1);
            tabPage_Tidstabeller1.Location = new Point(4, 22);
            tabPage_Tidstabeller1.Name = "tabPage_Tidstabeller1";
            tabPage_Tidstabeller1.ObjectType = UniLockObjectType.TimetablePeriods;
            tabPage_Tidstabeller1.Padding = new Padding(3);
            tabPage_Tidstabeller1.Size = new Size(821, 455);
            tabPage_Tidstabeller1.TabIndex = 0;
            tabPage_Tidstabeller1.Text = "Perioder";
            tabPage_Tidstabeller1.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(tableLayoutPanel1);
            groupBox1.Location = new Point(0, 17);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(814, 432);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Controls.Add(Button_ShowEditForm, 1, 0);
            tableLayoutPanel1.Controls.Add(timeTableControl1, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(3, 16);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(808, 413);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // Button_ShowEditForm
            // 
            Button_ShowEditForm.Image = Properties.Resources.Pencil_16n_Blue;
            Button_ShowEditForm.Location = new Point(778, 3);
            Button_ShowEditForm.Name = "Button_ShowEditForm";
            Button_ShowEditForm.Size = new Size(27, 23);
            Button_ShowEditForm.TabIndex = 1;
            Button_ShowEditForm.UseVisualStyleBackColor = true;
            Button_ShowEditForm.Click += Button_ShowEditForm_Click;
            // 
            // timeTableControl1
            // 
            timeTableControl1.AutoSize = true;
            timeTableControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            timeTableControl1.BackColor = SystemColors.ControlLightLight;
            timeTableControl1.Dock = DockStyle.Fill;
            timeTableControl1.Location = new Point(3, 3);
            timeTableControl1.MaximumSize = new Size(1500, 800);
            timeTableControl1.Name = "timeTableControl1";
            timeTableControl1.Size = new Size(769, 407);
            timeTableControl1.TabIndex = 0;
            timeTableControl1.Tag = "Dummyvalue - if null, the control is not dirtychecked";
            timeTableControl1.TimeTablesChanged += TimeTableControl1TtChanged;
            // 
            // tabPage_Tidstabeller2
            // 
            tabPage_Tidstabeller2.AutoScroll = true;
            tabPage_Tidstabeller2.BackColor = Color.Transparent;
            tabPage_Tidstabeller2.Controls.Add(arpExceptions);
            tabPage_Tidstabeller2.Location = new Point(4, 22);
            tabPage_Tidstabeller2.Name = "tabPage_Tidstabeller2";
            tabPage_Tidstabeller2.ObjectType = UniLockObjectType.SharedExceptions;
            tabPage_Tidstabeller2.Padding = new Padding(3, 1, 3, 3);
            tabPage_Tidstabeller2.Size = new Size(821, 455);
            tabPage_Tidstabeller2.TabIndex = 1;
            tabPage_Tidstabeller2.Text = "Undtagelser";
            tabPage_Tidstabeller2.UseVisualStyleBackColor = true;
            // 
            // arpExceptions
            // 
            arpExceptions.ClientArea.AutoSize = true;
            arpExceptions.ClientArea.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpExceptions.ClientArea.Controls.Add(tlp_Exceptions);
            arpExceptions.ClientArea.Dock = DockStyle.Fill;
            arpExceptions.ClientArea.Location = new Point(0, 0);
            arpExceptions.ClientArea.Margin = new Padding(0);
            arpExceptions.ClientArea.Name = "ClientArea";
            arpExceptions.ClientArea.Padding = new Padding(0, 10, 0, 0);
            arpExceptions.ClientArea.Size = new Size(815, 451);
            arpExceptions.ClientArea.TabIndex = 0;
            arpExceptions.ClientAreaAutoScroll = false;
            arpExceptions.ClientAreaAutoSize = true;
            arpExceptions.ClientAreaAutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpExceptions.Dock = DockStyle.Fill;
            arpExceptions.LicenseMessage = null;
            arpExceptions.Location = new Point(3, 1);
            arpExceptions.Margin = new Padding(0);
            arpExceptions.MessageTextColor = SystemColors.ControlText;
            arpExceptions.Name = "arpExceptions";
            arpExceptions.Size = new Size(815, 451);
            arpExceptions.TabIndex = 38;
            arpExceptions.WindowManager = null;
            // 
            // tlp_Exceptions
            // 
            tlp_Exceptions.AutoSize = true;
            tlp_Exceptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_Exceptions.ColumnCount = 3;
            tlp_Exceptions.ColumnStyles.Add(new ColumnStyle());
            tlp_Exceptions.ColumnStyles.Add(new ColumnStyle());
            tlp_Exceptions.ColumnStyles.Add(new ColumnStyle());
            tlp_Exceptions.Controls.Add(ExceptionsLayoutPanel, 0, 2);
            tlp_Exceptions.Controls.Add(label2, 0, 0);
            tlp_Exceptions.Controls.Add(ButtonJumpLicense, 1, 1);
            tlp_Exceptions.Controls.Add(labelSpecialdaysNotActive, 0, 1);
            tlp_Exceptions.Dock = DockStyle.Fill;
            tlp_Exceptions.Location = new Point(0, 10);
            tlp_Exceptions.Margin = new Padding(0);
            tlp_Exceptions.Name = "tlp_Exceptions";
            tlp_Exceptions.RowCount = 3;
            tlp_Exceptions.RowStyles.Add(new RowStyle());
            tlp_Exceptions.RowStyles.Add(new RowStyle());
            tlp_Exceptions.RowStyles.Add(new RowStyle());
            tlp_Exceptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlp_Exceptions.Size = new Size(815, 441);
            tlp_Exceptions.TabIndex = 45;
            // 
            // ExceptionsLayoutPanel
            // 
            ExceptionsLayoutPanel.AutoScroll = true;
            ExceptionsLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ExceptionsLayoutPanel.BorderStyle = BorderStyle.Fixed3D;
            tlp_Exceptions.SetColumnSpan(ExceptionsLayoutPanel, 2);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer1);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer2);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer3);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer4);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer5);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer6);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer7);
            ExceptionsLayoutPanel.Controls.Add(exceptionContainer8);
            ExceptionsLayoutPanel.Dock = DockStyle.Fill;
            ExceptionsLayoutPanel.Location = new Point(3, 82);
            ExceptionsLayoutPanel.Name = "ExceptionsLayoutPanel";
            ExceptionsLayoutPanel.Size = new Size(642, 356);
            ExceptionsLayoutPanel.TabIndex = 42;
            // 
            // exceptionContainer1
            // 
            exceptionContainer1.AutoSize = true;
            exceptionContainer1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer1.DefaultFunction = null;
            exceptionContainer1.ExceptionNumber = 1;
            exceptionContainer1.Location = new Point(3, 3);
            exceptionContainer1.Name = "exceptionContainer1";
            exceptionContainer1.Size = new Size(612, 128);
            exceptionContainer1.TabIndex = 0;
            // 
            // exceptionContainer2
            // 
            exceptionContainer2.AutoSize = true;
            exceptionContainer2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer2.DefaultFunction = null;
            exceptionContainer2.ExceptionNumber = 2;
            exceptionContainer2.Location = new Point(3, 137);
            exceptionContainer2.Name = "exceptionContainer2";
            exceptionContainer2.Size = new Size(612, 128);
            exceptionContainer2.TabIndex = 1;
            // 
            // exceptionContainer3
            // 
            exceptionContainer3.AutoSize = true;
            exceptionContainer3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer3.DefaultFunction = null;
            exceptionContainer3.ExceptionNumber = 3;
            exceptionContainer3.Location = new Point(3, 271);
            exceptionContainer3.Name = "exceptionContainer3";
            exceptionContainer3.Size = new Size(612, 128);
            exceptionContainer3.TabIndex = 2;
            // 
            // exceptionContainer4
            // 
            exceptionContainer4.AutoSize = true;
            exceptionContainer4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer4.DefaultFunction = null;
            exceptionContainer4.ExceptionNumber = 4;
            exceptionContainer4.Location = new Point(3, 405);
            exceptionContainer4.Name = "exceptionContainer4";
            exceptionContainer4.Size = new Size(612, 128);
            exceptionContainer4.TabIndex = 3;
            // 
            // exceptionContainer5
            // 
            exceptionContainer5.AutoSize = true;
            exceptionContainer5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer5.DefaultFunction = null;
            exceptionContainer5.ExceptionNumber = 5;
            exceptionContainer5.Location = new Point(3, 539);
            exceptionContainer5.Name = "exceptionContainer5";
            exceptionContainer5.Size = new Size(612, 128);
            exceptionContainer5.TabIndex = 4;
            // 
            // exceptionContainer6
            // 
            exceptionContainer6.AutoSize = true;
            exceptionContainer6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer6.DefaultFunction = null;
            exceptionContainer6.ExceptionNumber = 6;
            exceptionContainer6.Location = new Point(3, 673);
            exceptionContainer6.Name = "exceptionContainer6";
            exceptionContainer6.Size = new Size(612, 128);
            exceptionContainer6.TabIndex = 5;
            // 
            // exceptionContainer7
            // 
            exceptionContainer7.AutoSize = true;
            exceptionContainer7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer7.DefaultFunction = null;
            exceptionContainer7.ExceptionNumber = 7;
            exceptionContainer7.Location = new Point(3, 807);
            exceptionContainer7.Name = "exceptionContainer7";
            exceptionContainer7.Size = new Size(612, 128);
            exceptionContainer7.TabIndex = 6;
            // 
            // exceptionContainer8
            // 
            exceptionContainer8.AutoSize = true;
            exceptionContainer8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            exceptionContainer8.DefaultFunction = null;
            exceptionContainer8.ExceptionNumber = 8;
            exceptionContainer8.Location = new Point(3, 941);
            exceptionContainer8.Name = "exceptionContainer8";
            exceptionContainer8.Size = new Size(612, 128);
            exceptionContainer8.TabIndex = 7;
            // 
            // label2
            // 
            label2.Anchor = AnchorStyles.Left;
            label2.AutoSize = true;
            tlp_Exceptions.SetColumnSpan(label2, 3);
            label2.Location = new Point(3, 0);
            label2.Margin = new Padding(3, 0, 0, 10);
            label2.Name = "label2";
            label2.Size = new Size(470, 39);
            label2.TabIndex = 39;
            label2.Text = resources.GetString("label2.Text");
            // 
            // ButtonJumpLicense
            // 
            ButtonJumpLicense.Anchor = AnchorStyles.Left;
            ButtonJumpLicense.BackgroundImageLayout = ImageLayout.Center;
            ButtonJumpLicense.Image = (Image)resources.GetObject("ButtonJumpLicense.Image");
            ButtonJumpLicense.Location = new Point(262, 52);
            ButtonJumpLicense.Name = "ButtonJumpLicense";
            ButtonJumpLicense.Size = new Size(24, 24);
            ButtonJumpLicense.TabIndex = 41;
            ButtonJumpLicense.UseVisualStyleBackColor = true;
            ButtonJumpLicense.Click += OnJumpLicenseClicked;
            // 
            // labelSpecialdaysNotActive
            // 
            labelSpecialdaysNotActive.Anchor = AnchorStyles.Left;
            labelSpecialdaysNotActive.AutoSize = true;
            labelSpecialdaysNotActive.ForeColor = Color.Red;
            labelSpecialdaysNotActive.Location = new Point(3, 57);
            labelSpecialdaysNotActive.Name = "labelSpecialdaysNotActive";
            labelSpecialdaysNotActive.Size = new Size(253, 13);
            labelSpecialdaysNotActive.TabIndex = 40;
            labelSpecialdaysNotActive.Text = "Fiktive specialdage og undtagelser er ikke aktiveret.";
            labelSpecialdaysNotActive.TextAlign = ContentAlignment.MiddleLeft;
            labelSpecialdaysNotActive.Visible = false;
            // 
            // tpSpecialDayCalendar
            // 
            tpSpecialDayCalendar.AutoScroll = true;
            tpSpecialDayCalendar.Controls.Add(arpSpecialDayCalendar);
            tpSpecialDayCalendar.Location = new Point(4, 22);
            tpSpecialDayCalendar.Name = "tpSpecialDayCalendar";
            tpSpecialDayCalendar.ObjectType = UniLockObjectType.SpecialDayCalenders;
            tpSpecialDayCalendar.Padding = new Padding(3);
            tpSpecialDayCalendar.Size = new Size(629, 359);
            tpSpecialDayCalendar.TabIndex = 4;
            tpSpecialDayCalendar.Text = "Specialdagskalender";
            tpSpecialDayCalendar.UseVisualStyleBackColor = true;
            // 
            // arpSpecialDayCalendar
            // 
            arpSpecialDayCalendar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpSpecialDayCalendar.ClientArea.AutoSize = true;
            arpSpecialDayCalendar.ClientArea.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpSpecialDayCalendar.ClientArea.Controls.Add(tableLayoutPanel4);
            arpSpecialDayCalendar.ClientArea.Dock = DockStyle.Fill;
            arpSpecialDayCalendar.ClientArea.Location = new Point(0, 0);
            arpSpecialDayCalendar.ClientArea.Margin = new Padding(0);
            arpSpecialDayCalendar.ClientArea.Name = "ClientArea";
            arpSpecialDayCalendar.ClientArea.Padding = new Padding(0, 5, 0, 0);
            arpSpecialDayCalendar.ClientArea.Size = new Size(559, 125);
            arpSpecialDayCalendar.ClientArea.TabIndex = 0;
            arpSpecialDayCalendar.ClientAreaAutoScroll = false;
            arpSpecialDayCalendar.ClientAreaAutoSize = true;
            arpSpecialDayCalendar.ClientAreaAutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpSpecialDayCalendar.LicenseMessage = null;
            arpSpecialDayCalendar.Location = new Point(3, 1);
            arpSpecialDayCalendar.MessageTextColor = SystemColors.ControlText;
            arpSpecialDayCalendar.Name = "arpSpecialDayCalendar";
            arpSpecialDayCalendar.Size = new Size(559, 125);
            arpSpecialDayCalendar.TabIndex = 0;
            arpSpecialDayCalendar.WindowManager = null;
            // 
            // tableLayoutPanel4
            // 
            tableLayoutPanel4.AutoSize = true;
            tableLayoutPanel4.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel4.ColumnCount = 1;
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel4.Controls.Add(gbSpecialDayCalendar, 0, 0);
            tableLayoutPanel4.Dock = DockStyle.Fill;
            tableLayoutPanel4.Location = new Point(0, 5);
            tableLayoutPanel4.Margin = new Padding(0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            tableLayoutPanel4.Padding = new Padding(0, 5, 0, 0);
            tableLayoutPanel4.RowCount = 2;
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.RowStyles.Add(new RowStyle());
            tableLayoutPanel4.Size = new Size(559, 120);
            tableLayoutPanel4.TabIndex = 0;
            // 
            // gbSpecialDayCalendar
            // 
            gbSpecialDayCalendar.AutoSize = true;
            gbSpecialDayCalendar.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gbSpecialDayCalendar.Controls.Add(tableLayoutPanel3);
            gbSpecialDayCalendar.Dock = DockStyle.Fill;
            gbSpecialDayCalendar.Location = new Point(0, 5);
            gbSpecialDayCalendar.Margin = new Padding(0);
            gbSpecialDayCalendar.Name = "gbSpecialDayCalendar";
            gbSpecialDayCalendar.Padding = new Padding(8, 12, 8, 12);
            gbSpecialDayCalendar.Size = new Size(559, 115);
            gbSpecialDayCalendar.TabIndex = 46;
            gbSpecialDayCalendar.TabStop = false;
            gbSpecialDayCalendar.Text = "Specialdagskalender";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 3;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.Controls.Add(bJumpSpecialdayCalendar, 2, 1);
            tableLayoutPanel3.Controls.Add(cbUseSpecialDayCalendar, 0, 0);
            tableLayoutPanel3.Controls.Add(cbSpecialDayCalendar, 1, 1);
            tableLayoutPanel3.Controls.Add(label_Timetable_SpecialDayCalender2, 0, 2);
            tableLayoutPanel3.Controls.Add(label_Timetable_SpecialDayCalender, 0, 1);
            tableLayoutPanel3.Dock = DockStyle.Fill;
            tableLayoutPanel3.Location = new Point(8, 25);
            tableLayoutPanel3.Margin = new Padding(0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 3;
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.Size = new Size(543, 78);
            tableLayoutPanel3.TabIndex = 7;
            // 
            // bJumpSpecialdayCalendar
            // 
            bJumpSpecialdayCalendar.Anchor = AnchorStyles.Left;
            bJumpSpecialdayCalendar.BackgroundImageLayout = ImageLayout.Center;
            bJumpSpecialdayCalendar.Image = Properties.Resources.IMG153_Calendar_2_Month_16_n_p_16x16;
            bJumpSpecialdayCalendar.Location = new Point(519, 29);
            bJumpSpecialdayCalendar.Margin = new Padding(5, 0, 0, 0);
            bJumpSpecialdayCalendar.Name = "bJumpSpecialdayCalendar";
            bJumpSpecialdayCalendar.Size = new Size(24, 24);
            bJumpSpecialdayCalendar.TabIndex = 6;
            bJumpSpecialdayCalendar.UseVisualStyleBackColor = true;
            bJumpSpecialdayCalendar.Click += UiOnJumpSpecialDayCalendar;
            // 
            // cbUseSpecialDayCalendar
            // 
            cbUseSpecialDayCalendar.AutoSize = true;
            cbUseSpecialDayCalendar.ForeColor = SystemColors.ControlText;
            cbUseSpecialDayCalendar.Location = new Point(3, 0);
            cbUseSpecialDayCalendar.Margin = new Padding(3, 0, 0, 10);
            cbUseSpecialDayCalendar.Name = "cbUseSpecialDayCalendar";
            cbUseSpecialDayCalendar.Size = new Size(63, 17);
            cbUseSpecialDayCalendar.TabIndex = 4;
            cbUseSpecialDayCalendar.Text = "Anvend";
            cbUseSpecialDayCalendar.UseVisualStyleBackColor = true;
            cbUseSpecialDayCalendar.CheckedChanged += UiOnUseSpecialDayCalendarCheckedChanged;
            // 
            // cbSpecialDayCalendar
            // 
            cbSpecialDayCalendar.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            cbSpecialDayCalendar.ContentType = UniLockObjectType.SpecialDayCalenders;
            cbSpecialDayCalendar.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSpecialDayCalendar.FormattingEnabled = true;
            cbSpecialDayCalendar.Location = new Point(114, 30);
            cbSpecialDayCalendar.Margin = new Padding(0);
            cbSpecialDayCalendar.Name = "cbSpecialDayCalendar";
            cbSpecialDayCalendar.Size = new Size(400, 21);
            cbSpecialDayCalendar.TabIndex = 5;
            cbSpecialDayCalendar.SelectedIndexChanged += UiOnSpecialDayCalendarChanged;
            // 
            // label_Timetable_SpecialDayCalender2
            // 
            label_Timetable_SpecialDayCalender2.AutoSize = true;
            tableLayoutPanel3.SetColumnSpan(label_Timetable_SpecialDayCalender2, 3);
            label_Timetable_SpecialDayCalender2.Location = new Point(0, 65);
            label_Timetable_SpecialDayCalender2.Margin = new Padding(0, 10, 0, 0);
            label_Timetable_SpecialDayCalender2.Name = "label_Timetable_SpecialDayCalender2";
            label_Timetable_SpecialDayCalender2.Size = new Size(369, 13);
            label_Timetable_SpecialDayCalender2.TabIndex = 4;
            label_Timetable_SpecialDayCalender2.Text = "Tidstabellen vil følge de specialdage der er i den valgte specialdagskalender.";
            // 
            // label_Timetable_SpecialDayCalender
            // 
            label_Timetable_SpecialDayCalender.Anchor = AnchorStyles.Left;
            label_Timetable_SpecialDayCalender.AutoSize = true;
            label_Timetable_SpecialDayCalender.Location = new Point(0, 34);
            label_Timetable_SpecialDayCalender.Margin = new Padding(0, 0, 5, 0);
            label_Timetable_SpecialDayCalender.Name = "label_Timetable_SpecialDayCalender";
            label_Timetable_SpecialDayCalender.Size = new Size(109, 13);
            label_Timetable_SpecialDayCalender.TabIndex = 1;
            label_Timetable_SpecialDayCalender.Text = "Specialdagskalender:";
            // 
            // tabPage_Tidstabeller3
            // 
            tabPage_Tidstabeller3.BackColor = Color.Transparent;
            tabPage_Tidstabeller3.Controls.Add(arpUsedBy);
            tabPage_Tidstabeller3.Location = new Point(4, 22);
            tabPage_Tidstabeller3.Margin = new Padding(0);
            tabPage_Tidstabeller3.Name = "tabPage_Tidstabeller3";
            tabPage_Tidstabeller3.ObjectType = UniLockObjectType.UsedBy;
            tabPage_Tidstabeller3.Padding = new Padding(3, 1, 3, 3);
            tabPage_Tidstabeller3.Size = new Size(629, 359);
            tabPage_Tidstabeller3.TabIndex = 2;
            tabPage_Tidstabeller3.Text = "Bruges af";
            tabPage_Tidstabeller3.UseVisualStyleBackColor = true;
            tabPage_Tidstabeller3.SizeChanged += UiOnTabPageSizeChanged;
            // 
            // arpUsedBy
            // 
            arpUsedBy.AutoSize = true;
            arpUsedBy.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            arpUsedBy.ClientArea.AutoScroll = true;
            arpUsedBy.ClientArea.Controls.Add(p_UsedBy);
            arpUsedBy.ClientArea.Dock = DockStyle.Fill;
            arpUsedBy.ClientArea.Location = new Point(0, 0);
            arpUsedBy.ClientArea.Margin = new Padding(0);
            arpUsedBy.ClientArea.Name = "ClientArea";
            arpUsedBy.ClientArea.Size = new Size(623, 355);
            arpUsedBy.ClientArea.TabIndex = 0;
            arpUsedBy.ClientAreaAutoScroll = true;
            arpUsedBy.ClientAreaAutoSize = false;
            arpUsedBy.ClientAreaAutoSizeMode = AutoSizeMode.GrowOnly;
            arpUsedBy.Dock = DockStyle.Fill;
            arpUsedBy.LicenseMessage = null;
            arpUsedBy.Location = new Point(3, 1);
            arpUsedBy.Margin = new Padding(0);
            arpUsedBy.MessageTextColor = SystemColors.ControlText;
            arpUsedBy.Name = "arpUsedBy";
            arpUsedBy.Size = new Size(623, 355);
            arpUsedBy.TabIndex = 0;
            arpUsedBy.WindowManager = null;
            // 
            // p_UsedBy
            // 
            p_UsedBy.Controls.Add(sc_UsedBy);
            p_UsedBy.Dock = DockStyle.Fill;
            p_UsedBy.Location = new Point(0, 0);
            p_UsedBy.Margin = new Padding(0);
            p_UsedBy.Name = "p_UsedBy";
            p_UsedBy.Padding = new Padding(0, 10, 0, 0);
            p_UsedBy.Size = new Size(623, 355);
            p_UsedBy.TabIndex = 0;
            // 
            // sc_UsedBy
            // 
            sc_UsedBy.BackColor = SystemColors.GradientInactiveCaption;
            sc_UsedBy.Dock = DockStyle.Fill;
            sc_UsedBy.FixedPanel = FixedPanel.Panel1;
            sc_UsedBy.Location = new Point(0, 10);
            sc_UsedBy.Margin = new Padding(0);
            sc_UsedBy.Name = "sc_UsedBy";
            sc_UsedBy.Panel1.BackColor = SystemColors.Window;
            sc_UsedBy.Panel1.Controls.Add(tlp_UsedBy);
            sc_UsedBy.Panel1.Padding = new Padding(0, 0, 4, 0);
            sc_UsedBy.Panel2.BackColor = SystemColors.Window;
            sc_UsedBy.Panel2MinSize = 0;
            sc_UsedBy.Size = new Size(623, 345);
            sc_UsedBy.SplitterDistance = 500;
            sc_UsedBy.TabIndex = 0;
            sc_UsedBy.SplitterMoved += UiOnSplitterMoved;
            // 
            // tlp_UsedBy
            // 
            tlp_UsedBy.AutoSize = true;
            tlp_UsedBy.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_UsedBy.ColumnCount = 1;
            tlp_UsedBy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_UsedBy.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlp_UsedBy.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlp_UsedBy.Controls.Add(UsedByList, 0, 1);
            tlp_UsedBy.Controls.Add(tableLayoutPanel2, 0, 0);
            tlp_UsedBy.Dock = DockStyle.Fill;
            tlp_UsedBy.Location = new Point(0, 0);
            tlp_UsedBy.Margin = new Padding(0);
            tlp_UsedBy.Name = "tlp_UsedBy";
            tlp_UsedBy.RowCount = 2;
            tlp_UsedBy.RowStyles.Add(new RowStyle());
            tlp_UsedBy.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlp_UsedBy.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlp_UsedBy.Size = new Size(496, 345);
            tlp_UsedBy.TabIndex = 0;
            // 
            // UsedByList
            // 
            UsedByList.AllowCellNavigation = false;
            UsedByList.AllowedDropTypes = (HashSet<int>)resources.GetObject("UsedByList.AllowedDropTypes");
            UsedByList.DataRowTemplate = dataRowTemplate1;
            UsedByList.Dock = DockStyle.Fill;
            UsedByList.DragType = 0;
            UsedByList.FixedColumnSplitter.Visible = false;
            UsedByList.FixedHeaderRows.Add(groupByRow1);
            UsedByList.FixedHeaderRows.Add(columnManagerRow1);
            UsedByList.GridLineBackColor = Color.Transparent;
            UsedByList.GridLineColor = Color.Transparent;
            UsedByList.Location = new Point(0, 30);
            UsedByList.Margin = new Padding(0);
            UsedByList.Name = "UsedByList";
            UsedByList.ReadOnly = true;
            UsedByList.RowSearchColumn = 0;
            UsedByList.RowSearchColumnName = "";
            UsedByList.RowSearchEnabled = RowSearchType.None;
            UsedByList.RowSelectorPane.AllowRowResize = false;
            UsedByList.RowSelectorPane.Visible = false;
            UsedByList.Size = new Size(496, 315);
            UsedByList.TabIndex = 1;
            UsedByList.MinimumSizeChanged += UiOnMinimumSizeChanged;
            UsedByList.SelectedRowsChanged += UsedByList_SelectedRowsChanged;
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(label_Tidstabeller_BrugesAf01, 0, 0);
            tableLayoutPanel2.Controls.Add(button_Tidstabeller_BrugesAf01, 2, 0);
            tableLayoutPanel2.Controls.Add(btnUpdateUsedBy, 1, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(0, 0);
            tableLayoutPanel2.Margin = new Padding(0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(496, 30);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // label_Tidstabeller_BrugesAf01
            // 
            label_Tidstabeller_BrugesAf01.Anchor = AnchorStyles.Left;
            label_Tidstabeller_BrugesAf01.AutoSize = true;
            label_Tidstabeller_BrugesAf01.Location = new Point(0, 8);
            label_Tidstabeller_BrugesAf01.Margin = new Padding(0);
            label_Tidstabeller_BrugesAf01.Name = "label_Tidstabeller_BrugesAf01";
            label_Tidstabeller_BrugesAf01.Size = new Size(134, 13);
            label_Tidstabeller_BrugesAf01.TabIndex = 0;
            label_Tidstabeller_BrugesAf01.Text = "Tidstabellen bliver brugt af:";
            // 
            // button_Tidstabeller_BrugesAf01
            // 
            button_Tidstabeller_BrugesAf01.Anchor = AnchorStyles.Right;
            button_Tidstabeller_BrugesAf01.BackgroundImageLayout = ImageLayout.Center;
            button_Tidstabeller_BrugesAf01.ImageList = ImageListBase;
            button_Tidstabeller_BrugesAf01.Location = new Point(469, 3);
            button_Tidstabeller_BrugesAf01.Name = "button_Tidstabeller_BrugesAf01";
            button_Tidstabeller_BrugesAf01.Size = new Size(24, 24);
            button_Tidstabeller_BrugesAf01.TabIndex = 2;
            button_Tidstabeller_BrugesAf01.UseVisualStyleBackColor = true;
            button_Tidstabeller_BrugesAf01.Click += ButtonTidstabellerBrugesAf01Click;
            // 
            // btnUpdateUsedBy
            // 
            btnUpdateUsedBy.Anchor = AnchorStyles.Right;
            btnUpdateUsedBy.Image = Properties.Resources.IMG153_Rotate_CW_Blue_16_n_p_16x16;
            btnUpdateUsedBy.Location = new Point(439, 3);
            btnUpdateUsedBy.Name = "btnUpdateUsedBy";
            btnUpdateUsedBy.Size = new Size(24, 24);
            btnUpdateUsedBy.TabIndex = 1;
            btnUpdateUsedBy.UseVisualStyleBackColor = true;
            btnUpdateUsedBy.Click += btnUpdateUsedBy_Click;
            // 
            // tabPage_Tidstabeller4
            // 
            tabPage_Tidstabeller4.AutoScroll = true;
            tabPage_Tidstabeller4.BackColor = Color.Transparent;
            tabPage_Tidstabeller4.Controls.Add(textBox_Tidstabeller_Note1);
            tabPage_Tidstabeller4.Location = new Point(4, 22);
            tabPage_Tidstabeller4.Name = "tabPage_Tidstabeller4";
            tabPage_Tidstabeller4.ObjectType = UniLockObjectType.Note;
            tabPage_Tidstabeller4.Padding = new Padding(3);
            tabPage_Tidstabeller4.Size = new Size(629, 359);
            tabPage_Tidstabeller4.TabIndex = 3;
            tabPage_Tidstabeller4.Text = "Notat";
            tabPage_Tidstabeller4.UseVisualStyleBackColor = true;
            // 
            // textBox_Tidstabeller_Note1
            // 
            textBox_Tidstabeller_Note1.Dock = DockStyle.Fill;
            textBox_Tidstabeller_Note1.Location = new Point(3, 3);
            textBox_Tidstabeller_Note1.Multiline = true;
            textBox_Tidstabeller_Note1.Name = "textBox_Tidstabeller_Note1";
            textBox_Tidstabeller_Note1.Size = new Size(623, 353);
            textBox_Tidstabeller_Note1.TabIndex = 1;
            // 
            // ObjectTimetables
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(984, 562);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "ObjectTimetables";
            SplitPosition = 150;
            Text = "Tidstabeller";
            Shown += ObjectTimetablesShown;
            ((System.ComponentModel.ISupportInitialize)errorProvider).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            tpObjectListAll.ResumeLayout(false);
            tpObjectTreeAll.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel1.PerformLayout();
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            tabControl_Base1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ObjectListAll).EndInit();
            tabControl_Tidstabeller1.ResumeLayout(false);
            tabPage_Tidstabeller1.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tabPage_Tidstabeller2.ResumeLayout(false);
            arpExceptions.ClientArea.ResumeLayout(false);
            arpExceptions.ClientArea.PerformLayout();
            tlp_Exceptions.ResumeLayout(false);
            tlp_Exceptions.PerformLayout();
            ExceptionsLayoutPanel.ResumeLayout(false);
            ExceptionsLayoutPanel.PerformLayout();
            tpSpecialDayCalendar.ResumeLayout(false);
            arpSpecialDayCalendar.ClientArea.ResumeLayout(false);
            arpSpecialDayCalendar.ClientArea.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            gbSpecialDayCalendar.ResumeLayout(false);
            gbSpecialDayCalendar.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tabPage_Tidstabeller3.ResumeLayout(false);
            tabPage_Tidstabeller3.PerformLayout();
            arpUsedBy.ClientArea.ResumeLayout(false);
            p_UsedBy.ResumeLayout(false);
            sc_UsedBy.Panel1.ResumeLayout(false);
            sc_UsedBy.Panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)sc_UsedBy).EndInit();
            sc_UsedBy.ResumeLayout(false);
            tlp_UsedBy.ResumeLayout(false);
            tlp_UsedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)UsedByList).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tabPage_Tidstabeller4.ResumeLayout(false);
            tabPage_Tidstabeller4.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
