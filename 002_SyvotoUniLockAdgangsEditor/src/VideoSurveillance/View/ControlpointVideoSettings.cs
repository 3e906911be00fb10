/*
 * A WinForms user control for editing a camera's link to control points: it lists chosen and
 * available control points in two Xceed grids, shows the camera's video-server and UniLock names,
 * and offers play/stop buttons over an embedded video viewer. It keeps no model of its own.
 * Populate fills everything from a view-data object, and every user action is raised as an event
 * carrying either a control point oid or the grid it came from. SetupGrid installs the column
 * setups, drag types and double-click handlers that Populate and the selection handlers rely on.
 * The m_Populate flag mutes the change handlers while the control fills itself, and the cached
 * server-connection flag gates the playback controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.SharedLibrary.TypeExtensions;
using Xceed.Grid;
using Xceed.Utils.Collections;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public class ControlpointVideoSettings : UserControl
    {

        /// <summary>
        /// True only while Populate or ClearAllControls is changing the controls, so the
        /// SelectedRowsChanged and TextChanged handlers return early instead of echoing
        /// programmatic changes back to subscribers.
        /// </summary>
        bool m_Populate = false;
        /// <summary>
        /// Cached from the view model in PopulateCommenControls and read by VideoPlaybackControls;
        /// while false, play and stop stay disabled and the viewer stays hidden whatever else is
        /// requested.
        /// </summary>
        bool m_VideoServerConnected = false;
        bool m_CameraPresentOnVideoserver = false;

        #region constructor

        public ControlpointVideoSettings()
        {
            InitializeComponent();
        }

        #endregion constructor

        #region events

        /// <summary>
        /// Every event below is raised only after a null check for subscribers. The oid-carrying
        /// ones pass the long read from the selected row's Cells[1].Tag.
        /// </summary>
        public event Action<string> UniLockCameraNameChanged;

        public event Action<long> MoveToChoosenControlpoint;

        public event Action<long> MoveFromChoosenControlpoint;

        public event Action<long> AvailableControlPointsSelected;

        public event Action<long> ChoosenControlPointsSelected;

        public event Action<VideoViewer> PlayVideoStream;

        public event Action StopVideoStream;

        public event Action<Control, UniLockObjectType> JumpToControlpoint;

        public event Action ShowVideoViewerForm;

        #endregion events

        #region public interface

        /// <summary>
        /// Both grids get an identically built single-type setup. Each double-click handler is
        /// attached to the DataRowTemplate that SetupGrid has just given to the grid, so rows later
        /// created from that template raise it.
        /// </summary>
        public void SetupGrid()
        {
            #region availableControlPoints

            IULXceedGridSetupFactory gridFactory = new ULXceedGridSetupFactory();

            var setup = gridFactory.GetSingleUniLockTypeGrid( AdgangsEditorResources.ControlpointVideoSettings_SetupGrid_Name,
                                                              true,
                                                              SortDirection.None,
                                                              default(Action<DataCell>));

            SetupGrid(ulxgAvailableControlPoints, setup);
            

            setup.DataRowTemplate.CellDoubleClick += AvailableControlPointsCellDoubleclicked;


            #endregion availableControlPoints

            #region choosensKpunkts

            // A fresh setup is requested rather than reusing the first one, so each grid owns its
            // own template and its own double-click handler.
            setup = gridFactory.GetSingleUniLockTypeGrid( AdgangsEditorResources.ControlpointVideoSettings_SetupGrid_Name,
                                                          true,
                                                          SortDirection.None,
                                                          default(Action<DataCell>));

            SetupGrid(ulxgChoosenControlPoints, setup);

            setup.DataRowTemplate.CellDoubleClick += ChoosenControlPointsCellDoubleclicked;

            #endregion choosensKpunkts
        }

        /// <summary>
        /// A null AvailableControlPoints returns before anything is cleared, leaving both grids as
        /// they were. selectFirstItemInAvailableList applies to both grids: when true, each grid
        /// ends with its first sorted row selected; when false, each grid tries its own selected
        /// oid from the view model.
        /// </summary>
        public void Populate(IVideoServerControlPointViewData viewModel, bool selectFirstItemInAvailableList)
        {

            if (viewModel.AvailableControlPoints == null)
                return;

            try
            {

                SuspendLayout();

                // Set before the grids are cleared, because RemoveAllRows and the selections made
                // here would otherwise fire the SelectionChanged handlers and raise selection
                // events for rows the user never picked.
                m_Populate = true;

                SafeInvoker.Call(() =>
                {


                    ulxgAvailableControlPoints.RemoveAllRows();
                    ulxgChoosenControlPoints.RemoveAllRows();

                    foreach (var oidAndLabel in viewModel.AvailableControlPoints)
                    {
                        // Each oid/label pair becomes a row of oid, door icon and label. The
                        // handlers later unbox the oid as a long from Cells[1].Tag.
                        var rowValues = new DataRowValues(new DataCellValues(oidAndLabel.Key,
                                                                              Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16,
                                                                              oidAndLabel.Value));

                        ulxgAvailableControlPoints.CreateAndAddRow(rowValues);
                    }

                    // Sorting is applied before SelectItem, so its fallback picks the first row in
                    // ascending label order rather than insertion order.
                    ulxgAvailableControlPoints.Columns[1].SortDirection = SortDirection.Ascending;
                    SelectItem(viewModel.SelectedAvailableControlPointOid, selectFirstItemInAvailableList,
                               ulxgAvailableControlPoints);

                    foreach (var oidAndLabel in viewModel.ChosenControlPoints)
                    {
                        var rowValues = new DataRowValues(new DataCellValues(oidAndLabel.Key,
                                                                              Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16,
                                                                              oidAndLabel.Value));

                        ulxgChoosenControlPoints.CreateAndAddRow(rowValues);
                    }

                    ulxgChoosenControlPoints.Columns[1].SortDirection = SortDirection.Ascending;
                    SelectItem(viewModel.SelectedChosenControlPointOid, selectFirstItemInAvailableList,
                               ulxgChoosenControlPoints);

                    // Runs after both grids are filled, because it enables the move buttons from
                    // their row counts.
                    PopulateCommenControls(viewModel);
                }, this);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Cleared in finally, so an exception swallowed above cannot leave the selection
                // and name handlers permanently muted.
                m_Populate = false;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Empties both name boxes and the chosen grid only; the available grid keeps its rows.
        /// m_Populate stays set throughout, so blanking the UniLock name does not raise
        /// UniLockCameraNameChanged with an empty string.
        /// </summary>
        public void ClearAllControls()
        {
            try
            {
                m_Populate = true;

                tbVideoServerCameraName.Text = string.Empty;
                tbUnilockCameraName.Text = string.Empty;

                ulxgChoosenControlPoints.RemoveAllRows();

                Application.DoEvents();
            }
            catch (Exception)
            {
            }
            finally
            {
                m_Populate = false;
            }
        }

        public void EnableAllControls(bool enable)
        {
            gbVideoControlpoints.Enabled = enable;
        }

        #endregion public interface

        #region Events

        /// <summary>
        /// Both shortcut buttons share this handler. The sender decides which grid is handed to
        /// JumpToControlpoint, and nothing is raised when that grid has no rows.
        /// </summary>
        void ControlpointShortcutClick(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                var box = sender as Button;
                if (box == btChoosenControlPointsShortcut)
                {
                    if ((JumpToControlpoint != null) && (ulxgChoosenControlPoints.DataRows.Count > 0))
                    {
                        JumpToControlpoint.Invoke(ulxgChoosenControlPoints, UniLockObjectType.Controlpoint);
                    }
                }
                else if (box == btAvailableControlPointsShortcut)
                {
                    if (JumpToControlpoint != null && (ulxgAvailableControlPoints.DataRows.Count > 0))
                        JumpToControlpoint.Invoke(ulxgAvailableControlPoints, UniLockObjectType.Controlpoint);
                }
            }
        }

        /// <summary>
        /// Uses only the first selected row, and the designer sets SelectionMode.One. A change that
        /// leaves no row selected raises nothing.
        /// </summary>
        private void OnAvailableControlPointsSelectionChanged(object sender, EventArgs e)
        {
            if (m_Populate)
                return;

            if (AvailableControlPointsSelected != null)
            {
                if (ulxgAvailableControlPoints.SelectedRows.Count > 0)
                {
                    var cmndOid = (long)((DataRow)ulxgAvailableControlPoints.SelectedRows[0]).Cells[1].Tag;
                    AvailableControlPointsSelected.Invoke(cmndOid);
                }
            }
        }

        private void OnChoosenControlPointsSelectionChanged(object sender, EventArgs e)
        {
            if (m_Populate)
                return;

            if (ChoosenControlPointsSelected != null)
            {
                if (ulxgChoosenControlPoints.SelectedRows.Count > 0)
                {
                    var cmndOid = (long)((DataRow)ulxgChoosenControlPoints.SelectedRows[0]).Cells[1].Tag;
                    ChoosenControlPointsSelected.Invoke(cmndOid);
                }
            }
        }

        /// <summary>
        /// Both arrow buttons route here, and the button's identity picks the direction. The
        /// available grid sits to the right of the chosen grid, which is why the move-to arrow
        /// points left.
        /// </summary>
        void UpdateControlPoint(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                var box = sender as Button;

                if (box == btMoveToChoosenControlpoints)
                {
                    AddToSelectedKPunkts();
                }
                else if (box == btMoveFromChoosenControlpoints)
                {
                    RemoveFromSelectedKPunkts();
                }
            }
        }

        void OnUnilockCameraNameTextChanged(object sender, EventArgs e)
        {
            if (m_Populate)
                return;

            if (UniLockCameraNameChanged != null)
                UniLockCameraNameChanged.Invoke(tbUnilockCameraName.Text);
        }

        /// <summary>
        /// Play is disabled, stop enabled and the viewer shown before the viewer is handed to
        /// subscribers. With the server connected this is (false, true) giving play off, stop on
        /// and viewer visible; with it disconnected all three end up off.
        /// </summary>
        void OnPlayVideo(object sender, EventArgs e)
        {
            SafeInvoker.Call(() =>
            {
                if (PlayVideoStream != null)
                {
                    VideoPlaybackControls(false, true);
                    PlayVideoStream.Invoke(videoViewer);
                }
            }, this, null);
        }

        void OnStopVideo(object sender, EventArgs e)
        {
            OnStopPlayback(false);
        }

        /// <summary>
        /// A drop on the chosen grid is treated as a move out of the available grid's current
        /// selection; the drag data itself is not read.
        /// </summary>
        void ulxgChoosenControlPoints_DragDrop(object sender, DragEventArgs e)
        {
            AddToSelectedKPunkts();
        }

        /// <summary>
        /// The mirror case: a drop on the available grid removes the chosen grid's selected row.
        /// </summary>
        void ulxgAvailableControlPoints_DragDrop(object sender, DragEventArgs e)
        {
            RemoveFromSelectedKPunkts();
        }

        private void btShowVideoViewerForm_Click(object sender, EventArgs e)
        {
            if (ShowVideoViewerForm != null)
                ShowVideoViewerForm.Invoke();
        }

        #endregion Events

        #region helpers 

        /// <summary>
        /// Reads the oid from the available grid's first selected row. Oids of zero or less are not
        /// forwarded, so only positive oids reach MoveToChoosenControlpoint.
        /// </summary>
        void AddToSelectedKPunkts()
        {
            if (MoveToChoosenControlpoint != null)
            {
                var oid = (long)((DataRow)ulxgAvailableControlPoints.SelectedRows[0]).Cells[1].Tag;
                if (oid > 0)
                    MoveToChoosenControlpoint.Invoke(oid);
            }
        }

        void RemoveFromSelectedKPunkts()
        {
            if (MoveFromChoosenControlpoint != null && ulxgChoosenControlPoints.SelectedRows.Count > 0)
            {
                var oid = (long)((DataRow)ulxgChoosenControlPoints.SelectedRows[0]).Cells[1].Tag;
                if (oid > 0)
                    MoveFromChoosenControlpoint.Invoke(oid);
            }
        }

        /// <summary>
        /// The viewerVisible argument decides whether the viewer stays shown after stopping. The
        /// stop button passes false and hides it; OnPlaybackDirtyChanged passes true and keeps it.
        /// Playback controls change only when StopVideoStream has subscribers.
        /// </summary>
        internal void OnStopPlayback(bool videoViewerVisible)
        {
            SafeInvoker.Call(() =>
            {
                if (StopVideoStream != null)
                {
                    VideoPlaybackControls(true, videoViewerVisible);
                    StopVideoStream.Invoke();
                }
            }, this, null);
        }

        internal void OnDirtyChanged(Boolean dirtyFlag)
        {
            //Requires a bit of setup UI stuff so is done in OnPlaybackDirtyChanged instead
        }

        /// <summary>
        /// When dirty, playback is stopped first with the viewer kept visible. The lines after that
        /// always run, disable stop, and set play and show-viewer to the opposite of dirtyFlag,
        /// overriding what VideoPlaybackControls just set.
        /// </summary>
        internal void OnPlaybackDirtyChanged(Boolean dirtyFlag)
        {
            if (dirtyFlag)
                OnStopPlayback(true);

            btStopVideo.Enabled = false;
            btPlayVideo.Enabled = btShowVideoViewerForm.Enabled = !dirtyFlag;
        }

        /// <summary>
        /// The grid is passed to the handler only when the clicked cell's Tag is a long.
        /// </summary>
        private void ChoosenControlPointsCellDoubleclicked(DataCell gridCell)
        {
            if (JumpToControlpoint != null)
            {
                if (gridCell.Tag is long)
                    JumpToControlpoint.Invoke(ulxgChoosenControlPoints, UniLockObjectType.Controlpoint);
            }

        }

        private void AvailableControlPointsCellDoubleclicked(DataCell gridCell)
        {
            if (JumpToControlpoint != null)
            {
                if (gridCell.Tag is long)
                    JumpToControlpoint.Invoke(ulxgAvailableControlPoints, UniLockObjectType.Controlpoint);
            }
        }

        #endregion

        #region private helpers

        /// <summary>
        /// Overrides the designer's DragType None and RowSearchType.Empty, so each grid both
        /// accepts and emits control points and can search on column 1. Group-by rows are hidden,
        /// and the column header row is fixed at height 21 with no resize, reorder or sort.
        /// </summary>
        private void SetupGrid(ULXceedGrid gridControl, ULXceedGridSetup setup)
        {
            gridControl.ReadOnly = setup.ReadOnly;
            gridControl.AllowCellNavigation = setup.AllowCellNavigation;
            gridControl.DataRowTemplate = setup.DataRowTemplate;

            gridControl.InitColumnSetups(setup.UniLockColumns, true, true);

            gridControl.AllowedDropTypes.Add((int)UniLockObjectType.Controlpoint);
            gridControl.DragType = (int)UniLockObjectType.Controlpoint;

            gridControl.RowSearchEnabled = RowSearchType.ColumnSelectable;
            gridControl.RowSearchColumn = 1;

            foreach (Row headerRow in gridControl.FixedHeaderRows)
            {
                if (headerRow is GroupByRow)
                    headerRow.Visible = false;

                if (headerRow is ColumnManagerRow)
                {
                    (headerRow as ColumnManagerRow).AllowColumnResize = false;
                    (headerRow as ColumnManagerRow).AllowColumnReorder = false;

                    (headerRow as ColumnManagerRow).VerticalAlignment = VerticalAlignment.Center;
                    (headerRow as ColumnManagerRow).Height = 21;
                    (headerRow as ColumnManagerRow).AllowSort = false;

                    foreach (ColumnManagerCell headerCell in (headerRow as ColumnManagerRow).Cells)
                        headerCell.VerticalAlignment = VerticalAlignment.Center;
                }
            }
        }

        /// <summary>
        /// With the flag false, every row whose cell 1 Tag equals oid is selected and scrolled to,
        /// so the last match becomes current. If none match, or the flag is true, the selection is
        /// reset to the first sorted row. For example, oid 0 with no row tagged 0 selects the first
        /// row. An empty grid is left untouched.
        /// </summary>
        private void SelectItem(Int64 oid, bool selectFirstItemInAvailableList, ULXceedGrid grid)
        {
            if (grid.NumberOfRows > 0)
            {
                grid.ClearSelection();

                if (!selectFirstItemInAvailableList)
                {
                    // The unboxing cast needs every row's Tag to be a boxed long; a Tag of another
                    // type or null makes this cast throw.
                    var valuedRows = grid.DataRows.Cast<DataRow>().Where(row => (Int64)row.Cells[1].Tag == oid);
                    foreach (var row in valuedRows)
                    {
                        row.IsSelected = true;
                        grid.ScrollToRow(row);
                        grid.FirstVisibleRow = grid.CurrentRow = row;
                    }
                }

                if (selectFirstItemInAvailableList || grid.RowsSelected == 0)
                {
                    grid.ClearSelection();
                    var row = grid.GetSortedDataRows(false)[0];
                    row.IsSelected = true;
                    grid.ScrollToRow(row);
                    grid.FirstVisibleRow = grid.CurrentRow = row;
                }
            }
        }

        private void PopulateCommenControls(IVideoServerControlPointViewData viewModel)
        {
            // Must be stored before VideoPlaybackControls runs below, since that method reads the
            // field rather than the view model.
            m_VideoServerConnected = viewModel.VideoServerConnected;

            // True when any camera in AvailableCameras has a ManufacturID equal to
            // SelectedCameraID; false for an empty camera list.
            m_CameraPresentOnVideoserver = viewModel.AvailableCameras.Any(n => n.ManufacturID == viewModel.SelectedCameraID);

            // A running video gives play off, stop on and viewer shown; a stopped one gives the
            // reverse. In both cases this takes effect only when the server is connected.
            VideoPlaybackControls(!viewModel.VideoRunning, viewModel.VideoRunning);

            tbVideoServerCameraName.Text = viewModel.VideoServerCameraName;

            tbUnilockCameraName.Text = viewModel.UnilockCameraName;
            tbUnilockCameraName.Enabled = viewModel.EditUniLockName;

            btMoveToChoosenControlpoints.Enabled = ulxgAvailableControlPoints.DataRows.Count > 0;
            btMoveFromChoosenControlpoints.Enabled = ulxgChoosenControlPoints.DataRows.Count > 0;
        }

        /// <summary>
        /// Both | and &amp; forms yield the same booleans here. For example, connected with (true,
        /// false) gives play on, stop off and viewer hidden; disconnected gives all three off
        /// regardless of the arguments.
        /// </summary>
        private void VideoPlaybackControls(bool playEnabled, bool viewerVisible)
        {
            btPlayVideo.Enabled = m_VideoServerConnected & playEnabled;
            btStopVideo.Enabled = m_VideoServerConnected && !playEnabled;
            videoViewer.Visible = m_VideoServerConnected & viewerVisible;
        }

        #endregion private helpers

        #region vs auto generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlpointVideoSettings));
            this.gbVideoControlpoints = new System.Windows.Forms.GroupBox();
            this.btShowVideoViewerForm = new System.Windows.Forms.Button();
            this.ulxgAvailableControlPoints = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.ulxgChoosenControlPoints = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.ULXceedGrid(this.components);
            this.dataRowTemplate5 = new Xceed.Grid.DataRow();
            this.groupByRow5 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow5 = new Xceed.Grid.ColumnManagerRow();
            this.btStopVideo = new System.Windows.Forms.Button();
            this.btPlayVideo = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.tbVideoServerCameraName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUnilockCameraName = new System.Windows.Forms.TextBox();
            this.btMoveFromChoosenControlpoints = new System.Windows.Forms.Button();
            this.btMoveToChoosenControlpoints = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btAvailableControlPointsShortcut = new System.Windows.Forms.Button();
            this.btChoosenControlPointsShortcut = new System.Windows.Forms.Button();
            this.label_Personer_Adgangsrettigheder2 = new System.Windows.Forms.Label();
            this.label_Personer_Adgangsrettigheder1 = new System.Windows.Forms.Label();
            this.pVideoFrame = new System.Windows.Forms.Panel();
            this.videoViewer = new Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing.VideoViewer();
            this.gbVideoControlpoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableControlPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgChoosenControlPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).BeginInit();
            this.pVideoFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbVideoControlpoints
            // 
            this.gbVideoControlpoints.Controls.Add(this.btShowVideoViewerForm);
            this.gbVideoControlpoints.Controls.Add(this.ulxgAvailableControlPoints);
            this.gbVideoControlpoints.Controls.Add(this.ulxgChoosenControlPoints);
            this.gbVideoControlpoints.Controls.Add(this.btStopVideo);
            this.gbVideoControlpoints.Controls.Add(this.btPlayVideo);
            this.gbVideoControlpoints.Controls.Add(this.label12);
            this.gbVideoControlpoints.Controls.Add(this.tbVideoServerCameraName);
            this.gbVideoControlpoints.Controls.Add(this.label5);
            this.gbVideoControlpoints.Controls.Add(this.tbUnilockCameraName);
            this.gbVideoControlpoints.Controls.Add(this.btMoveFromChoosenControlpoints);
            this.gbVideoControlpoints.Controls.Add(this.btMoveToChoosenControlpoints);
            this.gbVideoControlpoints.Controls.Add(this.label7);
            this.gbVideoControlpoints.Controls.Add(this.btAvailableControlPointsShortcut);
            this.gbVideoControlpoints.Controls.Add(this.btChoosenControlPointsShortcut);
            this.gbVideoControlpoints.Controls.Add(this.label_Personer_Adgangsrettigheder2);
            this.gbVideoControlpoints.Controls.Add(this.label_Personer_Adgangsrettigheder1);
            this.gbVideoControlpoints.Controls.Add(this.pVideoFrame);
            this.gbVideoControlpoints.Location = new System.Drawing.Point(0, 0);
            this.gbVideoControlpoints.Name = "gbVideoControlpoints";
            this.gbVideoControlpoints.Size = new System.Drawing.Size(1036, 344);
            this.gbVideoControlpoints.TabIndex = 5;
            this.gbVideoControlpoints.TabStop = false;
            this.gbVideoControlpoints.Text = "Kameraindstillinger i UniLock";
            // 
            // btShowVideoViewerForm
            // 
            this.btShowVideoViewerForm.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.screen16x16;
            this.btShowVideoViewerForm.Location = new System.Drawing.Point(332, 94);
            this.btShowVideoViewerForm.Name = "btShowVideoViewerForm";
            this.btShowVideoViewerForm.Size = new System.Drawing.Size(24, 24);
            this.btShowVideoViewerForm.TabIndex = 6;
            this.btShowVideoViewerForm.UseVisualStyleBackColor = true;
            this.btShowVideoViewerForm.Click += new System.EventHandler(this.btShowVideoViewerForm_Click);
            // 
            // ulxgAvailableControlPoints
            // 
            this.ulxgAvailableControlPoints.AllowCellNavigation = false;
            this.ulxgAvailableControlPoints.AllowDrop = true;
            this.ulxgAvailableControlPoints.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgAvailableControlPoints.AllowedDropTypes")));
            this.ulxgAvailableControlPoints.DataRowTemplate = this.dataRow1;
            this.ulxgAvailableControlPoints.DragType = (int)Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.None;
            this.ulxgAvailableControlPoints.FixedColumnSplitter.Visible = false;
            this.ulxgAvailableControlPoints.FixedHeaderRows.Add(this.groupByRow1);
            this.ulxgAvailableControlPoints.FixedHeaderRows.Add(this.columnManagerRow1);
            this.ulxgAvailableControlPoints.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableControlPoints.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgAvailableControlPoints.Location = new System.Drawing.Point(687, 94);
            this.ulxgAvailableControlPoints.Name = "ulxgAvailableControlPoints";
            this.ulxgAvailableControlPoints.ReadOnly = true;
            this.ulxgAvailableControlPoints.RowSearchColumn = 0;
            this.ulxgAvailableControlPoints.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.Empty;
            this.ulxgAvailableControlPoints.RowSelectorPane.AllowRowResize = false;
            this.ulxgAvailableControlPoints.RowSelectorPane.Visible = false;
            this.ulxgAvailableControlPoints.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.ulxgAvailableControlPoints.Size = new System.Drawing.Size(250, 218);
            this.ulxgAvailableControlPoints.TabIndex = 63;
            this.ulxgAvailableControlPoints.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.ulxgAvailableControlPoints.SelectedRowsChanged += new System.EventHandler(this.OnAvailableControlPointsSelectionChanged);
            this.ulxgAvailableControlPoints.DragDrop += new System.Windows.Forms.DragEventHandler(this.ulxgAvailableControlPoints_DragDrop);
            // 
            // ulxgChoosenControlPoints
            // 
            this.ulxgChoosenControlPoints.AllowCellNavigation = false;
            this.ulxgChoosenControlPoints.AllowDrop = true;
            this.ulxgChoosenControlPoints.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("ulxgChoosenControlPoints.AllowedDropTypes")));
            this.ulxgChoosenControlPoints.DataRowTemplate = this.dataRowTemplate5;
            this.ulxgChoosenControlPoints.DragType = (int)Syvoto.UniLock.Common.Types.DataContracts.Enums.UniLockObjectType.None;
            this.ulxgChoosenControlPoints.FixedColumnSplitter.Visible = false;
            this.ulxgChoosenControlPoints.FixedHeaderRows.Add(this.groupByRow5);
            this.ulxgChoosenControlPoints.FixedHeaderRows.Add(this.columnManagerRow5);
            this.ulxgChoosenControlPoints.GridLineBackColor = System.Drawing.Color.Transparent;
            this.ulxgChoosenControlPoints.GridLineColor = System.Drawing.Color.Transparent;
            this.ulxgChoosenControlPoints.Location = new System.Drawing.Point(399, 94);
            this.ulxgChoosenControlPoints.Name = "ulxgChoosenControlPoints";
            this.ulxgChoosenControlPoints.ReadOnly = true;
            this.ulxgChoosenControlPoints.RowSearchColumn = 0;
            this.ulxgChoosenControlPoints.RowSearchEnabled = Syvoto.UniLock.Common.UnilockControls.XceedGrid.RowSearchType.Empty;
            this.ulxgChoosenControlPoints.RowSelectorPane.AllowRowResize = false;
            this.ulxgChoosenControlPoints.RowSelectorPane.Visible = false;
            this.ulxgChoosenControlPoints.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.ulxgChoosenControlPoints.Size = new System.Drawing.Size(250, 218);
            this.ulxgChoosenControlPoints.TabIndex = 62;
            this.ulxgChoosenControlPoints.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.ulxgChoosenControlPoints.SelectedRowsChanged += new System.EventHandler(this.OnChoosenControlPointsSelectionChanged);
            this.ulxgChoosenControlPoints.DragDrop += new System.Windows.Forms.DragEventHandler(this.ulxgChoosenControlPoints_DragDrop);
            // 
            // btStopVideo
            // 
            this.btStopVideo.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.StopVideo16x16;
            this.btStopVideo.Location = new System.Drawing.Point(173, 306);
            this.btStopVideo.Name = "btStopVideo";
            this.btStopVideo.Size = new System.Drawing.Size(38, 24);
            this.btStopVideo.TabIndex = 5;
            this.btStopVideo.UseVisualStyleBackColor = true;
            this.btStopVideo.Click += new System.EventHandler(this.OnStopVideo);
            // 
            // btPlayVideo
            // 
            this.btPlayVideo.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.PlayVideo16x16;
            this.btPlayVideo.Location = new System.Drawing.Point(129, 306);
            this.btPlayVideo.Name = "btPlayVideo";
            this.btPlayVideo.Size = new System.Drawing.Size(38, 24);
            this.btPlayVideo.TabIndex = 4;
            this.btPlayVideo.UseVisualStyleBackColor = true;
            this.btPlayVideo.Click += new System.EventHandler(this.OnPlayVideo);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(99, 13);
            this.label12.TabIndex = 61;
            this.label12.Text = "Navn i videoserver:";
            // 
            // tbVideoServerCameraName
            // 
            this.tbVideoServerCameraName.Enabled = false;
            this.tbVideoServerCameraName.Location = new System.Drawing.Point(119, 26);
            this.tbVideoServerCameraName.Name = "tbVideoServerCameraName";
            this.tbVideoServerCameraName.Size = new System.Drawing.Size(205, 20);
            this.tbVideoServerCameraName.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 58;
            this.label5.Text = "Navn i UniLock:";
            // 
            // tbUnilockCameraName
            // 
            this.tbUnilockCameraName.Location = new System.Drawing.Point(119, 52);
            this.tbUnilockCameraName.Name = "tbUnilockCameraName";
            this.tbUnilockCameraName.Size = new System.Drawing.Size(205, 20);
            this.tbUnilockCameraName.TabIndex = 1;
            this.tbUnilockCameraName.TextChanged += new System.EventHandler(this.OnUnilockCameraNameTextChanged);
            // 
            // btMoveFromChoosenControlpoints
            // 
            this.btMoveFromChoosenControlpoints.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btMoveFromChoosenControlpoints.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Right_16_n_p_16x16;
            this.btMoveFromChoosenControlpoints.Location = new System.Drawing.Point(656, 203);
            this.btMoveFromChoosenControlpoints.Name = "btMoveFromChoosenControlpoints";
            this.btMoveFromChoosenControlpoints.Size = new System.Drawing.Size(24, 24);
            this.btMoveFromChoosenControlpoints.TabIndex = 51;
            this.btMoveFromChoosenControlpoints.UseVisualStyleBackColor = true;
            this.btMoveFromChoosenControlpoints.Click += new System.EventHandler(this.UpdateControlPoint);
            // 
            // btMoveToChoosenControlpoints
            // 
            this.btMoveToChoosenControlpoints.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btMoveToChoosenControlpoints.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Blue_Arrow_Left_16_n_p_16x16;
            this.btMoveToChoosenControlpoints.Location = new System.Drawing.Point(656, 173);
            this.btMoveToChoosenControlpoints.Name = "btMoveToChoosenControlpoints";
            this.btMoveToChoosenControlpoints.Size = new System.Drawing.Size(24, 24);
            this.btMoveToChoosenControlpoints.TabIndex = 50;
            this.btMoveToChoosenControlpoints.UseVisualStyleBackColor = true;
            this.btMoveToChoosenControlpoints.Click += new System.EventHandler(this.UpdateControlPoint);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(396, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(600, 26);
            this.label7.TabIndex = 47;
            this.label7.Text = resources.GetString("label7.Text");
            // 
            // btAvailableControlPointsShortcut
            // 
            this.btAvailableControlPointsShortcut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btAvailableControlPointsShortcut.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.btAvailableControlPointsShortcut.Location = new System.Drawing.Point(913, 67);
            this.btAvailableControlPointsShortcut.Name = "btAvailableControlPointsShortcut";
            this.btAvailableControlPointsShortcut.Size = new System.Drawing.Size(24, 24);
            this.btAvailableControlPointsShortcut.TabIndex = 29;
            this.btAvailableControlPointsShortcut.UseVisualStyleBackColor = true;
            this.btAvailableControlPointsShortcut.Click += new System.EventHandler(this.ControlpointShortcutClick);
            // 
            // btChoosenControlPointsShortcut
            // 
            this.btChoosenControlPointsShortcut.BackColor = System.Drawing.Color.Transparent;
            this.btChoosenControlPointsShortcut.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btChoosenControlPointsShortcut.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
            this.btChoosenControlPointsShortcut.Location = new System.Drawing.Point(625, 67);
            this.btChoosenControlPointsShortcut.Name = "btChoosenControlPointsShortcut";
            this.btChoosenControlPointsShortcut.Size = new System.Drawing.Size(24, 24);
            this.btChoosenControlPointsShortcut.TabIndex = 27;
            this.btChoosenControlPointsShortcut.UseVisualStyleBackColor = true;
            this.btChoosenControlPointsShortcut.Click += new System.EventHandler(this.ControlpointShortcutClick);
            // 
            // label_Personer_Adgangsrettigheder2
            // 
            this.label_Personer_Adgangsrettigheder2.AutoSize = true;
            this.label_Personer_Adgangsrettigheder2.Location = new System.Drawing.Point(684, 73);
            this.label_Personer_Adgangsrettigheder2.Name = "label_Personer_Adgangsrettigheder2";
            this.label_Personer_Adgangsrettigheder2.Size = new System.Drawing.Size(97, 13);
            this.label_Personer_Adgangsrettigheder2.TabIndex = 28;
            this.label_Personer_Adgangsrettigheder2.Text = "Valgbare k-punkter";
            // 
            // label_Personer_Adgangsrettigheder1
            // 
            this.label_Personer_Adgangsrettigheder1.AutoSize = true;
            this.label_Personer_Adgangsrettigheder1.Location = new System.Drawing.Point(396, 73);
            this.label_Personer_Adgangsrettigheder1.Name = "label_Personer_Adgangsrettigheder1";
            this.label_Personer_Adgangsrettigheder1.Size = new System.Drawing.Size(85, 13);
            this.label_Personer_Adgangsrettigheder1.TabIndex = 26;
            this.label_Personer_Adgangsrettigheder1.Text = "Valgte k-punkter";
            // 
            // pVideoFrame
            // 
            this.pVideoFrame.BackColor = System.Drawing.Color.DimGray;
            this.pVideoFrame.Controls.Add(this.videoViewer);
            this.pVideoFrame.Location = new System.Drawing.Point(32, 91);
            this.pVideoFrame.Name = "pVideoFrame";
            this.pVideoFrame.Size = new System.Drawing.Size(294, 209);
            this.pVideoFrame.TabIndex = 0;
            // 
            // videoViewer
            // 
            this.videoViewer.CameraNameVisible = false;
            this.videoViewer.FrameTimePrecision = Syvoto.UniLock.Common.Types.DataContracts.Enums.TimePrecision.Second;
            this.videoViewer.Location = new System.Drawing.Point(3, 3);
            this.videoViewer.MessageVisible = false;
            this.videoViewer.MinimumSize = new System.Drawing.Size(50, 50);
            this.videoViewer.Name = "videoViewer";
            this.videoViewer.Size = new System.Drawing.Size(288, 203);
            this.videoViewer.Source = null;
            this.videoViewer.TabIndex = 0;
            this.videoViewer.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // ControlpointVideoSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbVideoControlpoints);
            this.Name = "ControlpointVideoSettings";
            this.Size = new System.Drawing.Size(1036, 350);
            this.gbVideoControlpoints.ResumeLayout(false);
            this.gbVideoControlpoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgAvailableControlPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ulxgChoosenControlPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow5)).EndInit();
            this.pVideoFrame.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Every interactive control, including the video frame panel, is a child of this box, so
        /// EnableAllControls toggles the whole control through its Enabled property.
        /// </summary>
        private GroupBox gbVideoControlpoints;
        protected Button btMoveFromChoosenControlpoints;
        protected Button btMoveToChoosenControlpoints;
        protected Label label7;
        protected Button btAvailableControlPointsShortcut;
        protected Button btChoosenControlPointsShortcut;
        protected Label label_Personer_Adgangsrettigheder2;
        protected Label label_Personer_Adgangsrettigheder1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbVideoServerCameraName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUnilockCameraName;
        private System.Windows.Forms.Panel pVideoFrame;
        private AdgangsEditor.VideoSurveillance.VideoViewing.VideoViewer videoViewer;
        private System.Windows.Forms.Button btStopVideo;
        private System.Windows.Forms.Button btPlayVideo;
        private ULXceedGrid ulxgChoosenControlPoints;
        private Xceed.Grid.DataRow dataRowTemplate5;
        private Xceed.Grid.GroupByRow groupByRow5;
        private Xceed.Grid.ColumnManagerRow columnManagerRow5;
        private ULXceedGrid ulxgAvailableControlPoints;
        private Xceed.Grid.DataRow dataRow1;
        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.Button btShowVideoViewerForm;

        #endregion vs auto generated code
    }
}
