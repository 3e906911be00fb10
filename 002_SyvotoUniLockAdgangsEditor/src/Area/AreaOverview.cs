/*
 * Shows every monitored area as a row in an Xceed grid, built from area summaries loaded through
 * the shared service client and kept current by live change events. On Load the grid columns are
 * built, the Empty button is enabled from operator permissions, the AreaViewChanged subscription
 * is made, and data is loaded and then bound. Shown and Activated attach click handlers to the row
 * template cells, and Shown also applies the license check. Dispatcher events are marshalled to
 * the UI thread and insert, update or remove view models in the BindingList the grid is bound to.
 * Closing removes the subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.IO;
using Syvoto.SharedLibrary.Security;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Area.Dialogs;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.AdgangsEditor.Print.Area;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;


namespace Syvoto.UniLock.AdgangsEditor.Area
{
    public class AreaOverview : OperatorRightsBase, ILayoutForm, IPositionedForm, IULForm, IOperatorRights
    {
        #region Constants and Fields

        /// <summary>
        /// Row height applied to the data row template in BindData, after the data source is set.
        /// </summary>
        private const int DefaultRowHeight = 18;

        /// <summary>
        /// Together with SubObjectType this is the key for the permission lookup in UpdateToolbar
        /// and EmptyAllAreas_Click, so changing either changes which right governs the Empty
        /// button.
        /// </summary>
        public UniLockObjectType ObjectType { get; set; } = UniLockObjectType.AREA;

        public UniLockObjectType SubObjectType { get; set; } = UniLockObjectType.AREA_OVERVIEW;

        /// <summary>
        /// Replaced by a new instance in LoadData; after BindData the grid is bound to that
        /// instance, and live events mutate it in place so the grid follows without rebinding.
        /// </summary>
        private BindingList<AreaOverviewViewModel> m_AreaViewModelList = new BindingList<AreaOverviewViewModel>();
        private List<ULXceedColumn> m_ColumnSetups;

        /// <summary>
        /// Grid cursor saved on entering the icon cell so it can be restored on leaving it.
        /// </summary>
        private Cursor m_OldCursor = Cursors.Default;

        private IContainer components;
        private DetailGrid detailGridTemplate1;
        private ULXceedGrid overviewGrid;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripButton toolStripButtonEmptyAllAreas;
        private AccessRestrictablePanel accessRestrictablePanel1;

        #endregion

        #region Constructors and Destructors

        public AreaOverview()
        {
            InitializeComponent();

        }
        #endregion

        #region Interface IPositionedForm
        /// <summary>
        /// Key passed to WindowManager.LoadWindowLayout in AreaOverview_Load to restore this
        /// window's saved layout.
        /// </summary>
        public override int WindowNumber => 332;
        #endregion


        /// <summary>
        /// Writes the grid's current layout into the given settings; SetOperatorSettings reads it
        /// back.
        /// </summary>
        public void GetOperatorSettings(OperatorSettings operatorSettings)
        {
            OperatorSettingsUiExtensions.SaveGridState(operatorSettings, overviewGrid);
        }

        public void SetOperatorSettings(OperatorSettings operatorSettings)
        {
            OperatorSettingsUiExtensions.LoadGridState(operatorSettings, overviewGrid);
        }

        /// <summary>
        /// Intentionally empty; rights are read from the current operator session in UpdateToolbar
        /// and EmptyAllAreas_Click instead.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
        }

        #region Build grid
        /// <summary>
        /// Replaces the header row and data row template created in InitializeComponent. It must
        /// run before BindData and RegisterEvents, which both work on the template set here.
        /// </summary>
        private void InitGrid()
        {
            this.overviewGrid.FixedHeaderRows.Clear();

            var colum_Manager_Row1 = new ULColumnManagerRow(21, true, false);
            this.overviewGrid.FixedHeaderRows.Add(colum_Manager_Row1);

            overviewGrid.DataRowTemplate = DataRowTemplateFactory.Get(true);

            m_ColumnSetups = GetColumnSetups();
            overviewGrid.InitColumnSetups(m_ColumnSetups, false, false);
        }

        /// <summary>
        /// Field names come from nameof, so renaming a view model property keeps the binding. The
        /// last argument sets column order 0 to 6, and only the control point column is Auto-sized,
        /// so it takes the remaining width.
        /// </summary>
        private List<ULXceedColumn> GetColumnSetups()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

            List<ULXceedColumn> ret = new List<ULXceedColumn>
                                          {
                setupFactory.ColumnFactory.GetIconColumn(nameof(AreaOverviewViewModel.AreaImage), 0),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.Name), AdgangsEditorResources.AreaOverview_GetColumnSetups_Områdenavn, SortDirection.None, ColumnSizeType.Fixed, 200, 50, 1),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.TotalPersonsInArea), AdgangsEditorResources.AreaOverview_GetColumnSetups_Antal_Personer, SortDirection.None, ColumnSizeType.Fixed, 100, 50, 2),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.LatestAreaEventTime), AdgangsEditorResources.AreaOverview_GetColumnSetups_Tidspunkt, SortDirection.None, ColumnSizeType.Fixed, 110, 50, 3),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.LatestAreaEventDescription), AdgangsEditorResources.AreaOverview_GetColumnSetups_Hændelse, SortDirection.None, ColumnSizeType.Fixed, 100, 50, 4),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.LatestAreaEventPersonName), AdgangsEditorResources.AreaOverview_GetColumnSetups_Person, SortDirection.None, ColumnSizeType.Fixed, 100, 50, 5),
                setupFactory.ColumnFactory.GetTextColumn(nameof(AreaOverviewViewModel.LatestAreaEventControlPointName), AdgangsEditorResources.AreaOverview_GetColumnSetups_K_punkt, SortDirection.None, ColumnSizeType.Auto, 0, 50, 6)
                                          };

            return ret;
        }

        /// <summary>
        /// Synchronous service call; each summary becomes a view model through
        /// InitNewAreaViewModel. Because the list object is replaced, this must run before
        /// BindData, or the grid stays bound to the old empty list.
        /// </summary>
        private void LoadData()
        {
            ULServiceClient.UniqueInstance.Data.Load_LDAreaOverviews(out List<LDAreaSummary> overviewList);
            var areaViewModelList = overviewList.Select(InitNewAreaViewModel).ToList();
            m_AreaViewModelList = new BindingList<AreaOverviewViewModel>(areaViewModelList);
        }

        /// <summary>
        /// OID is set only here and never changed by UpdateAreaViewModel, so it stays a stable key
        /// for matching live events.
        /// </summary>
        private static AreaOverviewViewModel InitNewAreaViewModel(LDAreaSummary areaOverview)
        {
            var overviewViewModel = new AreaOverviewViewModel { OID = areaOverview.OID };
            UpdateAreaViewModel(overviewViewModel, areaOverview);

            return overviewViewModel;
        }

        /// <summary>
        /// Shared by initial load and live updates. The event fields are written only when
        /// LastAreaRelationEvent is present, so an update without one keeps the previous person,
        /// control point, type and time on the row.
        /// </summary>
        private static void UpdateAreaViewModel(AreaOverviewViewModel overviewViewModel, LDAreaSummary areaOverview)
        {
            overviewViewModel.SourceObject = areaOverview;

            overviewViewModel.AreaType = areaOverview.AreaType;
            overviewViewModel.Name = areaOverview.Name;
            overviewViewModel.TotalPersonsInArea = areaOverview.TotalPersonsInArea;

            if (areaOverview.LastAreaRelationEvent != null)
            {
                overviewViewModel.LatestAreaEventPersonName = areaOverview.LastAreaRelationEvent.PersonName;
                overviewViewModel.LatestAreaEventControlPointName = areaOverview.LastAreaRelationEvent.EventCauseName;
                overviewViewModel.LatestAreaEventType = areaOverview.LastAreaRelationEvent.EventType;
                overviewViewModel.LatestAreaEventTime = areaOverview.LastAreaRelationEvent.EventTime;
            }
        }

        private void BindData()
        {
            overviewGrid.DataSource = m_AreaViewModelList;
            // The column is looked up by string, which must match the LatestAreaEventTime field
            // name used in GetColumnSetups.
            overviewGrid.Columns["LatestAreaEventTime"].FormatSpecifier = "yyyy-MM-dd  HH:mm";
            overviewGrid.DataRowTemplate.Height = DefaultRowHeight;
        }

        /// <summary>
        /// Each handler is removed before it is added, so repeated calls from Shown and every
        /// Activated attach it once. Without this, each activation would add another handler and a
        /// double-click would open the area several times. Only the icon cell also opens on a
        /// single click and shows a hand cursor.
        /// </summary>
        private void RegisterEvents()
        {
            foreach (Xceed.Grid.Cell cell in overviewGrid.DataRowTemplate.Cells)
            {
                cell.DoubleClick -= OpenAreaClick;
                cell.DoubleClick += OpenAreaClick;

                if (cell.FieldName == nameof(AreaOverviewViewModel.AreaImage))
                {
                    cell.Click -= OpenAreaClick;
                    cell.Click += OpenAreaClick;
                    cell.MouseEnter -= AreaIcon_MouseEnter;
                    cell.MouseEnter += AreaIcon_MouseEnter;
                    cell.MouseLeave -= AreaIcon_MouseExit;
                    cell.MouseLeave += AreaIcon_MouseExit;
                }
            }
        }
        #endregion


        #region UI Update Stuff

        /// <summary>
        /// The subscription is made before LoadData, so a change arriving during loading is applied
        /// to the list that LoadData then replaces.
        /// </summary>
        private void AreaOverview_Load(object sender, EventArgs e)
        {

            InitGrid();

            // Disable components
            UpdateToolbar();

            // Register events
            ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged += EventDispatcher_AreaViewChanged;

            // Laod data before binding !
            LoadData();

            // Bind grid
            BindData();

            WindowManager.LoadWindowLayout(WindowNumber);
        }


        private void AreaOverview_Shown(object sender, EventArgs e)
        {
            // Processes pending window messages, such as painting, before handlers are attached
            // and the license panel is set.
            Application.DoEvents();

            RegisterEvents();
            AdjustLicense();
        }

        private void AreaOverview_Activated(object sender, EventArgs e)
        {
            RegisterEvents();
        }

        /// <summary>
        /// When unlicensed, the panel gets the message and the WindowManager before DisplayRight is
        /// set to NoRights, which replaces the grid area with that message.
        /// </summary>
        private void AdjustLicense()
        {
            bool isLicensed = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.Basic_Feature_Area, false);
            if (isLicensed)
            {
                accessRestrictablePanel1.DisplayRight = PageRight.Normal;
            }
            else
            {
                accessRestrictablePanel1.LicenseMessage = AdgangsEditorResources.Area_Missing_License_Message;
                accessRestrictablePanel1.WindowManager = this.WindowManager;

                accessRestrictablePanel1.DisplayRight = PageRight.NoRights;
            }
        }


        #endregion

        #region Operator rights
        /// <summary>
        /// The Empty button is enabled only for Write access. Otherwise its text is wrapped in the
        /// missing-right resource format, with the current text as argument 0.
        /// </summary>
        protected void UpdateToolbar()
        {
            toolStripButtonEmptyAllAreas.Enabled = OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Write;
            if (!toolStripButtonEmptyAllAreas.Enabled)
            {
                toolStripButtonEmptyAllAreas.Text = string.Format(AdgangsEditorResources.Area_UpdateToolbar__0_Mangler_operatør_rettighed, toolStripButtonEmptyAllAreas.Text);
            }
        }
        #endregion

        #region UI Events
        /// <summary>
        /// Unsubscribing keeps the dispatcher from invoking the handler on this form after it has
        /// closed.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged -= EventDispatcher_AreaViewChanged;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Runs on the dispatcher's thread, so all list work is passed to SafeInvoker with this
        /// form as target. Inserted and Modified are handled the same way: a Modified event for an
        /// unknown OID adds a row, and an Inserted event for a known OID updates it. Deleted
        /// removes the row only when it is found, and other states are ignored. BindingList Add and
        /// Remove notify the bound grid directly.
        /// </summary>
        void EventDispatcher_AreaViewChanged(AreaViewChanged areaViewChange)
        {
            // Do it on the UI thread
            SafeInvoker.Call(new Action(() =>
            {
                var overviewViewModel = m_AreaViewModelList.FirstOrDefault(a => a.OID == areaViewChange.AreaSummary.OID);

                if ((areaViewChange.ObjectState == ObjectChangedEvent.Inserted
                     || areaViewChange.ObjectState == ObjectChangedEvent.Modified))
                {
                    if (overviewViewModel == null)
                    {
                        m_AreaViewModelList.Add(InitNewAreaViewModel(areaViewChange.AreaSummary));
                    }
                    else
                    {
                        UpdateAreaViewModel(overviewViewModel, areaViewChange.AreaSummary);
                    }
                }

                if (areaViewChange.ObjectState == ObjectChangedEvent.Deleted)
                {
                    if (overviewViewModel != null)
                    {
                        m_AreaViewModelList.Remove(overviewViewModel);
                    }
                }
            }), this);
        }

        private void AreaIcon_MouseEnter(object sender, EventArgs e)
        {
            this.m_OldCursor = this.overviewGrid.Cursor;
            this.overviewGrid.Cursor = Cursors.Hand;
        }

        private void AreaIcon_MouseExit(object sender, EventArgs e)
        {
            this.overviewGrid.Cursor = this.m_OldCursor;
        }

        /// <summary>
        /// Walks from sender cell to row to view model, and stops if any step is null or the OID is
        /// missing. The outside-area type opens a form by object type rather than by OID.
        /// </summary>
        private void OpenAreaClick(object sender, EventArgs e)
        {
            var cell = sender as DataCell;
            var row = cell?.ParentRow as DataRow;
            var viewModel = row?.SourceObject as AreaOverviewViewModel;

            if (viewModel != null)
            {
                if (viewModel.OID != null)
                {
                    if (viewModel.AreaType == LDAreaTypeEnum.OutsideAreaMonOID)
                    {
                        WindowManager.ShowObjectForm(UniLockObjectType.OUTSIDE_AREA);
                    }
                    else
                    {
                        WindowManager.ShowObjectForm(viewModel.OID.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Opened as a modal dialog owned by this window.
        /// </summary>
        private void PrintAllAreas_Click(object sender, EventArgs e)
        {
            var print = new AllAreasPrint
            {
                Owner = this
            };
            print.ShowDialog();
        }

        /// <summary>
        /// The permission is checked again at click time, so the dialog opens only with Write
        /// access even if the button state is stale.
        /// </summary>
        private void EmptyAllAreas_Click(object sender, EventArgs e)
        {
            if (OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) ==
                AccessRight.Write)
            {
                var emptyAreasDlg = new EmptyAllAreas {Owner = this};
                emptyAreasDlg.ShowDialog();
            }
            else
            {
                UMessageBox.Show(AdgangsEditorResources.Global_NoRightsForThis);
            }
        }

        #endregion

        /// <summary>
        /// Returns new, empty settings without reading the grid. The overload taking a parameter is
        /// the one that saves grid state.
        /// </summary>
        public OperatorSettings GetOperatorSettings()
        {
            return new OperatorSettings();
        }

        #region Designer

        /// <summary>
        /// Disposes the container, which also holds the grid constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; the grid's header row and DataRowTemplate set here are later replaced in
        /// InitGrid. The Load, Shown and Activated handlers that drive the form's startup order are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreaOverview));
            this.accessRestrictablePanel1 = new AccessRestrictablePanel();
            this.overviewGrid = new ULXceedGrid(this.components);
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.detailGridTemplate1 = new Xceed.Grid.DetailGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonEmptyAllAreas = new System.Windows.Forms.ToolStripButton();
            this.accessRestrictablePanel1.ClientArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.overviewGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridTemplate1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // accessRestrictablePanel1.ClientArea
            // 
            resources.ApplyResources(this.accessRestrictablePanel1.ClientArea, "accessRestrictablePanel1.ClientArea");
            this.accessRestrictablePanel1.ClientArea.Controls.Add(this.overviewGrid);
            this.accessRestrictablePanel1.ClientArea.Name = "ClientArea";
            // 
            // accessRestrictablePanel1
            // 
            this.accessRestrictablePanel1.ClientAreaAutoScroll = false;
            this.accessRestrictablePanel1.ClientAreaAutoSize = true;
            this.accessRestrictablePanel1.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            resources.ApplyResources(this.accessRestrictablePanel1, "accessRestrictablePanel1");
            this.accessRestrictablePanel1.LicenseMessage = null;
            this.accessRestrictablePanel1.MessageTextColor = System.Drawing.SystemColors.ControlText;
            this.accessRestrictablePanel1.Name = "accessRestrictablePanel1";
            this.accessRestrictablePanel1.WindowManager = null;
            // 
            // overviewGrid
            // 
            this.overviewGrid.AllowCellNavigation = false;
            this.overviewGrid.AllowedDropTypes = ((HashSet<int>)(resources.GetObject("overviewGrid.AllowedDropTypes")));
            this.overviewGrid.DataRowTemplate = this.dataRowTemplate1;
            resources.ApplyResources(this.overviewGrid, "overviewGrid");
            this.overviewGrid.DragType = 0;
            this.overviewGrid.FixedColumnSplitter.Visible = false;
            this.overviewGrid.FixedHeaderRows.Add(this.columnManagerRow1);
            this.overviewGrid.GridLineBackColor = System.Drawing.Color.Transparent;
            this.overviewGrid.GridLineColor = System.Drawing.Color.Transparent;
            this.overviewGrid.Name = "overviewGrid";
            this.overviewGrid.RowSearchColumn = 0;
            this.overviewGrid.RowSearchColumnName = "";
            this.overviewGrid.RowSearchEnabled = RowSearchType.Contains;
            this.overviewGrid.RowSelectorPane.AllowRowResize = false;
            this.overviewGrid.RowSelectorPane.Visible = false;
            this.overviewGrid.SelectionMode = System.Windows.Forms.SelectionMode.One;
            // 
            // columnManagerRow1
            // 
            this.columnManagerRow1.AllowColumnReorder = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonPrint,
            this.toolStripButtonEmptyAllAreas});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolStripButtonPrint
            // 
            this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonPrint.Image = Properties.Resources.IMG153_Printer_16x16;
            resources.ApplyResources(this.toolStripButtonPrint, "toolStripButtonPrint");
            this.toolStripButtonPrint.Name = "toolStripButtonPrint";
            this.toolStripButtonPrint.Click += new System.EventHandler(this.PrintAllAreas_Click);
            // 
            // toolStripButtonEmptyAllAreas
            // 
            this.toolStripButtonEmptyAllAreas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonEmptyAllAreas.Image = Properties.Resources.Area_Clear_16x16;
            resources.ApplyResources(this.toolStripButtonEmptyAllAreas, "toolStripButtonEmptyAllAreas");
            this.toolStripButtonEmptyAllAreas.Name = "toolStripButtonEmptyAllAreas";
            this.toolStripButtonEmptyAllAreas.Click += new System.EventHandler(this.EmptyAllAreas_Click);
            // 
            // AreaOverview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.accessRestrictablePanel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "AreaOverview";
            this.Activated += new System.EventHandler(this.AreaOverview_Activated);
            this.Load += new System.EventHandler(this.AreaOverview_Load);
            this.Shown += new System.EventHandler(this.AreaOverview_Shown);
            this.accessRestrictablePanel1.ClientArea.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.overviewGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridTemplate1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
