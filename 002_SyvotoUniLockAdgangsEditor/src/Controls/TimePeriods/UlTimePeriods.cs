/*
 * A user control that shows a grid of periods beside an add button and rebuilds that grid whenever
 * its attached view raises InitGrid. InitView hands the view this control's add button and status
 * icon list and subscribes to the view's InitGrid and Added events. On InitGrid the old grid is
 * removed and disposed, a new one is built, set up from the event's setup data and handed back to
 * the view through a property set by name. The previously selected row is then restored. Added
 * moves focus to the grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.Objects;
using System.Diagnostics.CodeAnalysis;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
    /// <summary>
    /// Represents a control for time periods.
    /// </summary>
    [SuppressMessage("ReSharper", "RedundantNameQualifier")]
    public partial class UlTimePeriods: UserControl {

        #region Constructors

        /// <summary>
        /// Initialize a new instance of the <see cref="UlTimePeriods"/> class.
        /// </summary>
        public UlTimePeriods() {
            InitializeComponent();
            // CreateGrid must follow InitializeComponent, because it uses tableLayoutPanel1 and
            // components, which are only created there.
            CreateGrid();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get the view.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITimePeriodsView View { get; private set; }

        #endregion

        #region Implementation

        #region Public

        /// <summary>
        /// Initialize the view.
        /// </summary>
        /// <param name="view">The new view.</param>
        public void InitView(ITimePeriodsView view) {
            // The previous view is detached first, so it drops this control's button and image
            // list and its events no longer reach this control. Passing the same view again
            // unsubscribes and resubscribes, so handlers are never doubled; passing null only
            // detaches.
            if(View != null) {
                View.AddButton = null;
                View.StatusIconsImageList = null;

                View.InitGrid -= UiOnInitGrid;
                View.Added -= UiOnAdded;
            }

            View = view;

            if(View != null) {
                View.AddButton = bAdd;
                View.StatusIconsImageList = ilStatusIcons;

                View.InitGrid += UiOnInitGrid;
                View.Added += UiOnAdded;
            }
        }

        #endregion

        #region Event handlers

        private void UiOnInitGrid(object sender, ULXceedGridSetupEventArgs e) {
            // Stays 0 if the lookup throws before assigning it, so the finally block then selects
            // row 0.
            var selectedRow = 0;

            try {
                ULXceedGridUtils.FindSelectedRowIndex(
                    out selectedRow, ulxgPeriods
                );

                // Drawing is suspended while the grid is swapped, and resumed in finally so the
                // panel is not left frozen if setup throws.
                Win32Window.SuspendDrawing(tableLayoutPanel1);

                DestroyGrid();
                CreateGrid();

                ULXceedGridUtils.SetupGrid(ulxgPeriods, e.Setup);
                // The view gets the new grid through a property set by its name, since
                // ITimePeriodsView is not used here to pass it.
                ObjectUtils.SetProperty(View, "PeriodsUlXceedGrid", ulxgPeriods);
            }
            finally {
                Win32Window.ResumeDrawing(tableLayoutPanel1);

                // Runs in finally, so a selection is restored on whatever grid ulxgPeriods holds,
                // even after a failed setup.
                ULXceedGridUtils.SetCurrentRow(ulxgPeriods, selectedRow);
            }
        }

        private void UiOnAdded(object sender, EventArgs e) {
            ActiveControl = ulxgPeriods;
        }

        #endregion

        #region Grid

        /// <summary>
        /// Does nothing when no grid exists. The grid leaves the panel before it is disposed, and
        /// every row field is cleared so CreateGrid starts from fresh objects.
        /// </summary>
        private void DestroyGrid() {
            if(ulxgPeriods != null) {
                tableLayoutPanel1.Controls.Remove(ulxgPeriods);

                ulxgPeriods.Dispose();
                ulxgPeriods = null;
                ulxgColumnManagerRow = null;
                ulxgDataRowTemplate = null;
                ulxgGroupByRow = null;
            }
        }
        
        /// <summary>
        /// Builds a new grid and its row objects and puts it in column 0 of tableLayoutPanel1. That
        /// column takes 100 percent of the width, beside the add button in column 1.
        /// </summary>
        private void CreateGrid() {
            ulxgDataRowTemplate = new Xceed.Grid.DataRow();
            ulxgGroupByRow      = new Xceed.Grid.GroupByRow();
            ulxgColumnManagerRow = new Xceed.Grid.ColumnManagerRow();
            ulxgPeriods         = new ULXceedGrid(components);

            ((System.ComponentModel.ISupportInitialize)(ulxgDataRowTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ulxgColumnManagerRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ulxgPeriods)).BeginInit();

            // tableLayoutPanel1
            //
            this.tableLayoutPanel1.Controls.Add(ulxgPeriods, 0, 0);

            // ulxgGroupByRow
            // 
            this.ulxgGroupByRow.BackColor = System.Drawing.SystemColors.ControlDark;
            this.ulxgGroupByRow.CellBackColor = System.Drawing.SystemColors.Control;

            // ulxgDataRowTemplate
            // 
            this.ulxgDataRowTemplate.AllowCellFocus = false;
            this.ulxgDataRowTemplate.AllowRowDrag = false;
            this.ulxgDataRowTemplate.AllowRowSelect = false;
            this.ulxgDataRowTemplate.Height = 15;
            this.ulxgDataRowTemplate.SelectionBackColor = System.Drawing.SystemColors.Highlight;

            // ulxgPeriods
            // 
            this.ulxgPeriods.AllowCellNavigation = false;
            // An empty set of allowed drop types, together with DragType None, leaves the grid
            // with no drop types to accept.
            this.ulxgPeriods.AllowedDropTypes = new System.Collections.Generic.HashSet<int>();
            this.ulxgPeriods.DataRowTemplate = this.ulxgDataRowTemplate;
            this.ulxgPeriods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ulxgPeriods.DragType = Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXgDragTypes.None;
            this.ulxgPeriods.FixedColumnSplitter.Visible = false;
            this.ulxgPeriods.FixedHeaderRows.Add(this.ulxgGroupByRow);
            this.ulxgPeriods.FixedHeaderRows.Add(this.ulxgColumnManagerRow);
            this.ulxgPeriods.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgPeriods.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgPeriods.Location = new System.Drawing.Point(0, 0);
            this.ulxgPeriods.Margin = new System.Windows.Forms.Padding(0);
            this.ulxgPeriods.Name = "ulxgPeriods";
            // Row search uses column 0 and searches the grid data without headers.
            this.ulxgPeriods.RowSearchColumn = 0;
            this.ulxgPeriods.RowSearchColumnName = "";
            this.ulxgPeriods.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.GridDataNoHeaders;
            this.ulxgPeriods.RowSelectorPane.AllowRowResize = false;
            this.ulxgPeriods.RowSelectorPane.Visible = false;
            this.ulxgPeriods.Size = new System.Drawing.Size(274, 100);
            this.ulxgPeriods.TabIndex = 2;
            this.ulxgPeriods.TreeLineColor = System.Drawing.Color.Gray;

            ((System.ComponentModel.ISupportInitialize)(ulxgDataRowTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ulxgColumnManagerRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ulxgPeriods)).EndInit();
        }

        #endregion
        #endregion

    }
}
