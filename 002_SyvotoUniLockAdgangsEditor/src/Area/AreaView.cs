/*
 * Shows the people currently registered in one area, identified by ObjectOID, in three tabs: a
 * sortable grid of everyone, a grid filtered by a name search, and an alphabetical name list,
 * above five tiles that show the latest area events. OnLoad builds both grids from one column
 * setup, subscribes to the event dispatcher and then calls LoadData, which fetches the area
 * summary and the people and turns each person into a view model in m_PersonInAreaViewModelList.
 * After that, live person and area events keep that list, the list view, the recent-event buffer
 * and the count label current; the handlers run on the UI thread through SafeInvoker, and
 * OnClosing unsubscribes them. Clicking a camera icon in a row connects to the camera and opens
 * playback at that row's event time. The move-person and empty-area actions are shown only for
 * ApbSmallArea areas and require Administrate rights.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Area.Dialogs;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.AdgangsEditor.Print.Area;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Syvoto.UniLock.UniLockVideo;
using Xceed.Grid;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.AdgangsEditor.Area
{
    public partial class AreaView : OperatorRightsBase, ILayoutForm
    {
        /// <summary>
        /// Recent area relation events for the five activity tiles, created with size 5. LoadData
        /// seeds it oldest-first and UpdateGridView appends newer events, so the last element is
        /// the newest.
        /// </summary>
        private readonly SlidingBuffer<LDAreaRelationEvent> m_LastAreaRelationEvents = new SlidingBuffer<LDAreaRelationEvent>(5);
        private readonly CameraHelper m_CameraHelper = new CameraHelper();
        /// <summary>
        /// Pixel height that InitGrid applies to each grid's data row template.
        /// </summary>
        private const int DefaultRowHeight = 18;
        /// <summary>
        /// Event time handed from ShowVideoViewerForm to the asynchronous OnConnectCallback, which
        /// opens playback at this moment. Only the time of the most recent request is kept.
        /// </summary>
        private DateTime m_EventTime;

        /// <summary>
        /// Area summary from the server; it decides the title, which toolbar items are visible and
        /// which columns are shown. UpdateArea closes the form when it is null, and most members
        /// read it without a null check.
        /// </summary>
        private LDAreaSummary m_LdAreaSummary;
        /// <summary>
        /// Marquee dialog shown while a camera connects; CloseWaitDialog closes it from the connect
        /// callback.
        /// </summary>
        private WaitModalDialog m_WaitDialog;
        /// <summary>
        /// Search results bound to searchGrid. UpdateFilteredPersonList replaces this list on every
        /// search change.
        /// </summary>
        private BindingList<AreaMonitoringPersonViewModel> m_FilteredPersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>();
        /// <summary>
        /// Master list of everyone in the area, bound to personsGrid. LoadData replaces it, live
        /// events add, update and remove entries, and it is the source for search, printing and
        /// list-view selection.
        /// </summary>
        private BindingList<AreaMonitoringPersonViewModel> m_PersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>();
        private string m_SearchString = "";
        /// <summary>
        /// Cursor saved when the pointer enters a camera cell so it can be restored when the
        /// pointer leaves.
        /// </summary>
        private Cursor m_OldCursor = Cursors.Default;

        /// <summary>
        /// Together with SubObjectType, this is the key used to look up the operator's permission
        /// on the session.
        /// </summary>
        public UniLockObjectType ObjectType { get; set; } = UniLockObjectType.AreaMonitoring;

        public UniLockObjectType SubObjectType { get; set; } = UniLockObjectType.AreaView;

        public AreaView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used with ObjectOID so each area gets its own saved window layout.
        /// </summary>
        public override Int32 WindowNumber { get { return (int)UniLockObjectType.AreaView; } }

        /// <summary>
        /// OID of the shown area. It must be set before OnLoad, because LoadData loads by it and
        /// UpdateViewModel uses it as the key into each person's AreaRelations.
        /// </summary>
        public Int64 ObjectOID { get; set; }

        /// <summary>
        /// Saves grid and splitter state; SetOperatorSettings loads the same three items.
        /// </summary>
        public void GetOperatorSettings(OperatorSettings operatorSettings)
        {
            operatorSettings.SaveGridState(personsGrid);
            operatorSettings.SaveGridState(searchGrid);
            operatorSettings.SaveSplitContainerState(splitContainer1);
        }

        public void SetOperatorSettings(OperatorSettings operatorSettings)
        {
            operatorSettings.LoadGridState(personsGrid);
            operatorSettings.LoadGridState(searchGrid);
            operatorSettings.LoadSplitContainerState(splitContainer1);
            // The collapse arrow is set from the restored splitter state so the icon matches
            // whether the left panel starts hidden.
            buttonCollapse.Image = splitContainer1.Panel1Collapsed
                ? Resources.arrow9x9_2
                : Resources.arrowReverse9x9_2;
        }

        /// <summary>
        /// Rights are checked per action against the session permissions instead, in UpdateToolbar,
        /// MovePerson_Click and EmptyArea_Click.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
        }

        /// <summary>
        /// Replaces the designer's header row and row template with the shared layout and binds the
        /// given list. Both grids go through this method, so every column name used elsewhere
        /// exists in both.
        /// </summary>
        private void InitGrid(ULXceedGrid grid, BindingList<AreaMonitoringPersonViewModel> dataSource)
        {
            grid.FixedHeaderRows.Clear();

            var colManagerRow = new ULColumnManagerRow(21, true, false) { AllowSort = true };
            grid.FixedHeaderRows.Add(colManagerRow);

            grid.DataRowTemplate = DataRowTemplateFactory.Get(true);

            grid.SelectionMode = SelectionMode.MultiExtended;

            // The columns must be created here before the lines below can index them by name.
            grid.InitColumnSetups(GetColumnSetups(), false, false);

            grid.DataSource = dataSource;
            grid.Columns["EventTime"].FormatSpecifier = "yyyy-MM-dd  HH:mm";
            // Newest events are listed first; UpdateGridView depends on this to find the top row
            // after a change.
            grid.Columns["EventTime"].SortDirection = Xceed.Grid.SortDirection.Descending;
            grid.DataRowTemplate.Height = DefaultRowHeight;

            // Must follow the template assignment above, because it styles that template's cells
            // and hooks its selection event.
            SetPassbackRowStyle(grid);
        }

        /// <summary>
        /// Wires the camera handlers to the template's camera cell. Removing each handler before
        /// adding it keeps a single subscription, although this runs on Shown and on every
        /// Activated.
        /// </summary>
        private void RegisterEvents(ULXceedGrid grid)
        {
            var cameraIconCell = grid.DataRowTemplate.Cells["CameraImage"];

            cameraIconCell.Click -= CameraIcon_Click;
            cameraIconCell.Click += CameraIcon_Click;

            cameraIconCell.MouseEnter -= CameraIcon_MouseEnter;
            cameraIconCell.MouseEnter += CameraIcon_MouseEnter;

            cameraIconCell.MouseLeave -= CameraIcon_MouseExit;
            cameraIconCell.MouseLeave += CameraIcon_MouseExit;
        }

        /// <summary>
        /// With exactly one associated camera, this opens playback directly. With several, it
        /// builds a menu at the cursor that has one item per camera OID that resolves, so three
        /// OIDs of which one does not resolve give two items. A null list does nothing, and an
        /// empty list does nothing either, since neither branch matches.
        /// </summary>
        private void CameraIcon_Click(object sender, EventArgs e)
        {
            var cameraCell = sender as DataCell;
            var model = (cameraCell?.ParentRow as DataRow)?.SourceObject as AreaMonitoringPersonViewModel;

            if (model?.AsociatedCameras == null)
                return;

            if (model.AsociatedCameras.Count == 1)
                ShowVideoViewerForm(m_CameraHelper.GetVideoCamera(model.AsociatedCameras[0]), model.EventTime);
            else if (model.AsociatedCameras.Count > 1)
            {
                // The event time travels in the menu's Tag so ToolStripMenuItemClick can read it
                // from the clicked item's owner. The components container owns the menu.
                var clickableMenu = new ContextMenuStrip(components) { Tag = model.EventTime };

                foreach (var cameraOid in model.AsociatedCameras)
                {
                    var camera = m_CameraHelper.GetVideoCamera(cameraOid);

                    if (camera != null)
                    {
                        var cameraItem = new ToolStripMenuItem
                        {
                            Image = Resources.Security_Camera_icon16,
                            Text = camera.UniLockName,
                            Tag = camera
                        };

                        cameraItem.Click += ToolStripMenuItemClick;
                        clickableMenu.Items.Add(cameraItem);
                    }
                }

                clickableMenu.Show(Cursor.Position);
            }
        }

        /// <summary>
        /// Switches to the hand cursor only for rows whose camera list is not null, and saves the
        /// previous cursor first.
        /// </summary>
        private void CameraIcon_MouseEnter(object sender, EventArgs e)
        {
            var cameraCell = sender as DataCell;

            if (cameraCell != null)
            {
                var model = (AreaMonitoringPersonViewModel)(cameraCell.ParentRow as DataRow)?.SourceObject;

                if (model?.AsociatedCameras != null)
                {
                    m_OldCursor = cameraCell.GridControl.Cursor;
                    cameraCell.GridControl.Cursor = Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// Restores the saved cursor under the same condition that changed it on enter, so rows
        /// without cameras leave the cursor alone.
        /// </summary>
        private void CameraIcon_MouseExit(object sender, EventArgs e)
        {
            var cameraCell = sender as Cell;

            if (cameraCell != null)
            {
                var model = (AreaMonitoringPersonViewModel)(cameraCell.ParentRow as DataRow)?.SourceObject;

                if (model?.AsociatedCameras != null)
                    cameraCell.GridControl.Cursor = m_OldCursor;

            }
        }

        /// <summary>
        /// Reads the camera from the item's Tag and the event time from the owning menu's Tag. If
        /// either is missing or of the wrong type, the click is ignored.
        /// </summary>
        private void ToolStripMenuItemClick(object sender, EventArgs e)
        {
            var clickedItem = sender as ToolStripMenuItem;

            if (clickedItem != null)
            {
                var camera = clickedItem.Tag as IVideoCamera;

                if (camera != null)
                {
                    var eventTime = clickedItem.Owner.Tag;

                    if (eventTime is DateTime)
                        ShowVideoViewerForm(camera, (DateTime)eventTime);
                }
            }
        }

        /// <summary>
        /// First checks that the external video components for the camera are present; if one is
        /// missing, it reports this and opens the setup form for the missing object type. Otherwise
        /// it loads the camera's video server, gets a server service from the factory for that
        /// server's manufacturer, and starts an asynchronous connect. A null service shows the
        /// login error instead.
        /// </summary>
        private void ShowVideoViewerForm(IVideoCamera camera, DateTime eventTime)
        {
            if (camera != null)
            {
                UniLockObjectType missingObjectType;

                if (!ExternalVideoComponents.Verify(camera, out missingObjectType))
                {
                    ShowMessageBox(UnilockResources.VideoSurveillanceMissingComponents, null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ShowSetupForm(missingObjectType);
                    return;
                }

                dbVideoServer videoServer;
                ULServiceClient.UniqueInstance.Data.LoadVideoServer(camera.ServerOID, out videoServer);

                var serverService = VideoSurveillanceFactory.GetFactory(videoServer.VideoManufacturer).GetNewVideoServer(videoServer);

                if (serverService != null)
                {
                    // The wait dialog stays open until OnConnectCallback closes it.
                    m_WaitDialog = WaitModalDialog.ShowMarqueeScreenCentered(
                        UnilockResources.Global_UniLockNetTitle,
                        UnilockResources.VideoSurveillanceLogin);

                    m_EventTime = eventTime;

                    ConnectCallbackDelegate connectCallbackDelegate = OnConnectCallback;
                    camera.Connect(serverService, connectCallbackDelegate);
                }
                else
                    ShowMessageBox(String.Format(UnilockResources.VideoSurveillanceLoginError.DefaultEscapeSequences(), UnilockResources.VideoSurveillanceErrorUnspecified.DefaultEscapeSequences()), null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs when the camera connect finishes. It closes the wait dialog, then switches to the
        /// UI thread to either open the video viewer with a controller in Recording mode at
        /// m_EventTime or show the login error.
        /// </summary>
        private void OnConnectCallback(IVideoCamera camera, LoginStatus connected)
        {
            CloseWaitDialog();

            SafeInvoker.Call(new Action(() =>
            {
                if (connected == LoginStatus.Success)
                {
                    var form = WindowManager.ShowChildForm(ChildFormKind.VideoViewerForm);

                    if (form != null)
                    {
                        var controller = new VideoViewerFormController(camera, m_EventTime, VideoPlaybackState.Recording);
                        if (form is VideoViewerForm castForm)
                            castForm.SetController(controller);
                    }
                }
                else
                    ShowMessageBox(String.Format(UnilockResources.VideoSurveillanceLoginError.DefaultEscapeSequences(), UnilockResources.VideoSurveillanceErrorUnspecified.DefaultEscapeSequences()), null, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }), this, null);
        }

        /// <summary>
        /// Clears the field after closing, so a second call does nothing.
        /// </summary>
        private void CloseWaitDialog()
        {
            if (m_WaitDialog != null)
            {
                m_WaitDialog.Close();
                m_WaitDialog = null;
            }
        }

        /// <summary>
        /// Column definitions shared by both grids. The field names must match
        /// AreaMonitoringPersonViewModel properties, since the grids bind to that type, and
        /// InitGrid, SetPassbackRowStyle, RegisterEvents and UpdateColumnVisibility look the
        /// columns up by these names. Only the last column uses Fill sizing.
        /// </summary>
        private List<ULXceedColumn> GetColumnSetups()
        {
            IULXceedGridSetupFactory setupFactory = new ULXceedGridSetupFactory();

            return new List<ULXceedColumn>
                {
                    setupFactory.ColumnFactory.GetTextColumn(
                        "Name",
                        AdgangsEditorResources.AreaView_GetColumnSetups_Person,
                        Xceed.Grid.SortDirection.None,
                        ColumnSizeType.Fixed,
                        200,
                        100,
                        0),
                    setupFactory.ColumnFactory.GetTextColumn(
                        "EventPassbackMessage",
                        AdgangsEditorResources.AreaView_GetColumnSetups_Passback,
                        Xceed.Grid.SortDirection.None,
                        ColumnSizeType.Fixed,
                        130,
                        50,
                        1),
                    setupFactory.ColumnFactory.GetTextColumn(
                        "StayExpirationTimeDisplayValue",
                        AdgangsEditorResources.AreaView_GetColumnSetups_Udløbstid,
                        Xceed.Grid.SortDirection.None,
                        ColumnSizeType.Fixed,
                        110,
                        50,
                        2),
                    setupFactory.ColumnFactory.GetTextColumn(
                        "EventTime",
                        AdgangsEditorResources.AreaView_GetColumnSetups_Sidst_set,
                        Xceed.Grid.SortDirection.None,
                        ColumnSizeType.Fixed,
                        110,
                        100,
                        3),
                    setupFactory.ColumnFactory.GetIconColumn(
                        "CameraImage",
                        4),
                    setupFactory.ColumnFactory.GetTextColumn(
                        "EventCauseName",
                        AdgangsEditorResources.AreaView_GetColumnSetups_K_punkt,
                        Xceed.Grid.SortDirection.None,
                        ColumnSizeType.Fill,
                        100,
                        50,
                        5)
                };
        }

        /// <summary>
        /// Shows passback text in red, including in the hot style, and sets the grid's error
        /// display to steady red text on a transparent back. DataRowTemplate_IsSelectedChanged
        /// gives selected rows a non-empty ErrorDescription on that cell, so the error colours
        /// apply to the selected rows.
        /// </summary>
        private void SetPassbackRowStyle(ULXceedGrid grid)
        {
            grid.DataRowTemplate.Cells["EventPassbackMessage"].ForeColor = System.Drawing.Color.Red;
            grid.DataRowTemplate.Cells["EventPassbackMessage"].HotVisualStyle.ForeColor = System.Drawing.Color.Red;

            grid.ErrorBlinkStyle = ErrorBlinkStyle.NeverBlink;
            grid.ErrorForeColor = System.Drawing.Color.Red;
            grid.ErrorBackColor = System.Drawing.Color.Transparent;
            grid.ErrorBehaviors = ErrorBehaviors.DisplayWhenVisible;
            grid.DataRowTemplate.IsSelectedChanged += DataRowTemplate_IsSelectedChanged;
        }


        /// <summary>
        /// A non-empty description switches on error display for the cell, and an empty one
        /// switches it off, so only selected rows carry it.
        /// </summary>
        private void DataRowTemplate_IsSelectedChanged(object sender, EventArgs e)
        {
            var dataRow = sender as DataRow;
            var cell = dataRow?.Cells["EventPassbackMessage"];
            if (cell != null)
                cell.ErrorDescription = dataRow.IsSelected ? "Dummy Error" : "";
        }

        /// <summary>
        /// Loads the summary first; if UpdateArea finds it null, the form has closed and nothing
        /// else runs. Otherwise it rebuilds the master list, seeds the recent-event buffer, fills
        /// the list view and refreshes the tiles, the count label and the columns.
        /// </summary>
        private void LoadData()
        {
            ULServiceClient.UniqueInstance.Data.Load_LDAreaOverview(ObjectOID, out m_LdAreaSummary);

            if (UpdateArea())
            {
                List<LDAreaMonitoringPerson> personList;

                ULServiceClient.UniqueInstance.Data.Load_PeopleInArea(out personList, ObjectOID);

                var monitoringPersonViewModels = personList.Select(InitNewViewModel).ToList();

                // Replaces the master list rather than changing it, so personsGrid is rebound to
                // the new instance.
                m_PersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>(monitoringPersonViewModels);
                personsGrid.DataSource = m_PersonInAreaViewModelList;

                // Takes the five newest people and adds them oldest-first. For example, times 9,
                // 10, 11, 12, 13 and 14 give the top five 14 down to 10, which are added as 10 up
                // to 14, so the newest ends up last in the buffer.
                foreach (var person in m_PersonInAreaViewModelList
                    .OrderByDescending(p => p.EventTime)
                    .Take(5)
                    .Reverse())
                {
                    if (person.SourceObject != null)
                        m_LastAreaRelationEvents.Add(person.SourceObject.LastEvent);
                }

                // The list view items carry each person's OID in Tag; GetSelectedPeople and
                // UpdateListView match items by it.
                var itemsToAdd = monitoringPersonViewModels
                    .OrderBy(model => model.Name)
                    .Select(model => new ListViewItem { Text = model.Name, Tag = model.OID })
                    .ToArray();

                listView1.Clear();
                listView1.Items.AddRange(itemsToAdd);

                UpdatePersonActivityViews();

                UpdatePersonCountLabel();

                UpdateColumnVisibility(personsGrid);
                UpdateColumnVisibility(searchGrid);
            }
        }

        /// <summary>
        /// Applies the summary to the window title, to the visibility of the move and empty actions
        /// and context menu (shown only for ApbSmallArea), and to the column visibility. It returns
        /// false and closes the form when no summary is loaded.
        /// </summary>
        private bool UpdateArea()
        {
            var success = false;

            if (m_LdAreaSummary != null)
            {
                Text = m_LdAreaSummary.Name;

                toolStripButtonMovePerson.Visible = m_LdAreaSummary.AreaType == LDAreaTypeEnum.ApbSmallArea;
                toolStripButtonEmptyArea.Visible = m_LdAreaSummary.AreaType == LDAreaTypeEnum.ApbSmallArea;

                personsGrid.ContextMenuStrip = m_LdAreaSummary.AreaType == LDAreaTypeEnum.ApbSmallArea ? movePeopleContextMenuStrip : null;
                searchGrid.ContextMenuStrip = m_LdAreaSummary.AreaType == LDAreaTypeEnum.ApbSmallArea ? movePeopleContextMenuStrip : null;

                UpdateColumnVisibility(personsGrid);
                UpdateColumnVisibility(searchGrid);

                success = true;
            }
            else
                Close();

            return success;
        }

        /// <summary>
        /// Changes a column's Visible only when it differs from the target value. The expiration
        /// column shows when the AreaMonitoringAvailable license is absent or when the summary asks
        /// for maximum stay time. The camera column needs both the video license and active camera
        /// associations. m_LdAreaSummary must not be null here.
        /// </summary>
        private void UpdateColumnVisibility(ULXceedGrid grid)
        {
            var passbackColumn = grid.Columns["EventPassbackMessage"];
            if (passbackColumn.Visible != m_LdAreaSummary.ShowAreaPassback)
                passbackColumn.Visible = m_LdAreaSummary.ShowAreaPassback;

            var expirationColumnVisible = !ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.AreaMonitoringAvailable, false) || m_LdAreaSummary.ShowMaximumStayTime;
            var expirationColumn = grid.Columns["StayExpirationTimeDisplayValue"];
            if (expirationColumn.Visible != expirationColumnVisible)
                expirationColumn.Visible = expirationColumnVisible;

            bool displayCameraColumn = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.VideoSurveillanceAvailable, false) &&
                                       m_CameraHelper.HasActiveCameraAssociations();
            var cameraColumn = grid.Columns["CameraImage"];
            if (cameraColumn.Visible != displayCameraColumn)
                cameraColumn.Visible = displayCameraColumn;
        }

        /// <summary>
        /// Reverses the buffer so the newest event goes to the first tile. With fewer than five
        /// events, ElementAtOrDefault passes null to the remaining tiles.
        /// </summary>
        private void UpdatePersonActivityViews()
        {
            var lastAreaRelationEvents = m_LastAreaRelationEvents.Reverse().ToArray();
            personActivityControl1.UpdateView(lastAreaRelationEvents.ElementAtOrDefault(0));
            personActivityControl2.UpdateView(lastAreaRelationEvents.ElementAtOrDefault(1));
            personActivityControl3.UpdateView(lastAreaRelationEvents.ElementAtOrDefault(2));
            personActivityControl4.UpdateView(lastAreaRelationEvents.ElementAtOrDefault(3));
            personActivityControl5.UpdateView(lastAreaRelationEvents.ElementAtOrDefault(4));
        }

        /// <summary>
        /// Sets the OID once and then fills the rest through UpdateViewModel, which the live
        /// updates reuse.
        /// </summary>
        private AreaMonitoringPersonViewModel InitNewViewModel(LDAreaMonitoringPerson person)
        {
            var areaMonitoringPersonViewModel = new AreaMonitoringPersonViewModel()
            {
                OID = person.OID
            };

            UpdateViewModel(areaMonitoringPersonViewModel, person);

            return areaMonitoringPersonViewModel;
        }

        /// <summary>
        /// Copies the person's fields and the fields of their relation to this area. The indexer
        /// requires that the person has an entry for ObjectOID; UpdateGridView checks with
        /// TryGetValue before it calls this.
        /// </summary>
        private void UpdateViewModel(AreaMonitoringPersonViewModel areaMonitoringPersonViewModel, LDAreaMonitoringPerson person)
        {
            areaMonitoringPersonViewModel.SourceObject = person;
            areaMonitoringPersonViewModel.Name = person.Name;
            areaMonitoringPersonViewModel.AreaNames = person.GetAreaRelationsDisplayString();

            var areaRelationEvent = person.AreaRelations[ObjectOID];
            // The passback message shows only when the event is a passback and is also marked to
            // be shown in the view; otherwise the cell is empty.
            areaMonitoringPersonViewModel.EventPassbackMessage = areaRelationEvent.ShowPassbackInView && areaRelationEvent.IsPassback
                    ? AdgangsEditorResources.AreaView_UpdateViewModel_Anti_passback_overtrådt
                    : "";
            areaMonitoringPersonViewModel.EventCauseOID = areaRelationEvent.EventCauseOID;
            areaMonitoringPersonViewModel.EventCauseName = areaRelationEvent.EventCauseName;
            areaMonitoringPersonViewModel.EventTime = areaRelationEvent.EventTime;
            areaMonitoringPersonViewModel.StayExpirationTime = areaRelationEvent.StayExpirationTime;

            // Resolves the cameras linked to the event's cause. CameraIcon_Click and the cursor
            // handlers read this list.
            areaMonitoringPersonViewModel.AsociatedCameras = m_CameraHelper.GetAssociationsCameras(areaRelationEvent.EventCauseOID);
        }

        /// <summary>
        /// The grids are built before LoadData, because loading and UpdateColumnVisibility index
        /// the columns by name. The event subscriptions are added before the initial load, and the
        /// saved window layout is applied last.
        /// </summary>
        protected override void OnLoad(EventArgs eventArgs)
        {
            base.OnLoad(eventArgs);

            InitGrid(personsGrid, m_PersonInAreaViewModelList);
            InitGrid(searchGrid, m_FilteredPersonInAreaViewModelList);

            UpdateToolbar();

            ULServiceClient.UniqueInstance.EventDispatcher.PersonInAreaChanged += EventDispatcher_PersonInAreaChanged;
            ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged += EventDispatcher_AreaViewChanged;

            LoadData();

            WindowManager.LoadWindowLayout(WindowNumber, ObjectOID);
        }

        /// <summary>
        /// Processes pending messages so the form finishes showing before the camera handlers are
        /// hooked and the license restriction is applied.
        /// </summary>
        private void AreaView_Shown(object sender, EventArgs e)
        {
            Application.DoEvents();
            RegisterEvents(personsGrid);
            RegisterEvents(searchGrid);
            AdjustLicense();
        }

        /// <summary>
        /// Hooks the camera handlers again on every activation; RegisterEvents removes them first,
        /// so they are never attached twice.
        /// </summary>
        private void AreaView_Activated(object sender, EventArgs e)
        {
            RegisterEvents(personsGrid);
            RegisterEvents(searchGrid);
        }

        /// <summary>
        /// Enables both area actions only for Administrate rights. Without them, the missing-right
        /// message is wrapped around each button's existing text. This runs once from OnLoad, so
        /// the text is wrapped only once.
        /// </summary>
        protected void UpdateToolbar()
        {
            toolStripButtonEmptyArea.Enabled = OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Administrate;
            toolStripButtonMovePerson.Enabled = OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Administrate;

            if (!toolStripButtonEmptyArea.Enabled)
            {
                toolStripButtonEmptyArea.Text = String.Format(AdgangsEditorResources.Area_UpdateToolbar__0_Mangler_operatør_rettighed, toolStripButtonEmptyArea.Text);
                toolStripButtonMovePerson.Text = String.Format(AdgangsEditorResources.Area_UpdateToolbar__0_Mangler_operatør_rettighed, toolStripButtonMovePerson.Text);
            }
        }

        /// <summary>
        /// Unsubscribes from the shared dispatcher so it stops calling into this form after close.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            if (ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.PersonInAreaChanged -= EventDispatcher_PersonInAreaChanged;
                ULServiceClient.UniqueInstance.EventDispatcher.AreaViewChanged -= EventDispatcher_AreaViewChanged;
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Checks the permission again at click time and passes the selection from the active tab
        /// to the RemovePerson dialog.
        /// </summary>
        private void MovePerson_Click(object sender, EventArgs e)
        {
            if (OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Administrate)
            {
                var selectedPeople = GetSelectedPeople();

                var removePerson = new RemovePerson
                {
                    PersonList = selectedPeople,
                    LdAreaSummary = m_LdAreaSummary,
                    Owner = this
                };
                removePerson.ShowDialog();
            }
            else
            {
                UMessageBox.Show(AdgangsEditorResources.Global_NoRightsForThis, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Collects the selection from the control on the active tab: tab 0 reads personsGrid, tab
        /// 1 reads searchGrid, and tab 2 maps the list view OIDs back to the master list. Any other
        /// index gives an empty list.
        /// </summary>
        private List<AreaMonitoringPersonViewModel> GetSelectedPeople()
        {
            var selectedPeople = new List<AreaMonitoringPersonViewModel>();

            var tabIndex = tabControl1.SelectedIndex;

            if (tabIndex == 0)
            {
                foreach (var row in personsGrid.SelectedRows.OfType<DataRow>())
                {
                    if (row.SourceObject is AreaMonitoringPersonViewModel viewModel)
                        selectedPeople.Add(viewModel);
                }
            }
            else if (tabIndex == 1)
            {
                foreach (var row in searchGrid.SelectedRows.OfType<DataRow>())
                {
                    if (row.SourceObject is AreaMonitoringPersonViewModel viewModel)
                        selectedPeople.Add(viewModel);
                }
            }
            else if (tabIndex == 2)
            {
                // Only Tags that are long OIDs are kept, and they are matched against the master
                // list.
                var selectedListViewItemOIDList = listView1.SelectedItems.OfType<ListViewItem>()
                                                           .Select(i => i.Tag).OfType<long>().ToList();

                selectedPeople.AddRange(m_PersonInAreaViewModelList.Where(p => selectedListViewItemOIDList.Contains(p.OID)));
            }

            return selectedPeople;
        }

        /// <summary>
        /// Checks the permission again at click time before opening the EmptyArea dialog for the
        /// current summary.
        /// </summary>
        private void EmptyArea_Click(object sender, EventArgs e)
        {
            if (OperatorSession.CurrentSession.Permissions.GetForObject(ObjectType, SubObjectType) == AccessRight.Administrate)
            {
                var emptyArea = new EmptyArea
                {
                    LdAreaSummary = m_LdAreaSummary,
                    Owner = this
                };
                emptyArea.ShowDialog();
            }
            else
            {
                UMessageBox.Show(AdgangsEditorResources.Global_NoRightsForThis, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reacts only to events for this area. A modify replaces the summary and applies it again;
        /// if the new summary is null, UpdateArea closes the form. A delete closes the form.
        /// </summary>
        private void EventDispatcher_AreaViewChanged(AreaViewChanged areaViewChange)
        {
            SafeInvoker.Call(new Action(() =>
            {
                if (areaViewChange.OID == ObjectOID)
                {
                    if (areaViewChange.ObjectState == ObjectChangedEvent.ModifyObject)
                    {
                        m_LdAreaSummary = areaViewChange.AreaSummary;
                        UpdateArea();

                        UpdatePersonActivityViews();
                    }
                    else if (areaViewChange.ObjectState == ObjectChangedEvent.DeleteObject)
                        Close();
                }
            }), this);
        }

        /// <summary>
        /// Updates the grid first, because that step also feeds the recent-event buffer that the
        /// tiles then read.
        /// </summary>
        private void EventDispatcher_PersonInAreaChanged(AreaMonitoringPersonChanged areaMonitoringPersonChange)
        {
            SafeInvoker.Call(new Action(() =>
            {
                UpdateGridView(areaMonitoringPersonChange);
                UpdateListView(areaMonitoringPersonChange);
                UpdatePersonActivityViews();

                UpdatePersonCountLabel();
            }), this);
        }

        /// <summary>
        /// When camera links change, reloads the associations, recomputes each person's cameras,
        /// and rechecks whether the camera column should show.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, Int64 oid, String objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            if (objectType == UniLockObjectType.CCTVCameraLinkings)
            {
                m_CameraHelper.ReloadCameraAsociations();

                foreach (var model in m_PersonInAreaViewModelList)
                {
                    model.AsociatedCameras = m_CameraHelper.GetAssociationsCameras(model.EventCauseOID);
                }

                UpdateColumnVisibility(personsGrid);
                UpdateColumnVisibility(searchGrid);
            }
        }

        /// <summary>
        /// New and modified persons are added or renamed, matched by the OID in Tag. Deleted
        /// persons are removed. A person who has left the area is handled only through the delete
        /// event here.
        /// </summary>
        private void UpdateListView(AreaMonitoringPersonChanged areaMonitoringPersonChange)
        {
            var existingItem = listView1.Items.OfType<ListViewItem>().FirstOrDefault(i => (long)i.Tag == areaMonitoringPersonChange.AreaMonitoringPerson.OID);

            if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.NewObject ||
                areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.ModifyObject)
            {
                if (existingItem == null)
                    listView1.Items.Add(new ListViewItem { Text = areaMonitoringPersonChange.AreaMonitoringPerson.Name, Tag = areaMonitoringPersonChange.AreaMonitoringPerson.OID });
                else
                    existingItem.Text = areaMonitoringPersonChange.AreaMonitoringPerson.Name;
            }

            if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.DeleteObject && existingItem != null)
                listView1.Items.Remove(existingItem);
        }

        /// <summary>
        /// Notes first whether the top sorted row is showing, so the view can return to the new top
        /// row after the change. A new or modified person keeps or gains a row only while their
        /// AreaRelations contain this area; otherwise the row is removed.
        /// </summary>
        private void UpdateGridView(AreaMonitoringPersonChanged areaMonitoringPersonChange)
        {
            var firstRowActive = personsGrid.DataRows.Count > 0 && personsGrid.FirstVisibleRow == personsGrid.GetSortedDataRows(false)[0];

            var updatePerson = m_PersonInAreaViewModelList.FirstOrDefault(a => a.OID == areaMonitoringPersonChange.AreaMonitoringPerson.OID);

            if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.NewObject ||
                areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.ModifyObject)
            {
                LDAreaRelationEvent updatePersonAreaRelation;

                if (areaMonitoringPersonChange.AreaMonitoringPerson.AreaRelations.TryGetValue(ObjectOID, out updatePersonAreaRelation))
                {
                    if (updatePerson == null)
                        m_PersonInAreaViewModelList.Add(InitNewViewModel(areaMonitoringPersonChange.AreaMonitoringPerson));
                    else
                        UpdateViewModel(updatePerson, areaMonitoringPersonChange.AreaMonitoringPerson);

                    // A new event is appended unless it belongs to the same person as the newest
                    // buffered event and is not newer than it. For example, a repeat of that
                    // person's 10:00 event is skipped, while their 10:05 event, or any event of
                    // another person, is added.
                    var personKeyKort = m_LastAreaRelationEvents.LastOrDefault();

                    if (updatePersonAreaRelation.PersonOID != personKeyKort?.PersonOID || updatePersonAreaRelation.EventTime > personKeyKort.EventTime)
                        m_LastAreaRelationEvents.Add(updatePersonAreaRelation);
                }
                else if (updatePerson != null)
                    m_PersonInAreaViewModelList.Remove(updatePerson);
            }

            if (areaMonitoringPersonChange.ObjectState == ObjectChangedEvent.DeleteObject && updatePerson != null)
                m_PersonInAreaViewModelList.Remove(updatePerson);

            if (firstRowActive && personsGrid.DataRows.Count > 0)
            {
                personsGrid.GetSortedDataRows(false)[0].BringIntoView();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Counts the rows of whichever control the active tab shows: the two grids or the list
        /// view.
        /// </summary>
        private void UpdatePersonCountLabel()
        {
            var index = tabControl1.SelectedIndex;
            var numberOfPeople = 0;
            if (index == 0)
                numberOfPeople = personsGrid.NumberOfRows;
            if (index == 1)
                numberOfPeople = searchGrid.NumberOfRows;
            if (index == 2)
                numberOfPeople = listView1.Items.Count;

            toolStripStatusLabelPersonCount.Text = String.Format(AdgangsEditorResources.AreaView_UpdatePersonCountLable__0__Personer, numberOfPeople);
        }

        private void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePersonCountLabel();
        }

        /// <summary>
        /// The search dialog is modeless; each change to its search string refilters through
        /// SearchDialog_PropertyChanged.
        /// </summary>
        private void toolStripSearchButton_Click(object sender, EventArgs e)
        {
            var search = new BasicSearch
            {
                Text = String.Format(AdgangsEditorResources.AreaView_toolStripSearchButton_Click_Søgning_i__0_, m_LdAreaSummary.Name),
                Owner = this
            };

            search.Show();

            search.PropertyChanged += SearchDialog_PropertyChanged;
        }

        /// <summary>
        /// Only changes to SearchString trigger a refilter; other property changes are ignored.
        /// </summary>
        private void SearchDialog_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BasicSearch.SearchString))
            {
                m_SearchString = ((BasicSearch)sender).SearchString;
                UpdateFilteredPersonList();
            }
        }

        /// <summary>
        /// Switches to the search tab, then rebuilds the results from the master list with a
        /// case-insensitive, culture-aware name match and rebinds searchGrid. The results stay as a
        /// snapshot until the next search change.
        /// </summary>
        private void UpdateFilteredPersonList()
        {
            if (tabControl1.SelectedIndex != 1)
                tabControl1.SelectTab(1);

            m_FilteredPersonInAreaViewModelList.Clear();
            m_FilteredPersonInAreaViewModelList = new BindingList<AreaMonitoringPersonViewModel>(
                m_PersonInAreaViewModelList.Where(
                    p => p.Name.Contains(m_SearchString, StringComparison.CurrentCultureIgnoreCase)).ToList());

            searchGrid.DataSource = m_FilteredPersonInAreaViewModelList;

            UpdatePersonCountLabel();
        }

        /// <summary>
        /// Prints a copy of the current master list together with the area summary.
        /// </summary>
        private void Print_Click(object sender, EventArgs e)
        {
            var areaPrint = new AreaPrint
            {
                AreaSummary = m_LdAreaSummary,
                PeopleInArea = m_PersonInAreaViewModelList.ToList(),
                Owner = this
            };
            areaPrint.ShowDialog();
        }

        /// <summary>
        /// Toggles the left activity panel and flips the arrow to match, as SetOperatorSettings
        /// does after loading the layout.
        /// </summary>
        private void ButtonCollapse_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;

            buttonCollapse.Image = splitContainer1.Panel1Collapsed
                ? Resources.arrow9x9_2
                : Resources.arrowReverse9x9_2;
        }

        /// <summary>
        /// With the AreaMonitoringAvailable license, the panel shows at Write level. Without it,
        /// the panel is hidden behind the license message and the collapse button is moved down to
        /// a top of 35.
        /// </summary>
        private void AdjustLicense()
        {
            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.AreaMonitoringAvailable, false))
            {
                accessRestrictablePanel1.DisplayRight = PageRight.Write;
            }
            else
            {
                buttonCollapse.Top = 35;
                accessRestrictablePanel1.LicenseMessage = AdgangsEditorResources.Area_Missing_License_Message;
                accessRestrictablePanel1.WindowManager = WindowManager;
                accessRestrictablePanel1.DisplayRight = PageRight.Hide;
            }
        }
    }
}
