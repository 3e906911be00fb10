/*
 * Edits a single area: its control points with in/out reader actions, maximum stay time,
 * anti-passback flags and note, plus a read-only list of the objects that use the area. The shown
 * handler loads the OID dictionaries, fills the combo box and selects the first or jumped-to
 * object. PopulateForEdit then copies m_EditArea and m_EditAreaBoundarys into the controls under
 * the m_Populating flag. OnAccept runs the Collect methods in tab order to write the controls
 * back, then saves both through the service client. ObjectHasChanged reloads the working copy only
 * while it is unchanged, so pending edits are not overwritten.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Area;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;

using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using ComboBoxUtil = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectArea : ObjectBase
    {
        #region Members

        /// <summary>
        /// Maps OID to name for every control point; PopulateKPunkter turns each entry into a row
        /// of the available list, and ObjectHasChanged refreshes it when a control point changes.
        /// </summary>
        private dbOIDDictionary m_ControlPointOidDictionary = null;

        /// <summary>
        /// Working copy of the area being edited; it is replaced by LoadForEdit_Area or
        /// CreateNewObjectsSet and written back by the Collect methods before saving.
        /// </summary>
        private dbArea m_EditArea = null;
        /// <summary>
        /// Boundary rows linking this area to control points, one per selected control point;
        /// CollectTabControlPoints clears and rebuilds this list from the selector on each save.
        /// </summary>
        private List<dbAreaBoundary> m_EditAreaBoundarys = null; 

        #endregion

        #region Constructor
        /// <summary>
        /// Builds the designer controls first, because every step below reads fields that
        /// InitializeComponent creates.
        /// </summary>
        public ObjectArea()
        {
            InitializeComponent();

            // Runs before the panels and grids are set up and registers the used-by panel with the
            // base class grid sizing.
            InitBaseControlGridView(p_UsedBy);
            SubObjectType = UniLockObjectType.OT_Area;

            // All five panels start at read access; AdjustGuiControlsStayTime later switches all
            // five together according to the licence.
            InitAccessRestrictablePanel(accessRestrictablePanel_ControlPoints);
            InitAccessRestrictablePanel(accessRestrictablePanel_AntiPassback);
            InitAccessRestrictablePanel(accessRestrictablePanel_StayTime);
            InitAccessRestrictablePanel(accessRestrictablePanel_UsedBy);
            InitAccessRestrictablePanel(accessRestrictablePanel_Notes);

            SetupGrid();

            // Every control point added to the selected list gets the default pair EntranceControl
            // for Value and ExitControl for Value2; the creator's sortId argument is not used.
            var objectSelectorModel =
                new ObjectSelectorModelDualVal<long, uint, uint>(new ObjectInfoCreator<string, long>((id, image, name, sortId) => new ObjectInfoDualVal<long, uint, uint>(id, image, name, (uint)ReaderAction.EntranceControl, (uint)ReaderAction.ExitControl)))
                ;
            m_ObjectSelector.InitView(new ObjectSelectorViewDualVal<long, uint, uint>(objectSelectorModel));
			
            // The available list caption tells the operator how an unselected control point acts.
            m_ObjectSelector.View.AvailableObjectDescription = "Valgbare k-punkter (registrerer personer ude)";
            m_ObjectSelector.View.SelectedObjectDescription = "Valgte k-punkter";
                        
            m_ObjectSelector.View.JumpButtonsVisible = true;

            // Selection changes in the selector feed the form's dirty check, and jump requests
            // open the clicked control point.
            m_ObjectSelector.View.Updated += UiOnControlPointSelectionUpdated;
            m_ObjectSelector.View.JumpToObject += UiOnJumpToObject;

            // The grid setup built by GetAreaBoundarySelectorSetup is applied here, and the
            // selection colours are set after it.
            m_ObjectSelector.View.Setup(GetAreaBoundarySelectorSetup());
            m_ObjectSelector.View.SelectedGrid.SelectionBackColor = ULXceedGridDefinitions.SelectionBackColor;
            m_ObjectSelector.View.SelectedGrid.InactiveSelectionBackColor = ULXceedGridDefinitions.InactiveSelectionBackColor;

        }

        #endregion

        #region GUI

        /// <summary>
        /// Applies the shared licence text and the form's WindowManager to a panel so that all five
        /// tabs show the same restriction message.
        /// </summary>
        private void InitAccessRestrictablePanel(AccessRestrictablePanel panel)
        {
            panel.DisplayRight = PageRight.Read;
            panel.LicenseMessage = AdgangsEditorResources.Area_Missing_License_Message;
            panel.WindowManager = WindowManager;
        }

        #region Grid Code
        /// <summary>
        /// Configures the used-by grid with the shared used-by layout; double-clicking a cell goes
        /// to GridControl_CellDoubleclicked.
        /// </summary>
        private void SetupGrid()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

            ULXceedGridUtils.SetupGrid(UsedByList, setupFactory.GetUniLockUsedByGrid(true, true), GridControl_CellDoubleclicked);

            // One row at a time, so the jump button always refers to a single object.
            UsedByList.SelectionMode = SelectionMode.One;

            // Typing searches the column at index 2 of the used-by grid.
            UsedByList.RowSearchEnabled = RowSearchType.OnColumn;
            UsedByList.RowSearchColumn = 2;
        }

        #endregion

        /// <summary>
        /// True only when an area is loaded and the operator has no pending edits; ObjectHasChanged
        /// reloads from the server only in that state.
        /// </summary>
        private bool IsEditObjectAvailableAndUnchanged => m_EditArea != null && !IsDirty;

        #endregion


        #region Overrides



        /// <summary>
        /// Fills m_OidDictionary with all areas.
        /// </summary>
        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.OT_Area);
        }

        /// <summary>
        /// Loads the control point and time table dictionaries after the base dictionaries and
        /// stops at the first failure, returning that result. The base call may also return an
        /// empty result, but these two loads must return OK.
        /// </summary>
        protected override UniLockDBResult LoadAdditionalOidDictionaries()
        {
            UniLockDBResult result;

            if (!(result = base.LoadAdditionalOidDictionaries()).IsOkOrEmptyResult)
            {
                return result;
            }
            
            if (!(result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ControlPointOidDictionary, UniLockObjectType.OT_ControlPoint)).IsOk)
            {
                return result;
            }

            if (!(result = ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out TimeTablesOidDictionary, UniLockObjectType.OT_TimeTable)).IsOk)
            {
                return result;
            }

            // Reached only when all three loads passed.
            return UniLockDBResult.OK;
        }

        /// <summary>
        /// Restores the stored window settings for areas before base.OnLoad runs its own load
        /// steps.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)

        {
            LoadWindowSettings(UniLockObjectType.OT_Area);
            base.OnLoad(eventArgs);
        }

        protected override void CustomiseBaseControls()
        {
            // Removes the base tab control's page at index 1; the order of pages in
            // tabControl_Base1 decides which page that is.
            tabControl_Base1.TabPages.RemoveAt(1);
        }

        #region EventHandlers

        /// <summary>
        /// Runs the slow startup loading once the form is visible, with a wait cursor during the
        /// load.
        /// </summary>
        void ObjectAreaShown(object sender, EventArgs e)
        {
            // Handles pending window messages first so the form finishes painting before the
            // blocking loads start.
            Application.DoEvents();
            try
            {
                Cursor = Cursors.WaitCursor;
                SetupButtonHandlers();
                // The returned result is not checked here, so a failed load is not reported to the
                // operator.
                LoadAdditionalOidDictionaries();
                PopulateObjectNavigationCtrls();
                PopulateStaticComboBoxes();

                // A nonzero JumpOID means the form was opened to show one area, so that area is
                // opened instead of the first in the list.
                if (JumpOID != 0L)
                {
                    WindowManager.ShowObjectForm(JumpOID, ObjectViewKind.Edit, 0);
                }
                else
                {
                    SelectFirstObject();
                }
                Cursor = Cursors.Arrow;
            }
            catch (Exception ex)
            {
                // The cursor is reset on the error path as well, and the exception text is traced
                // and shown in a message box.
                Cursor = Cursors.Arrow;
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
                ShowMessageBox(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Routes selector changes into the same dirty check as the other controls, with no sender.
        /// </summary>
        private void UiOnControlPointSelectionUpdated(object sender, EventArgs e)
        {
            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// Skipped while controls are being filled from the data, so programmatic changes never
        /// mark the area dirty.
        /// </summary>
        protected override void OnDirtyCheck(object sender, EventArgs e)
        {
            if (m_Populating) { return; }
            base.OnDirtyCheck(sender, e);
            // Combines the base result with the selector's own dirty flag; either one makes the
            // area dirty.
            IsDirty |= m_ObjectSelector.View.IsDirty;
            // The persistence buttons are updated only on the change to dirty, not when the area
            // becomes clean again.
            if (IsDirty) { AdjustPersistenceButtons(); }
        }

        private void UiOnJumpToObject(object sender, ObjectIdEventArgs e)
        {
            JumpToSelectedObject(e.ObjectType, (long)e.Id);
        }
        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Returns the working copy, which is null until an area has been loaded or created.
        /// </summary>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_EditArea;
        }

        /// <summary>
        /// Prepares the working copy for a new area: either a copy of the current area or an empty
        /// one. Returns false when nothing was prepared.
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // Copying a set that was never saved is refused, so the current set is kept as it is.
            if (copyStateFromCurrentSet && m_ObjectPersisted == false)
            {
                return false; // preserve current set
            }
            if (copyStateFromCurrentSet)
            {
                // OID 0 and a new Guid make the copy save as a new area; each boundary's AreaOid
                // is also reset so the rows are not tied to the source area.
                m_EditArea.OID = 0;
                m_EditArea.Guid = Guid.NewGuid();

                foreach (var area in m_EditAreaBoundarys)
                {
                    area.AreaOid = 0;
                }
            }
            else
            {
                // A fresh area with no boundaries; all its fields take their defaults.
                m_EditArea = new dbArea ();
                m_EditAreaBoundarys = new List<dbAreaBoundary>();

            }
            return true;
        }

        /// <summary>
        /// Fills all tabs from the working copy and returns false if the server load failed or any
        /// step threw.
        /// </summary>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.None;
            bool result = true;

            // load data to edit directly from database
            try
            {
                m_Populating = true;
                // With fetchFromServer false, or with OID 0 for an unsaved area, the working copy
                // already held is displayed without a server load.
                if (fetchFromServer && oid != 0L)
                {
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_Area(oid, out m_EditArea, out m_EditAreaBoundarys, DaoUniqueField.OID);
                    if (!dbRes.IsOk)
                    {
                        SyvotoTrace.Tracer.TraceWarning("{0}::{1}  OID={2}  UniLockDBResult  {3}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, oid, dbRes);
                        // Leaves early, before the controls are touched; the finally block still
                        // clears m_Populating.
                        return false;
                    }
                    else
                    {
                        m_ObjectPersisted = true;
                    }
                }
                // view
                m_ObjectSelector.View.Enabled = true;


                // Each step runs even if an earlier one failed; the results are combined with &=,
                // so one false makes the whole result false.
                result &= PopulateTimeStamps();
                result &= PopulateValues();
                LoadAndPopulateUsedBy();

                // Dirty is cleared after filling, because the values shown now match the working
                // copy.
                IsDirty = false;
                // Runs after the values are set, because enabling depends on the checkbox states
                // just loaded.
                AdjustGuiControlsAll();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
                result = false;
            }
            finally
            {
                m_Populating = false;
            }
            return result;
        }
        /// <summary>
        /// Deletes the loaded area on the server after the operator confirms, then removes it from
        /// navigation.
        /// </summary>
        protected override void OnDelete(object sender, EventArgs eventArguments)
        {
            // check that the operator may delete and has confirmed the delete
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
            {
                return;
            }
            // send the selected area object to the data server for delete
            UniLockDBResult dres = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_EditArea, true);

            if (dres.IsOk)
            {
                PostDeleteObject(m_SelectedObject.OID);
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dres));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, dres, m_EditArea);
            }
        }


        /// <summary>
        /// Reacts to objects changed elsewhere. Only changes that affect this form refresh the
        /// combo box, the used-by tab or the edited area.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            var updateEditable = false;
            // check to see if the changed object is something we care about 
            switch (objectType)
            {
                case UniLockObjectType.OT_TimeTable:
                    // A new or renamed time table must appear in the working-hours combo box.
                    PopulateStaticComboBoxes();
                    break;
                case UniLockObjectType.OT_ControlPoint:
                    ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_ControlPointOidDictionary, UniLockObjectType.OT_ControlPoint); // refresh the OID dictionary
                    UpdateUsedByTab();

                    // Boundaries show control point names, so an unchanged area is reloaded to
                    // pick up the new names.
                    updateEditable = IsEditObjectAvailableAndUnchanged;
                    break;
                case UniLockObjectType.OT_Area:
                    // The && ensures m_EditArea is not null before its OID is read; only a change
                    // to the area being edited triggers the reload.
                    updateEditable = IsEditObjectAvailableAndUnchanged && oid == m_EditArea.OID;
                    break;
                case UniLockObjectType.OT_SpecialOpening:
                    UpdateUsedByTab();
                    break;
            }
            // from switch above
            if (updateEditable)
            {
                // Reloads from the server. The reload happens only when there are no pending
                // edits, so no operator input is lost.
                PopulateForEdit(m_EditArea.OID, true, out _);
            }
        }

        /// <summary>
        /// Reloads the used-by list only while its tab is showing; otherwise the list stays as it
        /// was until the next load.
        /// </summary>
        private void UpdateUsedByTab()
        {
            if (tabControl1.SelectedTab == tabPage5)
            {
                LoadAndPopulateUsedBy();
            }
        }

        #endregion

        #region PopulateAndCollect

        /// <summary>
        /// Refills the time table combo box while m_Populating is set, so the refill does not mark
        /// the area dirty.
        /// </summary>
        private bool PopulateStaticComboBoxes()
        {
            m_Populating = true;

            PopulateStaticComboBoxWithTidstabeller(cbTimeTable, TimeTablesOidDictionary, SpecialTimetables.TimetableWorkingHours);

            m_Populating = false;
            return true;
        }

        /// <summary>
        /// Defines the configuration for the control-point and reader action selectors.
        /// </summary>
        private ObjectSelectorSetup GetAreaBoundarySelectorSetup()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();
            var columns = new List<ULXceedColumn>
            {
                setupFactory.ColumnFactory.GetHiddenColumn("SortId", typeof (string)),
                setupFactory.ColumnFactory.GetHiddenColumn("Id", typeof(uint)),
                setupFactory.ColumnFactory.GetIconColumn("Image", 0),
                setupFactory.ColumnFactory.GetTextColumn(OBJECT_GRID_FIELD_NAME, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.OT_ControlPoint))
            };
            
            // Every available cell reacts to double-click.
            var availableTemplate = DataRowTemplateFactory.Get(columns.Select(column => new CustomDataCellTemplate
            {
                FieldName = column.FieldName,
                HandleDoubleClick = true
            }).Cast<IDataCellTemplate>().ToList(), true);

            var availableGridSetup = new ULXceedGridSetup(columns, availableTemplate, false, UniLockObjectType.OT_ControlPoint)
            {
                ReadOnly = true,
                AllowCellNavigation = false,
                NotSpecifiedColumnsVisible = false
            };

            var selectedColumns = new List<ULXceedColumn>
            {
                setupFactory.ColumnFactory.GetHiddenColumn("SortId", typeof (string)),
                setupFactory.ColumnFactory.GetHiddenColumn("Id", typeof(uint)),
                setupFactory.ColumnFactory.GetIconColumn("Image", 0),
                setupFactory.ColumnFactory.GetTextColumn(OBJECT_GRID_FIELD_NAME, UniLockFormatUtils.ObjectNameFromType(UniLockObjectType.OT_ControlPoint), resizeColumnWidth: 60),
                setupFactory.ColumnFactory.GetCheckBoxColumn("Value", "Indlæser", 50),
                setupFactory.ColumnFactory.GetCheckBoxColumn("Value2", "Udlæser", 50)
            };

            var editableCells = new List<IDataCellTemplate>();
            foreach (var column in selectedColumns)
            {
                // Value and Value2 cells use the stop-light button for both display and editing
                // and react to a single click; other cells use the plain double-click template.
                if (column.FieldName == "Value" ||
                    column.FieldName == "Value2")
                {
                    //Kode til ensrettethed af look and feel. Desvære koflikter mellem checkbox og den valgte cellestil.
                    var cellViewerManager = new StopLightButton();
                    var editorManager = new Xceed.Grid.Editors.CellEditorManager(new StopLightButton(), "Value", true, true);
                    var helper = new ImidiateCellBindingHelper(editorManager);

                    editableCells.Add(new EditableDataCellTemplate
                    {
                        FieldName = column.FieldName,
                        HandleClick = true,
                        HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center,
                        FrameColor = SystemColors.ControlDarkDark,
                        FrameStyle = ButtonBorderStyle.Solid,
                        ViewerManager = new Xceed.Grid.Viewers.CellViewerManager(cellViewerManager, "Value"),
                        EditorManager = editorManager
                    });
                }
                else
                {
                    editableCells.Add(new CustomDataCellTemplate
                    {
                        FieldName = column.FieldName,
                        HandleDoubleClick = true
                    });
                }
            }

            // Unlike the available template, this one sets the row height to the factory default.
            var selectedTemplate = DataRowTemplateFactory.Get(setupFactory.DefaultRowHeight, editableCells, true);

            var selectedGridSetup = new ULXceedGridSetup(selectedColumns, selectedTemplate, false, UniLockObjectType.OT_ControlPoint)
            {
                ReadOnly = false,
                AllowCellNavigation = true,
                NotSpecifiedColumnsVisible = false
            };
            // A single click on the button changes the value, so no separate click is needed to
            // start editing.
            selectedGridSetup.SingleClickEdit = true;

            return new ObjectSelectorSetup(UniLockObjectType.OT_ControlPoint, availableGridSetup, selectedGridSetup);
        }

        /// <summary>
        /// Fills the control point, stay time, anti-passback and note tabs in turn; any exception
        /// is traced and the method returns false instead of throwing.
        /// </summary>
        private bool PopulateValues()
        {
            var isValid = true;
            try
            {
                PopulateKPunkter();
                PopulateStayTime();
                PopulateAntiPassback();
                
                // Tag receives the same note as the text box, so the value as loaded is kept
                // beside the edited one.
                textBox_Area_Note.Tag = textBox_Area_Note.Text = m_EditArea.Note;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Each checkbox's Tag keeps the loaded value next to its checked state.
        /// </summary>
        private void PopulateAntiPassback()
        {
            cbAntipassbackEnabled.Tag = cbAntipassbackEnabled.Checked = m_EditArea.AntipassbackEnabled;
            cbAntipassbackInAreaView.Tag = cbAntipassbackInAreaView.Checked = m_EditArea.AntipassbackInAreaView;
            cbAntipassbackLogging.Tag = cbAntipassbackLogging.Checked = m_EditArea.AntipassbackLogging;
            cbAntipassbackAlarm.Tag = cbAntipassbackAlarm.Checked = m_EditArea.AntipassbackAlarm;
        }

        /// <summary>
        /// With the licence right, the stored values are shown; without it, fixed defaults are
        /// shown (enabled, 10 minutes, shown in area view, no alarm, combo box at 0).
        /// </summary>
        private void PopulateStayTime()
        {
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.FunktionsMaksimalOpholdstidPaaOmraader))
            {
                cbMaximumStayTimeEnabled.Tag = cbMaximumStayTimeEnabled.Checked = m_EditArea.MaximumStayTimeEnabled;
                // The stored value is in ticks and is added to midnight so the HH:mm picker shows
                // it, e.g. 54,000,000,000 ticks (90 minutes) shows as 01:30.
                var maximumStayTimeDT = DateTime.Today.AddTicks(m_EditArea.MaximumStayTime);
                dtMaximumStayTime.Tag = dtMaximumStayTime.Value = maximumStayTimeDT;
                cbMaximumStayTimeInAreaView.Tag = cbMaximumStayTimeInAreaView.Checked = m_EditArea.MaximumStayTimeInAreaView;
                cbMaximumStayTimeExcededAlarm.Tag = cbMaximumStayTimeExcededAlarm.Checked = m_EditArea.MaximumStayTimeExcededAlarm;

                // A null time table OID selects entry 0 in the combo box.
                if (m_EditArea.MaximumStayTimeTable_OID != null)
                {
                    SetFocusInUlComboBox((long)m_EditArea.MaximumStayTimeTable_OID, cbTimeTable);
                }
                else
                {
                    SetFocusInUlComboBox(0L, cbTimeTable);
                }
            }
            else
            {
                cbMaximumStayTimeEnabled.Tag = cbMaximumStayTimeEnabled.Checked = true;
                var maximumStayTimeDT = DateTime.Today.AddMinutes(10);
                dtMaximumStayTime.Tag = dtMaximumStayTime.Value = maximumStayTimeDT;
                cbMaximumStayTimeInAreaView.Tag = cbMaximumStayTimeInAreaView.Checked = true;
                cbMaximumStayTimeExcededAlarm.Tag = cbMaximumStayTimeExcededAlarm.Checked = false;
                SetFocusInUlComboBox(0L, cbTimeTable);
            }
        }

        /// <summary>
        /// Loads every control point as available, then marks the area's boundaries as selected
        /// with their in and out actions. Nothing happens if the view is not the dual-value view
        /// created in the constructor.
        /// </summary>
        private void PopulateKPunkter()
        {
            var view = m_ObjectSelector.View as ObjectSelectorViewDualVal<long, uint, uint>;

            if (view != null)
            {
                view.Clear();

                IEnumerable<ObjectInfo<long>> cpList = m_ControlPointOidDictionary.Elements.Select(cp => new ObjectInfo<long>(cp.Key, m_ObjectSelector.View.Image, cp.Value));
                view.Init(cpList);

                // ToDictionary throws if two boundaries share a KPunktOid; PopulateValues catches
                // the exception and returns false.
                Dictionary<long, Tuple<uint, uint>> areaBoundaries = m_EditAreaBoundarys.ToDictionary(ab => ab.KPunktOid, ab => new Tuple<uint, uint>((uint)ab.InReaderAction, (uint)ab.OutReaderAction));
                view.Populate(areaBoundaries);
            }
        }

        /// <summary>
        /// Reloads the control points and special openings that use this area into one grid and
        /// keeps the operator's row selection across the reload. Errors are only traced.
        /// </summary>
        private void LoadAndPopulateUsedBy()
        {
            try
            {
                var controlpoint_List = new dbOIDDictionary();
                var specialOpenings_List = new dbOIDDictionary();

                ULServiceClient.UniqueInstance.Data.Load_AreaUsedBy(
                    m_EditArea.OID, out controlpoint_List, out specialOpenings_List);

                // Selection is saved before the rows are removed, because RemoveAllRows would
                // clear it.
                var savedSelection = GridSelectionMemory.SaveSelection(UsedByList);

                UsedByList.RemoveAllRows();

                // populate the list for Kontrolpunkter  
                PopulateUsedByFromList(controlpoint_List.Elements, UsedByList, UniLockObjectType.OT_ControlPoint);

                // populate the list for special openings  
                PopulateUsedByFromList(specialOpenings_List.Elements, UsedByList, UniLockObjectType.OT_SpecialOpening);

                savedSelection.RestoreSelection();

                // The jump button state follows the restored selection.
                UpdateJumpButtonIconAndState(UsedByList, button_BrugesAf);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1}  Exception  {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// Writes the controls into the working copy tab by tab and stops at the first check that
        /// fails, showing its message. Returns true only on an OK result.
        /// </summary>
        private bool CollectValues()
        {
            var result = CollectValue.CollectResult.Ok;
            // The name is always written, even when a later tab fails.
            m_EditArea.ObjectName = tbObjectName.Text;
            if (CollectValue.IsOk(result))
            {
                result = CollectTabControlPoints();
            }

            if (CollectValue.IsOk(result))
            {
                result = CollectTabStayTime();
            }

            if (CollectValue.IsOk(result))
            {
                result = CollectTabAntiPassback();
            }

            if (CollectValue.IsOk(result))
            {
                result = CollectTabNote();
            }
            if (!CollectValue.IsOk(result))
            {
                CollectValue.ShowCollectMessage(result);
            }

            return result == CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// The note is copied as typed; an empty text box gives an empty note.
        /// </summary>
        private CollectValue.CollectResult CollectTabNote()
        {
            m_EditArea.Note = textBox_Area_Note.Text;
            return CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// All four flags are copied as they are, including those on disabled controls.
        /// </summary>
        private CollectValue.CollectResult CollectTabAntiPassback()
        {
            m_EditArea.AntipassbackEnabled = cbAntipassbackEnabled.Checked;
            m_EditArea.AntipassbackInAreaView = cbAntipassbackInAreaView.Checked;
            m_EditArea.AntipassbackLogging = cbAntipassbackLogging.Checked;
            m_EditArea.AntipassbackAlarm = cbAntipassbackAlarm.Checked;
            return CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// The picker's time of day becomes ticks, e.g. 01:30 gives 54,000,000,000. Only values
        /// below one day can round-trip through the picker.
        /// </summary>
        private CollectValue.CollectResult CollectTabStayTime()
        {
            m_EditArea.MaximumStayTimeEnabled = cbMaximumStayTimeEnabled.Checked;
            m_EditArea.MaximumStayTime = dtMaximumStayTime.Value.TimeOfDay.Ticks;

            // An enabled stay time of 00:00 is rejected. By then the enabled flag and the zero
            // time are already in the working copy, and the remaining fields are left unchanged.
            if (m_EditArea.MaximumStayTimeEnabled && m_EditArea.MaximumStayTime <= 0)
            {
                return CollectValue.CollectResult.AreaMaxiMaximumStayTimeZero;
            }

            m_EditArea.MaximumStayTimeInAreaView = cbMaximumStayTimeInAreaView.Checked;
            m_EditArea.MaximumStayTimeExcededAlarm = cbMaximumStayTimeExcededAlarm.Checked;

            // With nothing selected in the combo box, the stored time table OID is left as it was.
            var idComboBoxItem = cbTimeTable.SelectedItem as ComboBoxUtil.ComboBoxItemOid;
            if (idComboBoxItem != null)
            {
                // The item with Data 4 is stored as null; any other item stores its own value as
                // the OID.
                if (idComboBoxItem.Data == 4)
                {
                    m_EditArea.MaximumStayTimeTable_OID = null;
                }
                else
                {
                    m_EditArea.MaximumStayTimeTable_OID = idComboBoxItem.Data;
                }
            }

            return CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// Replaces the boundary list with the selector's current rows, one per selected control
        /// point. For an unsaved area AreaOid is 0 here.
        /// </summary>
        private CollectValue.CollectResult CollectTabControlPoints()
        {
            m_EditAreaBoundarys.Clear();
            // The selector returns the selected control points keyed by OID, each with its in and
            // out actions as a pair; the boolean return is discarded.
            _ = ((ObjectSelectorViewDualVal<long, uint, uint>)m_ObjectSelector.View).Persist(out var cpActions);

            foreach (var action in cpActions)
            {
                m_EditAreaBoundarys.Add(new dbAreaBoundary
                {
                    AreaOid = m_EditArea.OID,
                    KPunktOid = action.Key,
                    InReaderAction = (ReaderAction)action.Value.Item1,
                    OutReaderAction = (ReaderAction)action.Value.Item2
                });
            }

            return CollectValue.CollectResult.Ok;
        }


        /// <summary>
        /// Saves both selector split positions, the used-by splitter and the used-by grid layout in
        /// addition to the base settings.
        /// </summary>
        public override void GetOperatorSettings(OperatorSettings settings)
        {
            base.GetOperatorSettings(settings);

            OperatorSettingsUiExtensions.SaveSplitContainerState(settings, m_ObjectSelector.SelectedObjectsSplitContainer);
            OperatorSettingsUiExtensions.SaveSplitContainerState(settings, m_ObjectSelector.AvaiableObjectsSplitContainer);
            OperatorSettingsUiExtensions.SaveSplitContainerState(settings, sc_UsedBy);

            OperatorSettingsUiExtensions.SaveGridState(settings, UsedByList);
        }

        /// <summary>
        /// Restores the layout saved by GetOperatorSettings, and after each restore resizes the
        /// panel to the split widths just loaded.
        /// </summary>
        public override void SetOperatorSettings(OperatorSettings settings)
        {
            base.SetOperatorSettings(settings);

            OperatorSettingsUiExtensions.LoadSplitContainerState(settings, m_ObjectSelector.SelectedObjectsSplitContainer);
            OperatorSettingsUiExtensions.LoadSplitContainerState(settings, m_ObjectSelector.AvaiableObjectsSplitContainer);
            // The control point panel width is the sum of the selected and available split
            // containers' grid widths.
            ResizeBaseControlGridView(accessRestrictablePanel_ControlPoints, GetSplitContainerWidthGridView(m_ObjectSelector.SelectedObjectsSplitContainer) + GetSplitContainerWidthGridView(m_ObjectSelector.AvaiableObjectsSplitContainer));
            OperatorSettingsUiExtensions.LoadSplitContainerState(settings, sc_UsedBy);
            OperatorSettingsUiExtensions.LoadGridState(settings, UsedByList);
            ResizeBaseControlGridView(accessRestrictablePanel_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
        }

        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Runs the base add, then enables the area tabs for entering the new object.
        /// </summary>
        protected override void OnAdd(object sender, EventArgs eventArgs)
        {
            base.OnAdd(sender, eventArgs);

            SetTabControlStatus(tabControl1, true);
        }

        /// <summary>
        /// Saves the area with its boundaries. A saved area with no pending edits returns OK at
        /// once, without collecting or saving anything.
        /// </summary>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            bool allWellWithValues = true;

            if (m_ObjectPersisted && !IsDirty)
            {
                return result;
            }


            allWellWithValues &= CollectValues();
            // A failed collect has already shown its message, so only an information trace is
            // written before returning Error.
            if (!allWellWithValues)
            {
                SyvotoTrace.Tracer.TraceInformation("{0}::{1}  Collect  OID={2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, m_EditArea.OID);
                return UniLockDBResult.Error;
            }



            // The area and its boundary list go to the server in one call; for a new area the
            // returned OID is the one assigned there.
            result = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_Area(SessionInfo, m_EditArea, m_EditAreaBoundarys, out long newObjectOid);

            if (result.IsOk)
            {
                // The OID from the server is written back so later saves update this area rather
                // than creating another.
                m_EditArea.OID = newObjectOid;

                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                // Updates the navigation entry with the new OID and the possibly renamed object.
                m_SelectedObject.Change(m_EditArea.OID, m_EditArea.ObjectName);
                IsDirty = false;
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(Syvoto.SharedLibrary.Diagnostics.DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, result));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Update, result, m_EditArea);
            }

            return result;
        }

        #endregion


        #region AntiPassback
        /// <summary>
        /// Opens the time table selected in the combo box.
        /// </summary>
        private void button_tidstabel_Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(cbTimeTable, UniLockObjectType.OT_TimeTable);
        }

        /// <summary>
        /// Applies both enabling rules after loading; stay time is applied first.
        /// </summary>
        private void AdjustGuiControlsAll()
        {
            AdjustGuiControlsStayTime();
            AdjustGuiControlsAntipassback();
        }

        /// <summary>
        /// The stay time licence right sets the access of all five panels, not only the stay time
        /// panel. With the right, the settings and alert groups follow the enabled checkbox.
        /// </summary>
        private void AdjustGuiControlsStayTime()
        {
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.FunktionsMaksimalOpholdstidPaaOmraader))
            {
                accessRestrictablePanel_ControlPoints.DisplayRight = PageRight.Read;
                accessRestrictablePanel_AntiPassback.DisplayRight = PageRight.Read;
                accessRestrictablePanel_StayTime.DisplayRight = PageRight.Read;
                accessRestrictablePanel_UsedBy.DisplayRight = PageRight.Read;
                accessRestrictablePanel_Notes.DisplayRight = PageRight.Read;
                groupBox_StayTime.Enabled = true;
                groupBox_StayTimeConfiguration.Enabled = cbMaximumStayTimeEnabled.Checked;
                groupBox_StayTimeAlert.Enabled = cbMaximumStayTimeEnabled.Checked;
                lbl_stayTime.Enabled = cbMaximumStayTimeEnabled.Checked;
            }
            else
            {
                accessRestrictablePanel_ControlPoints.DisplayRight = PageRight.None;
                accessRestrictablePanel_AntiPassback.DisplayRight = PageRight.None;
                accessRestrictablePanel_StayTime.DisplayRight = PageRight.None;
                accessRestrictablePanel_UsedBy.DisplayRight = PageRight.None;
                accessRestrictablePanel_Notes.DisplayRight = PageRight.None;
                // Without the right, all three groups are disabled regardless of the checkbox;
                // lbl_stayTime is not changed in this branch.
                groupBox_StayTime.Enabled = false;
                groupBox_StayTimeConfiguration.Enabled = false;
                groupBox_StayTimeAlert.Enabled = false;
            }
        }

        /// <summary>
        /// Violation options are usable only while anti-passback is enabled, and the alarm option
        /// only while logging is checked; e.g. enabled with logging off leaves the alarm checkbox
        /// disabled.
        /// </summary>
        private void AdjustGuiControlsAntipassback()
        {
            var antiPassbackEnabled = cbAntipassbackEnabled.Checked;

            groupBox_anti_passback_violation.Enabled = antiPassbackEnabled;
            lbl_AntiPassbackDescription.Enabled = antiPassbackEnabled;
            cbAntipassbackAlarm.Enabled = cbAntipassbackLogging.Checked;
        }

        /// <summary>
        /// Skipped while filling controls, because PopulateForEdit calls AdjustGuiControlsAll once
        /// all values are set.
        /// </summary>
        private void cbMaximumStayTimeEnabled_CheckedChanged(object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }

            AdjustGuiControlsStayTime();
        }

        /// <summary>
        /// Has no m_Populating guard, so it also runs while the values are loaded.
        /// </summary>
        private void cbAntipassbackEnabled_CheckedChanged(object sender, EventArgs e)
        {
            AdjustGuiControlsAntipassback();
        }

        private void cbAntipassbackLogging_CheckedChanged(object sender, EventArgs e)
        {
            AdjustGuiControlsAntipassback();
        }
        #endregion

        #region UsedBy Button
        /// <summary>
        /// Opens the object selected in the used-by list.
        /// </summary>
        private void button_BrugesAf_Click(object sender, EventArgs e)
        {
            JumpToSelectedObject(UsedByList, UniLockObjectType.OT_ControlPoint);
        }

        /// <summary>
        /// Keeps the jump button's icon and enabled state in line with the current selection.
        /// </summary>
        private void UsedByList_SelectedRowsChanged(object sender, EventArgs e)
        {
            UpdateJumpButtonIconAndState(UsedByList, button_BrugesAf);
        }
        #endregion


        /// <summary>
        /// Only tabPage5 is handled; its grid panel width is recomputed from the split container.
        /// </summary>
        private void UiOnTabPageSizeChanged(object sender, EventArgs e)
        {
            // called when the size of a tab page changed
            if (sender.Equals(tabPage5))
            {
                // used by tab
                ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
            }
        }

        /// <summary>
        /// Moving the used-by splitter changes the grid's width, so the panel is resized to match.
        /// </summary>
        private void UiOnSplitterMoved(object sender, SplitterEventArgs e)
        {
            // called when a splitter is moved
            ResizeBaseControlGridView(p_UsedBy, GetSplitContainerWidthGridView(sc_UsedBy));
        }

        /// <summary>
        /// Passes the used-by grid's minimum size change to the base handler.
        /// </summary>
        private void UiOnMinimumSizeChanged(object sender, MinimumSizeEventArgs e)
        {
            UiOnMinimumSizeChangedBase(sender, e);
        }
    }
}
