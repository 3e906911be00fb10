using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.AdgangsEditor.Search;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The window every object type is edited in: the objects of the type are listed on the left,
    /// the selected one is shown on the right, and the tool bar creates, copies, saves, undoes,
    /// deletes, steps through, searches and prints them. A window fills in what is special for
    /// its type by overriding the virtual members.
    /// </summary>
    public partial class ObjectBase : OperatorRightsBase, ILayoutForm, IOperatorRights, IObjectListController
    {
        private const string NAVIGATION_FIELD = "TitleColumn";
        /// <summary>Field name of the name column in the windows' object grids.</summary>
        protected const string OBJECT_GRID_FIELD_NAME = "ObjectName";

        private enum NavigationStep { First, Previous, Next, Last }

        /// <summary>All objects of the window's type, OID to name, as the list shows them.</summary>
        protected dbOIDDictionary m_OidDictionary = new dbOIDDictionary();
        protected dbOIDDictionary TimeTablesOidDictionary = new dbOIDDictionary();
        protected dbOIDDictionary SecurityLevelTimeTablesOidDictionary = new dbOIDDictionary();
        protected UsedByObjects m_UsedByObjects = new UsedByObjects();

        /// <summary>True while controls are filled from the object, so their change events do not mark it dirty.</summary>
        protected bool m_Populating = true;
        /// <summary>True when the object on screen is stored on the server.</summary>
        protected bool m_ObjectPersisted;
        protected readonly SelectedObject m_SelectedObject = new SelectedObject();
        /// <summary>The list or tree the operator last navigated in.</summary>
        protected Control m_FocusedNavigationCtrl;

        private bool m_IsDirty;
        private bool m_SelectingInNavigation;
        private long m_JumpOID;
        private event Action<IOperatorRights> m_FormLoaded;

        public ObjectBase()
        {
            InitializeComponent();
            m_FocusedNavigationCtrl = ObjectListAll;
            ObjectListAll.SelectedRowsChanged += OnSelectedRowsChanged;
            ObjectListSearch.SelectedRowsChanged += OnSearchRowsChanged;
            m_SelectedObject.Changed += isNew => UpdateStatusText();
        }

        #region Properties

        public UniLockObjectType ObjectType { get; set; }

        public UniLockObjectType SubObjectType { get; set; }

        public override event Action<IOperatorRights> FormLoaded
        {
            add { m_FormLoaded += value; }
            remove { m_FormLoaded -= value; }
        }

        /// <summary>
        /// True when the object on screen has changes that are not saved; the save and undo
        /// buttons follow it.
        /// </summary>
        public bool IsDirty
        {
            get { return m_IsDirty; }
            set
            {
                m_IsDirty = value;
                AdjustPersistenceButtons();
            }
        }

        protected dbSessionInfo SessionInfo
        {
            get { return OperatorSession.SessionInfo; }
        }

        /// <summary>
        /// False when the operator may not create or delete objects of this type; the operator is
        /// told so.
        /// </summary>
        protected bool CheckOperatorCanCreateOrDelete
        {
            get
            {
                if (!OperatorModule.IsEnabled || OperatorSession.IsAdminSession)
                    return true;

                if (OperatorSession.CurrentSession.Permissions.CompliesWithAccessRight(ObjectType, SubObjectType, AccessRight.All))
                    return true;

                ShowMessageBox(AdgangsEditorResources.Global_NoRightsForThis, icon: MessageBoxIcon.Warning);
                return false;
            }
        }

        #endregion

        #region Load and navigation

        protected void LoadWindowSettings(UniLockObjectType subObjectType)
        {
            if (SubObjectType == UniLockObjectType.Undefined)
                SubObjectType = subObjectType;
            base.LoadWindowSettings(subObjectType);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
                return;

            CustomiseBaseControls();
            ULXceedGridUtils.SetupGrid(ObjectListAll, new ULXceedGridSetupFactory().GetSingleUniLockTypeGrid(UniLockFormatUtils.ObjectNameFromType(SubObjectType), true, SortDirection.Ascending));
            ULXceedGridUtils.SetupGrid(ObjectListSearch, new ULXceedGridSetupFactory().GetSingleUniLockTypeGrid(UniLockFormatUtils.ObjectNameFromType(SubObjectType), true, SortDirection.Ascending));
            m_FormLoaded?.Invoke(this);
        }

        /// <summary>
        /// Wires the tool bar to the window; the windows call it when they are shown, so no button
        /// works before the window has its data.
        /// </summary>
        protected void SetupButtonHandlers()
        {
            toolStripButton_Base_Add.Click -= OnAdd;
            toolStripButton_Base_Add.Click += OnAdd;
            toolStripButton_Base_AddEqual.Click -= OnAddEqual;
            toolStripButton_Base_AddEqual.Click += OnAddEqual;
            toolStripButton_Base_Delete.Click -= OnDelete;
            toolStripButton_Base_Delete.Click += OnDelete;
            toolStripButton_Base_Accept.Click -= OnAcceptClick;
            toolStripButton_Base_Accept.Click += OnAcceptClick;
            toolStripButton_Base_Undo.Click -= OnUndo;
            toolStripButton_Base_Undo.Click += OnUndo;
            tsbFirst.Click -= OnFirst;
            tsbFirst.Click += OnFirst;
            tsbPrevious.Click -= OnPrevious;
            tsbPrevious.Click += OnPrevious;
            tsbNext.Click -= OnNext;
            tsbNext.Click += OnNext;
            tsbLast.Click -= OnLast;
            tsbLast.Click += OnLast;
            tsbSearch.Click -= OnSearch;
            tsbSearch.Click += OnSearch;
            toolStripButton_Base_Print.Click -= OnPrintObject;
            toolStripButton_Base_Print.Click += OnPrintObject;
            AdjustPersistenceButtons();
        }

        /// <summary>Shows the first object of the list, or an empty window when there is none.</summary>
        protected void SelectFirstObject()
        {
            m_Populating = false;
            var row = ULXceedGridUtils.GetRowFromIndex(ObjectListAll, 0);
            if (row != null)
                SelectObject(ULXceedGridUtils.GetTagFromRow<long>(row, NAVIGATION_FIELD));
            else
                ShowNoObject();
        }

        /// <summary>Shows the object with the OID; false when it is not in the list or cannot be read.</summary>
        protected bool MoveToObject(long oid)
        {
            return SelectObject(oid);
        }

        /// <summary>Fills the object list from m_OidDictionary.</summary>
        protected virtual UniLockDBResult PopulateObjectNavigationCtrls()
        {
            var dbRes = GetOidDictionary();
            if (!dbRes.IsOkOrEmptyResult)
                return dbRes;
            if (m_OidDictionary == null)
                m_OidDictionary = new dbOIDDictionary();

            ObjectListAll.RemoveAllRows();
            foreach (var element in m_OidDictionary.Elements.OrderBy(e => e.Value))
                ObjectListAll.AddNewRow(1, element.Value, element.Key);
            return UniLockDBResult.OK;
        }

        /// <summary>Fills the navigator tab; a window that keeps the tab fills it itself.</summary>
        protected virtual UniLockDBResult PopulateGroupNavigationTab()
        {
            return UniLockDBResult.OK;
        }

        protected virtual UniLockDBResult GetOidDictionary()
        {
            m_OidDictionary = new dbOIDDictionary();
            return UniLockDBResult.OK;
        }

        protected virtual UniLockDBResult LoadAdditionalOidDictionaries()
        {
            return UniLockDBResult.OK;
        }

        protected virtual void UpdateObjectNameInNavigationCtrls(long oid, string name)
        {
            m_OidDictionary.Elements[oid] = name;
            var row = ULXceedGridUtils.GetRowFromTag<long>(ObjectListAll, NAVIGATION_FIELD, oid);
            if (row == null)
                row = ObjectListAll.AddNewRow(1, name, oid);
            else
                row.Cells[1].Value = name;

            if (oid == m_SelectedObject.OID)
                SelectRowInList(row);
        }

        protected virtual void RemoveObjectFromNavigationCtrls(long oid)
        {
            m_OidDictionary.Elements.Remove(oid);
            ObjectListAll.RemoveObjectWithOID(oid, NAVIGATION_FIELD);
        }

        /// <summary>Returns the list or tree among the controls that the window navigates with.</summary>
        protected virtual Control FindNavigationCtrl(Control.ControlCollection controls)
        {
            return controls.OfType<Control>().FirstOrDefault(c => c == ObjectListAll || c == ObjectTreeAll);
        }

        protected virtual void RememberFocusedNavigationCtrl()
        {
            if (m_FocusedNavigationCtrl == null || FindNavigationCtrl(tabControl_Base1.SelectedTab?.Controls ?? Controls) != null)
                m_FocusedNavigationCtrl = FindNavigationCtrl(tabControl_Base1.SelectedTab?.Controls ?? Controls) ?? ObjectListAll;
        }

        protected int NumberOfObjects(Control navigationCtrl)
        {
            if (navigationCtrl is ULXceedGrid grid)
                return grid.GetDataRowsCount();
            if (navigationCtrl is TreeView tree)
                return tree.Nodes.Count;
            return m_OidDictionary.Elements.Count;
        }

        protected virtual void SetGroupNavigationToFirstElement() { }

        protected virtual void SetGroupNavigationToLastElement() { }

        protected virtual void SetGroupNavigationToNextElement() { }

        protected virtual void SetGroupNavigationToPreviousElement() { }

        private void OnNavigationTabChanged(object sender, EventArgs e)
        {
            RememberFocusedNavigationCtrl();
        }

        protected void OnSelectedRowsChanged(object sender, EventArgs e)
        {
            if (m_Populating || m_SelectingInNavigation)
                return;

            DataRow row;
            if (!ULXceedGridUtils.FindSelectedRow(out row, ObjectListAll))
                return;

            var oid = ULXceedGridUtils.GetTagFromRow<long>(row, NAVIGATION_FIELD);
            if (oid != m_SelectedObject.OID)
                SelectObject(oid);
        }

        private void OnObjectTreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (m_Populating || m_SelectingInNavigation || !(e.Node?.Tag is long))
                return;

            var oid = (long)e.Node.Tag;
            if (m_OidDictionary.Elements.ContainsKey(oid) && oid != m_SelectedObject.OID)
                SelectObject(oid);
        }

        private void OnFirst(object sender, EventArgs e) { Navigate(NavigationStep.First); }

        private void OnPrevious(object sender, EventArgs e) { Navigate(NavigationStep.Previous); }

        private void OnNext(object sender, EventArgs e) { Navigate(NavigationStep.Next); }

        private void OnLast(object sender, EventArgs e) { Navigate(NavigationStep.Last); }

        /// <summary>
        /// Steps through the objects in the navigator when it has the focus, else in the list in
        /// the order it shows them.
        /// </summary>
        private void Navigate(NavigationStep change)
        {
            RememberFocusedNavigationCtrl();
            if (m_FocusedNavigationCtrl == ObjectTreeAll)
            {
                switch (change)
                {
                    case NavigationStep.First: SetGroupNavigationToFirstElement(); break;
                    case NavigationStep.Last: SetGroupNavigationToLastElement(); break;
                    case NavigationStep.Next: SetGroupNavigationToNextElement(); break;
                    case NavigationStep.Previous: SetGroupNavigationToPreviousElement(); break;
                }
                return;
            }

            int count = ObjectListAll.GetDataRowsCount();
            if (count == 0)
                return;

            int index = ULXceedGridUtils.GetIndexFromTag<long>(ObjectListAll, NAVIGATION_FIELD, m_SelectedObject.OID);
            switch (change)
            {
                case NavigationStep.First: index = 0; break;
                case NavigationStep.Last: index = count - 1; break;
                case NavigationStep.Next: index = Math.Min(index + 1, count - 1); break;
                case NavigationStep.Previous: index = Math.Max(index - 1, 0); break;
            }

            var row = ULXceedGridUtils.GetRowFromIndex(ObjectListAll, index);
            if (row != null)
                SelectObject(ULXceedGridUtils.GetTagFromRow<long>(row, NAVIGATION_FIELD));
        }

        private void SelectRowInList(DataRow row)
        {
            m_SelectingInNavigation = true;
            try
            {
                ObjectListAll.ClearSelection();
                if (row != null)
                {
                    row.IsSelected = true;
                    ObjectListAll.CurrentRow = row;
                    ObjectListAll.ScrollToRow(row);
                }
            }
            finally
            {
                m_SelectingInNavigation = false;
            }
        }

        #endregion

        #region Selecting and showing an object

        /// <summary>
        /// Shows the object with the OID, after asking to save the changes to the one on screen.
        /// Returns false when the operator cancels or the object cannot be read.
        /// </summary>
        public bool SelectObject(long oid)
        {
            if (!AskToSaveChanges())
            {
                SelectRowInList(ULXceedGridUtils.GetRowFromTag<long>(ObjectListAll, NAVIGATION_FIELD, m_SelectedObject.OID));
                return false;
            }

            if (!m_OidDictionary.Elements.ContainsKey(oid))
            {
                ShowStatusbarMessage(AdgangsEditorResources.ObjectBase_SelectObject_ObjectNotFound, 5000);
                return false;
            }

            UniLockDBResult dbRes;
            if (!PopulateForEdit(oid, true, out dbRes))
            {
                SyvotoTrace.Tracer.TraceWarning("{0}::SelectObject  OID={1}  UniLockDBResult  {2}", GetType().Name, oid, dbRes);
                if (!dbRes.IsOk)
                    ShowMessageBox(string.Format(AdgangsEditorResources.ObjectBase_FetchErrorMessage, dbRes), AdgangsEditorResources.ObjectBase_FetchErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            m_ObjectPersisted = true;
            lbNewObjectNotSaved.Visible = false;
            ShowNameOfObject(m_OidDictionary.Elements[oid]);
            m_SelectedObject.Change(oid, m_OidDictionary.Elements[oid]);
            SelectRowInList(ULXceedGridUtils.GetRowFromTag<long>(ObjectListAll, NAVIGATION_FIELD, oid));
            ShowEditControls(true);
            SetTabControlStatus();
            IsDirty = false;
            return true;
        }

        /// <summary>Fills the window's controls from the object with the OID (fetched from the server when asked).</summary>
        protected virtual bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.OK;
            return true;
        }

        /// <summary>The object on screen, as the print and persistence messages name it.</summary>
        protected virtual IdbBaseTypeDOM GetObjectToEdit()
        {
            return null;
        }

        /// <summary>Makes a new object (or a copy of the one on screen) to edit; false when it cannot.</summary>
        protected virtual bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            return true;
        }

        /// <summary>Removes the tabs or controls of the frame the window does not use.</summary>
        protected virtual void CustomiseBaseControls() { }

        protected virtual void ShowEditControls(bool showControl)
        {
            splitContainer2.Panel2.Visible = showControl;
            label_Base_Name.Visible = showControl;
            tbObjectName.Visible = showControl;
        }

        /// <summary>Enables the window's tabs for the object on screen.</summary>
        protected virtual void SetTabControlStatus()
        {
            foreach (var tabControl in splitContainer2.Panel2.Controls.OfType<TabControl>())
                SetTabControlStatus(tabControl, m_SelectedObject.State != SelectedObject.ObjectState.Dummy || !m_ObjectPersisted);
        }

        protected void SetTabControlStatus(TabControl tabControl)
        {
            SetTabControlStatus(tabControl, m_ObjectPersisted || m_SelectedObject.State == SelectedObject.ObjectState.New);
        }

        protected void SetTabControlStatus(TabControl tabControl, bool enabled)
        {
            if (tabControl == null)
                return;
            foreach (TabPage page in tabControl.TabPages)
                page.Enabled = enabled;
        }

        /// <summary>
        /// Shows the operator's right on a tab page with the rights banner (one per page): read-only,
        /// no access, or full access.
        /// </summary>
        protected void SetTextAndIcon(TabPage tabPage, AccessRight right)
        {
            PageRightsInfo pageRightsInfo = tabPage.Controls.OfType<PageRightsInfo>().FirstOrDefault();
            if (pageRightsInfo == null)
            {
                pageRightsInfo = new PageRightsInfo();
                tabPage.Controls.Add(pageRightsInfo);
            }

            pageRightsInfo.CurrentDisplayRight = right == AccessRight.ReadOnly ? PageRight.OpReadOnly
                : right == AccessRight.NoAccess || right == AccessRight.Denied || right == AccessRight.Hide ? PageRight.NoAccess
                : PageRight.OpFullAccess;
            pageRightsInfo.Location = new System.Drawing.Point(17, 10);
            pageRightsInfo.Visible = true;
        }

        /// <summary>Closes the search window this object window has open, if any.</summary>
        protected void CloseSearchWindow()
        {
            foreach (var search in OwnedForms.OfType<ObjectSearchBase>().ToList())
                search.Close();
        }

        /// <summary>The name of a time table; OID 1 is the built-in "always" table, an unknown OID gives an empty name.</summary>
        protected string FindTimetableName(long timetableOid)
        {
            if (timetableOid == 1)
                return UnilockResources.DEFAULT_TEXT_ALWAYS;

            return !TimeTablesOidDictionary.Elements.TryGetValue(timetableOid, out var name) ? string.Empty : name;
        }

        /// <summary>No value (null) gives the tabs their default state for the object on screen.</summary>
        protected void SetTabControlStatus(TabControl tabControl, bool? enabled)
        {
            SetTabControlStatus(tabControl, enabled ?? GetTabControlDefaultEnabling());
        }

        /// <summary>The first tab control of the edit area (null when the window has none).</summary>
        protected TabControl GetDefaultTabControl()
        {
            return splitContainer2.Panel2.Controls.OfType<TabControl>().FirstOrDefault();
        }

        /// <summary>Tabs are usable for a stored object and for one being made.</summary>
        protected bool GetTabControlDefaultEnabling()
        {
            return m_ObjectPersisted || m_SelectedObject.State == SelectedObject.ObjectState.New;
        }

        /// <summary>Shows the selected object's name in the name field.</summary>
        protected void UpdateObjectName()
        {
            ShowNameOfObject(m_SelectedObject.Name ?? string.Empty);
        }

        protected virtual void ChangedObject(bool NewOID)
        {
            UpdateStatusText();
        }

        /// <summary>The save and undo buttons are enabled only while there are unsaved changes.</summary>
        protected virtual void AdjustPersistenceButtons()
        {
            toolStripButton_Base_Accept.Enabled = IsDirty;
            toolStripButton_Base_Undo.Enabled = IsDirty;
            toolStripButton_Base_AddEqual.Enabled = m_ObjectPersisted && !IsDirty;
            toolStripButton_Base_Delete.Enabled = m_SelectedObject.State != SelectedObject.ObjectState.Dummy;
        }

        private void ShowNameOfObject(string name)
        {
            bool populating = m_Populating;
            m_Populating = true;
            tbObjectName.Text = name;
            m_Populating = populating;
        }

        private void ShowNoObject()
        {
            m_SelectedObject.Dummy();
            m_ObjectPersisted = false;
            ShowNameOfObject(string.Empty);
            ShowEditControls(false);
            IsDirty = false;
        }

        private void UpdateStatusText()
        {
            tsslStatus.Text = m_SelectedObject.State == SelectedObject.ObjectState.New
                ? AdgangsEditorResources.ObjectBase_NewObject
                : m_SelectedObject.Name;
        }

        #endregion

        #region Tool bar

        protected virtual void OnAdd(object sender, EventArgs e)
        {
            NewObject(false);
        }

        protected virtual void OnAddEqual(object sender, EventArgs e)
        {
            NewObject(true);
        }

        private void NewObject(bool copy)
        {
            if (!CheckOperatorCanCreateOrDelete || !AskToSaveChanges())
                return;

            m_Populating = true;
            try
            {
                if (!CreateNewObjectsSet(copy))
                    return;

                UniLockDBResult dbRes;
                PopulateForEdit(0, false, out dbRes);
            }
            finally
            {
                m_Populating = false;
            }

            m_ObjectPersisted = false;
            m_SelectedObject.New(copy);
            ObjectListAll.ClearSelection();
            ShowNameOfObject(copy ? tbObjectName.Text : string.Empty);
            lbNewObjectNotSaved.Visible = true;
            ShowEditControls(true);
            SetTabControlStatus();
            tbObjectName.Focus();
            IsDirty = true;
        }

        private void OnAcceptClick(object sender, EventArgs e)
        {
            var dbRes = OnAccept(sender, e);
            if (dbRes.IsOk)
                UpdateObjectNameInNavigationCtrls(m_SelectedObject.OID, m_SelectedObject.Name);
        }

        /// <summary>Saves the object on screen; the window collects and stores it.</summary>
        internal virtual UniLockDBResult OnAccept(object sender, EventArgs e)
        {
            IsDirty = false;
            return UniLockDBResult.OK;
        }

        /// <summary>Throws the changes away and shows the object as stored.</summary>
        protected virtual void OnUndo(object sender, EventArgs e)
        {
            IsDirty = false;
            if (m_ObjectPersisted && m_SelectedObject.OID > 0)
            {
                SelectObject(m_SelectedObject.OID);
            }
            else
            {
                lbNewObjectNotSaved.Visible = false;
                var first = m_OidDictionary.Elements.OrderBy(x => x.Value).Select(x => x.Key).FirstOrDefault();
                if (first > 0)
                    SelectObject(first);
                else
                    ShowNoObject();
            }
        }

        protected virtual void OnDelete(object sender, EventArgs e) { }

        /// <summary>Asks the operator to confirm deleting the object on screen.</summary>
        protected bool ConfirmDeleteObject()
        {
            return ShowMessageBox(string.Format("{0} '{1}'?", toolStripButton_Base_Delete.Text, tbObjectName.Text), Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Takes a deleted object out of the list and shows the next one (or the one before it
        /// when it was the last).
        /// </summary>
        protected virtual void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            int index = ULXceedGridUtils.GetIndexFromTag<long>(ObjectListAll, NAVIGATION_FIELD, deletedOid);
            RemoveObjectFromNavigationCtrls(deletedOid);
            m_SelectedObject.Deleted();
            m_ObjectPersisted = false;
            IsDirty = false;
            ShowStatusbarMessage(AdgangsEditorResources.ObjectBase_ObjectDeleted, 5000);

            int count = ObjectListAll.GetDataRowsCount();
            if (!selectNext || count == 0)
            {
                ShowNoObject();
                return;
            }

            var row = ULXceedGridUtils.GetRowFromIndex(ObjectListAll, Math.Max(0, Math.Min(index, count - 1)));
            SelectObject(ULXceedGridUtils.GetTagFromRow<long>(row, NAVIGATION_FIELD));
        }

        protected virtual void OnSearch(object sender, EventArgs e) { }

        protected virtual void OnPrintObject(object sender, EventArgs e) { }

        /// <summary>Marks the object dirty when a control is changed by the operator.</summary>
        protected virtual void OnDirtyCheck(object sender, EventArgs e)
        {
            if (m_Populating)
                return;
            IsDirty = IsDirty || DirtyCheck_OtherControls() || sender != null;
        }

        /// <summary>True when controls the change events do not cover have changed.</summary>
        protected virtual bool DirtyCheck_OtherControls()
        {
            return false;
        }

        /// <summary>
        /// With unsaved changes the operator chooses to save them (true when saved), drop them
        /// (true) or stay (false).
        /// </summary>
        protected bool AskToSaveChanges()
        {
            if (!IsDirty)
                return true;

            switch (ShowMessageBox(AdgangsEditorResources.Global_PromtForChanges, Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    var dbRes = OnAccept(this, EventArgs.Empty);
                    if (!dbRes.IsOk)
                        return false;
                    UpdateObjectNameInNavigationCtrls(m_SelectedObject.OID, m_SelectedObject.Name);
                    return true;
                case DialogResult.No:
                    IsDirty = false;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Shows why the server did not store or delete the object.</summary>
        protected void ShowPersistenceError(PersistenceAction action, UniLockDBResult result, IdbBaseTypeDOM dbObject)
        {
            var objectInfo = dbObject != null
                ? PersistenceObjectInfoFactory.Fast.Get(SubObjectType, dbObject.ObjectName)
                : PersistenceObjectInfoFactory.Fast.Get(SubObjectType);
            string caption, message;
            PersistenceMessageFactory.GetPersistenceInfo(out caption, out message, action, result, objectInfo);
            ShowMessageBox(message, caption, MessageBoxButtons.OK, GetMessageBoxIcon(result.FailSeverity));
        }

        #endregion

        #region Changes from elsewhere, layout and rights

        /// <summary>
        /// Keeps the list in step when another window or operator adds, renames or deletes an
        /// object of this window's type.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);
            if (objectType != SubObjectType || oid <= 0)
                return;

            if (changeType == ObjectChangedEvent.Deleted)
            {
                if (oid == m_SelectedObject.OID && !IsDirty)
                    PostDeleteObject(oid);
                else
                    RemoveObjectFromNavigationCtrls(oid);
            }
            else
            {
                UpdateObjectNameInNavigationCtrls(oid, objectName);
            }
        }

        /// <summary>Closes the windows this window opened for the object.</summary>
        protected virtual void CloseChildForms(object sender) { }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!ForceToClose && !AskToSaveChanges())
                e.Cancel = true;
            base.OnFormClosing(e);
            if (!e.Cancel)
                CloseChildForms(this);
        }

        public virtual void GetOperatorSettings(OperatorSettings settings)
        {
            OperatorSettingsUiExtensions.SaveSplitContainerState(settings, splitContainer1);
        }

        public virtual void SetOperatorSettings(OperatorSettings settings)
        {
            OperatorSettingsUiExtensions.LoadSplitContainerState(settings, splitContainer1);
        }

        /// <summary>Read access hides the tool bar buttons that change objects.</summary>
        public virtual void SetOperatorRights(AccessRight accessRight)
        {
            bool canWrite = accessRight == AccessRight.ReadWrite || accessRight == AccessRight.All;
            toolStripButton_Base_Accept.Visible = toolStripButton_Base_Undo.Visible = canWrite;
            toolStripButton_Base_Add.Visible = toolStripButton_Base_AddEqual.Visible = toolStripButton_Base_Delete.Visible = accessRight == AccessRight.All;
            tbObjectName.ReadOnly = !canWrite;
        }

        /// <summary>Gives a panel holding a grid the look of the frame's grids.</summary>
        protected void InitBaseControlGridView(Panel panel)
        {
            panel.Dock = DockStyle.Fill;
            panel.Padding = new Padding(3);
        }

        protected void GridControl_CellDoubleclicked(DataCell cell)
        {
            var oid = ULXceedGridUtils.GetTag<long>(cell);
            if (oid > 0)
                JumpToSelectedObject(UniLockObjectType.Undefined, oid);
        }


        /// <summary>
        /// OID of the object the window is to show (set by the window manager on a new or an open
        /// window); once the window lists that object, it moves to it.
        /// </summary>
        public long JumpOID
        {
            get { return m_JumpOID; }
            set
            {
                m_JumpOID = value;
                if (value != 0 && m_OidDictionary.Elements.ContainsKey(value))
                    MoveToObject(value);
            }
        }

        /// <summary>Width of the object list, as the window designers set it.</summary>
        public int SplitPosition
        {
            get { return splitContainer1.SplitterDistance; }
            set { splitContainer1.SplitterDistance = value; }
        }

        /// <summary>Shows when the object on screen was created and last changed, in the status bar.</summary>
        protected bool PopulateTimeStamps()
        {
            var dbObject = GetObjectToEdit();
            if (dbObject == null)
            {
                tsslStatus.Text = string.Empty;
                return true;
            }

            var text = dbObject.CreatedTime == DateTime.MinValue
                ? AdgangsEditorResources.ObjectBase_NewObject
                : string.Format("{0}: {1:g}", AdgangsEditorResources.ObjectBase_Created, dbObject.CreatedTime);
            if (dbObject.UpdatedTime != DateTime.MinValue)
                text += string.Format("   {0}: {1:g}", AdgangsEditorResources.ObjectBase_Changed, dbObject.UpdatedTime);
            tsslStatus.Text = text;
            return true;
        }

        /// <summary>Adds the objects of one type that use the object on screen to a used-by grid.</summary>
        protected void PopulateUsedByFromList(UsedByObjects usedByObjects, ULXceedGrid grid, UniLockObjectType objectType)
        {
            PopulateUsedByFromList(usedByObjects?.GetObjects(objectType)?.Elements, grid, objectType);
        }

        protected void PopulateUsedByFromList(IEnumerable<dbBaseTypeName> objects, ULXceedGrid grid, UniLockObjectType objectType)
        {
            PopulateUsedByFromList(objects?.Select(o => new KeyValuePair<long, string>(o.OID, o.ObjectName)), grid, objectType);
        }

        protected void PopulateUsedByFromList(IEnumerable<KeyValuePair<long, string>> objects, ULXceedGrid grid, UniLockObjectType objectType)
        {
            if (objects == null)
                return;

            var imageIndex = ImageIndexFromType(objectType);
            var icon = imageIndex >= 0 ? ImageListBase.Images[imageIndex] : null;
            var typeName = UniLockFormatUtils.ObjectNameFromType(objectType);
            foreach (var element in objects.OrderBy(x => x.Value))
                grid.CreateAndAddRow(new DataRowValues(new DataCellValues(element.Key, icon, typeName, element.Value)));
        }

        /// <summary>The jump button is enabled for a selected row and shows the icon of its object's type.</summary>
        protected void UpdateJumpButtonIconAndState(ULXceedGrid grid, Button jumpButton)
        {
            DataRow row;
            var selected = ULXceedGridUtils.FindSelectedRow(out row, grid);
            jumpButton.Enabled = selected;
            if (!selected)
                return;

            var oid = ULXceedGridUtils.GetTag<long>(row.Cells[0]);
            var imageIndex = ImageIndexFromType(UniLockOID.GetTypeFromOID(oid));
            if (imageIndex >= 0)
                jumpButton.Image = ImageListBase.Images[imageIndex];
        }

        /// <summary>
        /// Fills a combo box with time tables sorted by name; with TimeControlled a none entry
        /// (OID 0) comes first. The selected time table stays selected.
        /// </summary>
        protected void PopulateStaticComboBoxWithTidstabeller(ComboBox comboBox, dbOIDDictionary timeTables, SpecialTimetables addSpecial)
        {
            PopulateStaticComboBox(comboBox, timeTables, (addSpecial & SpecialTimetables.TimeControlled) == SpecialTimetables.TimeControlled);
        }

        protected void PopulateStaticComboBoxesWithSpecialDayCalender(ComboBox comboBox, dbOIDDictionary specialDayCalendars)
        {
            PopulateStaticComboBox(comboBox, specialDayCalendars, true);
        }

        protected void PopulateStaticComboBoxesWithArea(ComboBox comboBox, dbOIDDictionary areas)
        {
            PopulateStaticComboBox(comboBox, areas, true);
        }

        private void PopulateStaticComboBox(ComboBox comboBox, dbOIDDictionary items, bool addNone)
        {
            bool preState = m_Populating;
            m_Populating = true;
            int preSelectedId = GetPreselectedComboboxItemTag(comboBox);
            comboBox.Items.Clear();
            if (addNone)
                comboBox.Items.Add(new ComboBoxItemOid(0L, AdgangsEditorResources.ObjectControlpoints_NoneInSquare));
            if (items != null)
            {
                foreach (var pair in items.Elements.OrderBy(s => s.Value))
                    comboBox.Items.Add(new ComboBoxItemOid(pair));
            }
            SetSelectedComboboxItemTag(comboBox, preSelectedId);
            m_Populating = preState;
        }

        /// <summary>Fills a grid with the time tables sorted by name, the OID as each row's tag.</summary>
        protected void PopulateGridWithTidstabeller(ULXceedGrid grid, dbOIDDictionary timeTables, SpecialTimetables addSpecial)
        {
            grid.RemoveAllRows();
            if (timeTables == null)
                return;

            var imageIndex = ImageIndexFromType(UniLockObjectType.TimeTable);
            var icon = imageIndex >= 0 ? ImageListBase.Images[imageIndex] : null;
            foreach (var pair in timeTables.Elements.OrderBy(s => s.Value))
                grid.CreateAndAddRow(new DataRowValues(new DataCellValues(pair.Key, icon, pair.Value)));
        }

        /// <summary>The OID of the selected item of a combo box; 0 when none is selected.</summary>
        protected int GetPreselectedComboboxItemTag(ComboBox comboBox)
        {
            return comboBox.SelectedItem is ComboBoxItemOid item ? (int)item.Data : 0;
        }

        protected void SetSelectedComboboxItemTag(ComboBox comboBox, int oid)
        {
            SetFocusInUlComboBox(oid, comboBox, false);
        }

        /// <summary>
        /// Selects the item with the OID; with setTag the combo box remembers the OID as its
        /// stored value, which the dirty check compares with.
        /// </summary>
        protected void SetFocusInUlComboBox(long oid, ComboBox comboBox, bool setTag = true)
        {
            int index = comboBox.FindItemIndex<ComboBoxItemOid>(item => item.Data == oid);
            comboBox.SelectedIndex = index;
            if (setTag)
                comboBox.Tag = oid;
        }

        /// <summary>Lets a panel holding grids scroll when it is narrower than the grids need.</summary>
        protected void ResizeBaseControlGridView(Control panel, int minimumWidth, bool includeVerticalScrollBar = false)
        {
            if (panel is ScrollableControl scrollable)
            {
                var width = minimumWidth + (includeVerticalScrollBar ? SystemInformation.VerticalScrollBarWidth : 0);
                scrollable.AutoScrollMinSize = new System.Drawing.Size(width, scrollable.AutoScrollMinSize.Height);
            }
        }

        /// <summary>The width a split container needs to show both its grids at their minimum width.</summary>
        protected int GetSplitContainerWidthGridView(SplitContainer splitContainer)
        {
            int width = splitContainer.SplitterWidth;
            width += GetMinimumWidth(splitContainer.Panel1, splitContainer.Panel1MinSize);
            if (!splitContainer.Panel2Collapsed)
                width += GetMinimumWidth(splitContainer.Panel2, splitContainer.Panel2MinSize);
            return width;
        }

        private static int GetMinimumWidth(Control panel, int panelMinimum)
        {
            int width = panelMinimum;
            foreach (Control control in panel.Controls)
                width = Math.Max(width, control.MinimumSize.Width + control.Margin.Horizontal);
            return width;
        }

        /// <summary>A grid got a new minimum size: the panel it is on is made to scroll to fit it.</summary>
        protected void UiOnMinimumSizeChangedBase(object sender, EventArgs e)
        {
            var grid = sender as Control;
            for (var parent = grid?.Parent; parent != null && parent != this; parent = parent.Parent)
            {
                if (parent is SplitContainer splitContainer && splitContainer.Parent != null)
                {
                    ResizeBaseControlGridView(splitContainer.Parent, GetSplitContainerWidthGridView(splitContainer), true);
                    break;
                }
            }
        }

        #endregion

        #region Search

        /// <summary>Steps of the search window through the objects found.</summary>
        public enum ObjectSelection { First, Previous, Next }

        /// <summary>Raised when the object shown among the search results changes.</summary>
        public event Action UpdateSearchForm;

        private readonly List<long> m_SearchResultOids = new List<long>();

        public int ObjectListSearchCount
        {
            get { return m_SearchResultOids.Count; }
        }

        /// <summary>Position of the object on screen among the search results; -1 when it is not one of them.</summary>
        public int ObjectListSearchCurrentIndex
        {
            get { return m_SearchResultOids.IndexOf(m_SelectedObject.OID); }
        }

        /// <summary>Shows the search result tab in the navigation.</summary>
        public bool SelectObjectListSearchTab()
        {
            if (!tabControl_Base1.TabPages.Contains(tpObjectListSearch))
                tabControl_Base1.TabPages.Add(tpObjectListSearch);
            tabControl_Base1.SelectedTab = tpObjectListSearch;
            return true;
        }

        /// <summary>Lists the objects a search found, sorted by name.</summary>
        public void PopulateObjectListSearch(dbOIDDictionary searchResult)
        {
            m_SearchResultOids.Clear();
            ObjectListSearch.RemoveAllRows();
            if (searchResult != null)
            {
                foreach (var element in searchResult.Elements.OrderBy(x => x.Value))
                {
                    m_SearchResultOids.Add(element.Key);
                    ObjectListSearch.AddNewRow(1, element.Value, element.Key);
                }
            }
            UpdateSearchForm?.Invoke();
        }

        /// <summary>Shows how many objects the search found of all the window's objects.</summary>
        public void AdjustObjectIndicatorStatusBar()
        {
            tsslStatus.Text = string.Format("{0} / {1}", ObjectListSearchCount, m_OidDictionary.Elements.Count);
        }

        /// <summary>Shows the first, previous or next object found.</summary>
        public void SelectObjectSearch(ObjectSelection selection)
        {
            if (m_SearchResultOids.Count == 0)
                return;

            int index = ObjectListSearchCurrentIndex;
            switch (selection)
            {
                case ObjectSelection.First: index = 0; break;
                case ObjectSelection.Previous: index = Math.Max(index - 1, 0); break;
                case ObjectSelection.Next: index = Math.Min(index + 1, m_SearchResultOids.Count - 1); break;
            }

            SelectObject(m_SearchResultOids[index]);
            UpdateSearchForm?.Invoke();
        }

        private void OnSearchRowsChanged(object sender, EventArgs e)
        {
            DataRow row;
            if (m_Populating || m_SelectingInNavigation || !ULXceedGridUtils.FindSelectedRow(out row, ObjectListSearch))
                return;

            var oid = ULXceedGridUtils.GetTagFromRow<long>(row, NAVIGATION_FIELD);
            if (oid != m_SelectedObject.OID && SelectObject(oid))
                UpdateSearchForm?.Invoke();
        }

        #endregion
    }
}
