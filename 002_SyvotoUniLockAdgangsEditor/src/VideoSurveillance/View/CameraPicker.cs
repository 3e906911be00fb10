/*
 * Shows two grids of video-server cameras, the available ones and the ones in use, and turns user
 * actions in them into events that carry a camera's manufacturer ID; it never changes the camera
 * lists itself. A host calls SetupGrid first to build the columns, then PopulateAll or the two
 * Populate methods with a view model and view info, and SelectCameraInLists to move the selection.
 * The shared m_Populating flag is raised while the grids are rebuilt or reselected, so selection
 * changes made by code do not fire selection events. The add, delete, refresh and drop actions
 * only raise events, and rows change only when a Populate method runs again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using SafeInvoker = Syvoto.SharedLibrary.TypeExtensions.SafeInvoker;
using Xceed.Grid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.Model;

namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    public partial class CameraPicker : UserControl
    {
        /// <summary>
        /// True while code in this control fills or reselects the grids, and
        /// CameraListSelectionChanged returns at once while it is set. It is a plain flag, not a
        /// counter, so an inner method's finally block clears it even when an outer caller such as
        /// PopulateAll set it.
        /// </summary>
        private bool m_Populating;
        #region Constructors

        public CameraPicker()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the ID of the selected available camera when that ID is not already in the
        /// in-use grid; the grid itself is not changed here.
        /// </summary>
        public event Action<string> CameraAdded;

        /// <summary>
        /// Raised with the ID read from the selected in-use row when the delete button is clicked.
        /// </summary>
        public event Action<string> CameraDeleted;

        /// <summary>
        /// Raised only for selection changes in the available grid that happen while m_Populating
        /// is false.
        /// </summary>
        public event Action<String> AvailableCameraSelected;

        public event Action<String> CamerasInUseCameraSelected;

        /// <summary>
        /// Raised by the refresh button, whose Enabled state PopulateAvailableCamerasList sets from
        /// the selected server's Connected flag.
        /// </summary>
        public event Action GetCamerasFromServer;

        #endregion

        #region Public Functions

        /// <summary>
        /// Rebuilds the available grid from the selected server's AvailableCameras, one row per
        /// camera with its ID, an icon and its original name, then reselects the camera named in
        /// viewInfo. Layout is suspended around the whole rebuild, and any exception is swallowed,
        /// which leaves the grid as far as the rebuild got.
        /// </summary>
        public void PopulateAvailableCamerasList(IVideoServerViewModel viewModel, IVideoServerViewInfo viewInfo)
        {
            try
            {
                SuspendLayout();
                // The grid work runs through SafeInvoker.Call with this control; m_Populating is
                // set inside that delegate and cleared in the finally block.
                SafeInvoker.Call(new Action(() =>
                {
                    m_Populating = true;

                    btUpdateCameraList.Enabled = viewModel.SelectedVideoServer.Connected;

                    ulxgAvailableCamera.RemoveAllRows();

                    if (viewModel.SelectedVideoServer.AvailableCameras.Any())
                    {
                        foreach (var camera in viewModel.SelectedVideoServer.AvailableCameras)
                        {
                            ulxgAvailableCamera.CreateAndAddRow(
                                                         new DataRowValues(
                                                         new DataCellValues(camera.ManufacturID,
                                                         Properties.Resources.Security_Camera_icon16, 
                                                         camera.OriginalName)));
                            
                        }
                    }

                    // Clearing before reselecting means an ID that is not in the new list leaves
                    // nothing selected.
                    ulxgAvailableCamera.ClearSelection();
                    SelectItem(viewInfo.SelectedCameraManufacturID, ulxgAvailableCamera);
                }), this);
            }
            catch
            {
                /// ignore
            }
            finally
            {
                m_Populating = false;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Rebuilds the in-use grid, where the icon shows whether each in-use camera still appears
        /// among the available ones. With available {A, B} and in use {A, C}, A gets the camera
        /// icon and C the no-camera icon; with no available cameras at all, both get the camera
        /// icon.
        /// </summary>
        public void PopulateCamerasInUse(IVideoServerViewModel viewModel, IVideoServerViewInfo viewInfo)
        {
            try
            {
                SuspendLayout();
                SafeInvoker.Call(new Action(() =>
                {
                    m_Populating = true;

                    // Rydder fælleskameralisten
                    ulxgCamerasInUse.DataRows.Clear();

                    // Used on a server
                    if (viewModel.SelectedVideoServer.CamerasInUse.Any())
                    {
                        foreach ( var selectedCamera in viewModel.SelectedVideoServer.CamerasInUse)
                        {
                            // An empty available list gives nothing to compare against, so every
                            // row keeps the normal icon.
                            if (viewModel.SelectedVideoServer.AvailableCameras.Any())
                            {
                                if (viewModel.SelectedVideoServer.AvailableCameras.Any(n => n.ManufacturID == selectedCamera.ManufacturID))
                                {
                                    CreateCameraInUseRow(Properties.Resources.Security_Camera_icon16, selectedCamera.OriginalName, selectedCamera.ManufacturID, selectedCamera.UniLockName, ulxgCamerasInUse );
                                }
                                else
                                {
                                    CreateCameraInUseRow(Properties.Resources.NoCam1_16x16, selectedCamera.OriginalName, selectedCamera.ManufacturID, selectedCamera.UniLockName, ulxgCamerasInUse);
                                }
                            }
                            else
                            {
                                CreateCameraInUseRow(Properties.Resources.Security_Camera_icon16, selectedCamera.OriginalName, selectedCamera.ManufacturID, selectedCamera.UniLockName, ulxgCamerasInUse);
                            }

                        }

                        // Reselection happens only when at least one camera is in use; with none,
                        // the cleared grid has no rows to select.
                        ulxgCamerasInUse.ClearSelection();
                        SelectItem(viewInfo.SelectedCameraManufacturID, ulxgCamerasInUse);
                    }
                }), this);
            }
            catch (Exception)
            {
                /// ignore
            }
            finally
            {
                m_Populating = false;
                ResumeLayout();
            }
        }

        /// <summary>
        /// Fills the available grid first and then the in-use grid, from the same model and view
        /// info.
        /// </summary>
        public void PopulateAll(IVideoServerViewModel viewModel, IVideoServerViewInfo viewInfo)
        {
            try
            {
                // Each Populate method clears m_Populating in its own finally block, so this
                // assignment does not stay in force through the second call.
                m_Populating = true;
                PopulateAvailableCamerasList(viewModel, viewInfo);
                PopulateCamerasInUse(viewModel, viewInfo);
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                m_Populating = false;
            }
        }

        /// <summary>
        /// Builds the columns in both grids and has to run before SetVideoServerName, which indexes
        /// Columns[1]. The in-use grid gets two name columns, single-row selection and a drag type;
        /// the available grid gets one name column and automatic row selection while the user
        /// types.
        /// </summary>
        public void SetupGrid()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

            SetupGrid(ulxgCamerasInUse, setupFactory.GetSingleUniLockTypeGrid("Milestone navn", "RentaLio navn", true, true, SortDirection.Ascending, null));
            ulxgCamerasInUse.SelectionMode = SelectionMode.One;
            // Drag for drop, kunne man evt. lade denne være.
            ulxgCamerasInUse.AllowedDropTypes.Add(ULXgDragTypes.MilestoneData);
            ulxgCamerasInUse.DragType = ULXgDragTypes.MilestoneData;


            SetupGrid(ulxgAvailableCamera, setupFactory.GetSingleUniLockTypeGrid("Milestone navn", true, SortDirection.Ascending, null));
            ulxgAvailableCamera.RowSearchEnabled = RowSearchType.AutoRowSelect;
            // Row search matches against column index 1, the same index whose cell Tag is compared
            // with camera IDs throughout this class.
            ulxgAvailableCamera.RowSearchColumn = 1;


            // Drag for drop, kunne man evt. lade denne være.
            ulxgCamerasInUse.AllowedDropTypes.Add(ULXgDragTypes.MilestoneData);
            ulxgAvailableCamera.DragType = ULXgDragTypes.MilestoneData;
        }

        /// <summary>
        /// Clears the selection in both grids and selects the rows whose Cells[1].Tag equals the
        /// camera ID in viewInfo; a grid with no rows is left untouched. m_Populating keeps these
        /// changes from raising selection events.
        /// </summary>
        public void SelectCameraInLists(IVideoServerViewInfo viewInfo)
        {
            try
            {
                m_Populating = true;
                
                if (ulxgAvailableCamera.DataRows.Count > 0)
                {
                    ulxgAvailableCamera.ClearSelection();


                    foreach (var row in ulxgAvailableCamera.DataRows.Cast<DataRow>().Where(r => r.Cells[1].Tag as string == viewInfo.SelectedCameraManufacturID))
                    {
                        SelectItem(viewInfo.SelectedCameraManufacturID, ulxgAvailableCamera);
                    }
                }
                

                if (ulxgCamerasInUse.DataRows.Count > 0)
                {
                    ulxgCamerasInUse.ClearSelection();
                    foreach (var row in ulxgCamerasInUse.DataRows.Cast<DataRow>().Where(r => r.Cells[1].Tag as string == viewInfo.SelectedCameraManufacturID))
                    {
                        SelectItem(viewInfo.SelectedCameraManufacturID, ulxgCamerasInUse);
                    }
                }
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                m_Populating = false;
            }
        }

        /// <summary>
        /// Sets the title of column 1 in both grids to the given text.
        /// </summary>
        public void SetVideoServerName(string videoServerManufactor)
        {
            ulxgCamerasInUse.Columns[1].Title = ulxgAvailableCamera.Columns[1].Title = videoServerManufactor;
        }

        /// <summary>
        /// Empties both grids, and Application.DoEvents then runs pending window messages before
        /// the finally block clears m_Populating, so any selection handler reached during them
        /// returns early.
        /// </summary>
        public void ClearAllControls()
        {
            try
            {
                m_Populating = true;


                ulxgCamerasInUse.RemoveAllRows();
                ulxgAvailableCamera.RemoveAllRows();

                Application.DoEvents();
            }
            catch (Exception)
            {
                //ignore
            }
            finally
            {
                m_Populating = false;
            }
        }

        /// <summary>
        /// Enables or disables the group box, and with it every button and grid inside it.
        /// </summary>
        public void EnableAllControls(bool enable)
        {
            gbVideoServerCameras.Enabled = enable;
        }

        #endregion

        #region UI Event handlers

        /// <summary>
        /// Shared handler for both grids: it reads the ID from Cells[1].Tag of the first selected
        /// row and raises the event that belongs to the grid that changed. If rows exist but none
        /// is selected, SelectedRows[0] throws and the catch drops the event.
        /// </summary>
        private void CameraListSelectionChanged(object sender, EventArgs e)
        {
            if (this.m_Populating) return;
            try
            {
                if (sender is ULXceedGrid)
                {
                    string cameraManufactorId = string.Empty;
                    ULXceedGrid senderGrid = sender as ULXceedGrid;
                    // Check which list was updated
                    if ( senderGrid == ulxgAvailableCamera)
                    {
                        // Is the list empty ?
                        if ( ulxgAvailableCamera.DataRows.Count > 0)
                        {
                            cameraManufactorId = ((CellRow)ulxgAvailableCamera.SelectedRows[0]).Cells[1].Tag as string;
                            AvailableCameraSelected?.Invoke(cameraManufactorId);
                        }
                    }
                    else if ( senderGrid == ulxgCamerasInUse)
                    {
                        if (ulxgCamerasInUse.DataRows.Count > 0)
                        {
                            cameraManufactorId = ((CellRow)ulxgCamerasInUse.SelectedRows[0]).Cells[1].Tag as string;
                            CamerasInUseCameraSelected?.Invoke(cameraManufactorId);
                        }
                    }
                }
            }
            catch (Exception)
            {
                /// ignore
            }
        }

        /// <summary>
        /// Entering the in-use grid disables the add button and entering the available grid enables
        /// it; the designer starts the button disabled.
        /// </summary>
        private void CamerasInUseEnter(object sender, EventArgs e)
        {
            btAddCameraToList.Enabled = false;
        }

        private void AvailableCameraEnter(object sender, EventArgs e)
        {
            btAddCameraToList.Enabled = true;
        }

        /// <summary>
        /// Takes the ID of the first selected available camera and raises CameraAdded unless a row
        /// with the same Cells[1].Tag is already in the in-use grid, so one camera is never added
        /// twice. Nothing happens without a subscriber, and a missing selection or a tag that is
        /// not a string throws and is swallowed.
        /// </summary>
        private void AddCameraToListClick(Object sender, EventArgs e)
        {
            try
            {
                // Er der registreret et abonnement på tilføj kamera ?
                if (CameraAdded != null)
                {
                    // Get the selected camera, and get the OID, to add to the In use list
                    string OID = (string) ((CellRow) ulxgAvailableCamera.SelectedRows[0]).Cells[1].Tag;

                    var result = ulxgCamerasInUse.DataRows.Cast<DataRow>().Any(row => row.Cells[1].Tag as string == OID);
                    if (result) return;

                    CameraAdded.Invoke(OID);
                }
            }
            catch (Exception)
            {
                /// ignore
            }
        }

        private void GetCameraList(object sender, EventArgs e)
        {
            GetCamerasFromServer?.Invoke();
        }

        /// <summary>
        /// Raises CameraDeleted with the ID of the first selected in-use row; an empty grid does
        /// nothing.
        /// </summary>
        private void DeleteCameraFromList(object sender, EventArgs e)
        {
            try
            {
                if (ulxgCamerasInUse.DataRows.Count > 0)
                {
                    var userId = ((CellRow)ulxgCamerasInUse.SelectedRows[0]).Cells[1].Tag as string;
                    CameraDeleted?.Invoke(userId);
                }
            }
            catch (Exception)
            {
                /// ignore
            }
        }

        /// <summary>
        /// A drop on the in-use grid does not read the dragged data: it adds whichever available
        /// camera is selected, through the same duplicate check as the add button.
        /// </summary>
        private void ulxgCamerasInUse_DragDrop(object sender, DragEventArgs e)
        {
            AddCameraToListClick(null, EventArgs.Empty);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Clears the grid's selection, then marks each row whose Cells[1].Tag equals the ID,
        /// scrolls to it and makes it both the current and the first visible row; when several rows
        /// match, the last one ends up current. An ID with no match leaves nothing selected.
        /// </summary>
        private void SelectItem(string OID, ULXceedGrid grid)
        {
            if (grid.NumberOfRows > 0)
            {
                grid.ClearSelection();

                foreach (var row in grid.DataRows.Cast<DataRow>().Where(row => row.Cells[1].Tag as string == OID))
                {
                    row.IsSelected = true;
                    grid.ScrollToRow(row);
                    grid.CurrentRow = grid.FirstVisibleRow = row;
                }
            }
        }

        /// <summary>
        /// Adds one in-use row whose cells are built from the ID, the image, the original name and
        /// the second name, then ends the row's edit.
        /// </summary>
        private void CreateCameraInUseRow( Image rowImage, string originalName, string manufacturId, string rentaLioName, ULXceedGrid grid )
        {
            var newRow = grid.CreateAndAddRow(
                                            new DataRowValues(
                                            new DataCellValues(manufacturId, rowImage, originalName, rentaLioName)
                                                    ));

            newRow.EndEdit();
        }

        /// <summary>
        /// Applies the read-only mode, cell navigation, row template and columns from the setup
        /// object, then hides the group-by row and fixes the column header row at 21 pixels high
        /// and vertically centred, with resizing, reordering and sorting turned off.
        /// </summary>
        private void SetupGrid(ULXceedGrid gridControl, ULXceedGridSetup setup)
        {
            gridControl.ReadOnly = setup.ReadOnly;
            gridControl.AllowCellNavigation = setup.AllowCellNavigation;
            gridControl.DataRowTemplate = setup.DataRowTemplate;
            gridControl.InitColumnSetups(setup.UniLockColumns, true, true);

            foreach (Row row in gridControl.FixedHeaderRows)
            {
                if (row is GroupByRow)
                {
                    row.Visible = false;
                }

                if (row is ColumnManagerRow)
                {
                    (row as ColumnManagerRow).AllowColumnResize = false;
                    (row as ColumnManagerRow).AllowColumnReorder = false;
                    (row as ColumnManagerRow).VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;

                    (row as ColumnManagerRow).Height = 21;

                    (row as ColumnManagerRow).AllowSort = false;

                    foreach (var cell in (row as ColumnManagerRow).Cells)
                    {
                        ((ColumnManagerCell)cell).VerticalAlignment = Xceed.Grid.VerticalAlignment.Center;

                    }
                }
            }
        }


        #endregion
    }
}
