/*
 * Shows activity-log search results in a grid for four search kinds: polling, operator, unused
 * keys and rarely used keys. From that grid the operator can print, re-sort and prune rows, or
 * delete the people behind them. A toolbar click sets m_LogInfo.Kind and opens that kind's search
 * form; choosing Search starts an asynchronous server search. Progress events append entries to
 * m_Logs, and the completion handler turns them into m_PrintableLogs, sorts them and fills the
 * grid. Person deletion is a second asynchronous task whose progress reports collect deleted OIDs,
 * removed from the view on completion. Poller rows linked to cameras can open a video viewer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Controls;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.AdgangsEditor.Print.LogSearch;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance;
using Syvoto.UniLock.AdgangsEditor.VideoSurveillance.VideoViewing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.AsyncTasks;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.AsyncTasks;
using Syvoto.UniLock.Common.Types.AsyncTasks.AsyncTaskStarted;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ProgressEvents;
using Syvoto.UniLock.Common.Types.VideoSurveillance;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.UniLockVideo;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public partial class LogViewer : OperatorRightsBase, IPositionedForm, IULForm, IOperatorRights
    {
        /// <summary>
        /// Row caps passed to the polling and operator search configs through GetLogsMaxCount;
        /// FillView warns when a result reaches the cap.
        /// </summary>
        private const int MaxCountPollingLogs = 10000;
        private const int MaxCountOperatorLogs = 1000;
        /// <summary>
        /// Progress value reported just before the server search starts; GetLogData also uses it
        /// after building the search config.
        /// </summary>
        private const int InitialIncrement = 30;

        /// <summary>
        /// Stored in the Tag of each toolbar button by TagButtons and copied into the overview
        /// drop-down items, so one click handler can tell the commands apart.
        /// </summary>
        private enum LogObjectTypes
        {
            None,
            Print,
            PollerLog,
            OperatorLog,
            InvalidKeysLog,
            RareKeys,
            RemoveLog,
            RefreshView,
            DeletePersons
        }

        /// <summary>
        /// Built in the constructor from WindowManager; JumpToSelectedObject uses it to open the
        /// object a double-clicked cell refers to.
        /// </summary>
        private readonly PageChanger m_PageChanger;
        private readonly IAsyncTaskStarter m_AsyncTaskStarter;

        /// <summary>
        /// Person OIDs picked for deletion, each mapped to its grid row. CollectSelectedObjects
        /// fills it, and HandleDeleteObjectsProgress reads it to find rows for reported OIDs.
        /// </summary>
        private readonly SortedList<long, DataGridViewRow> m_SelectedObjects;
        /// <summary>
        /// Subset of m_SelectedObjects that the server reported as deleted. RemoveDeletedObjects
        /// drops these rows from the view; the completion handler then clears both lists.
        /// </summary>
        private readonly SortedList<long, DataGridViewRow> m_DeletedObjects;

        /// <summary>
        /// One search form per search kind, built in OnLoad. ShowSearchCriteria looks a form up by
        /// m_LogInfo.Kind, and ObjectHasChanged marks every form's combos dirty.
        /// </summary>
        private Dictionary<LogSearchKind, Log> m_DicSearchForms;
        private Form_ProgressInfo m_SearchProgress;
        /// <summary>
        /// Holds the grid's column setup and the kind currently shown. A LogKindChanged handler
        /// added in OnLoad keeps its Kind in step with m_LogInfo.Kind.
        /// </summary>
        private LogGridControlInfo m_CurrentView;
        private readonly Image m_CameraIcon = Resources.Security_Camera_icon16;
        private IListUINavigator m_ListNavigator;

        /// <summary>
        /// Search settings shared by reference with the four search forms and the print form, so
        /// edits made in a search dialog are what GetLogData reads.
        /// </summary>
        private ULLogInfo m_LogInfo;
        /// <summary>
        /// Set by ForceClose so OnClosing skips saving the window layout.
        /// </summary>
        private bool m_ForcedToClose;
        /// <summary>
        /// Raw entries gathered by search progress events; GetPrintableLog turns them into
        /// m_PrintableLogs once the search completes.
        /// </summary>
        private List<dbLogEntry> m_Logs;
        /// <summary>
        /// Sort direction and column index shared by SetDefaultGlyph, SetGlyph and SortLogData; the
        /// header glyph and the data sort read the same pair.
        /// </summary>
        private SortOrder m_SortOrder;
        private int m_ColumnIndex;
        /// <summary>
        /// Cursor chosen when the mouse enters a cell, applied on each mouse move over the grid.
        /// </summary>
        private Cursor m_Cursor;
        /// <summary>
        /// Maps a control point OID to the OIDs of its cameras. It is left empty when the licence
        /// lacks video surveillance, so no row gets a camera cell.
        /// </summary>
        private SortedList<long, List<long>> m_ControlpointCameraAssociations;
        /// <summary>
        /// Cache of camera objects keyed by camera OID, filled by GetVideoCamera. On close it is
        /// walked to log out servers of connected cameras.
        /// </summary>
        private SortedList<long, IVideoCamera> m_LoadedVideoCameras;

        /// <summary>
        /// Rows removed from the current result since the last search, passed to the print form.
        /// GetLogData resets it to zero.
        /// </summary>
        private int m_NumberOfLogsRemoved;
        private string m_ObjectDescription;

        private SearchOperator m_SearchOperator;
        private SearchPoller m_SearchPoller;
        private SearchRareKeys m_SearchRareKeys;
        private SearchInvalidKeys m_SearchInvalidKeys;
        private WaitModalDialog m_WaitDialog;
        private DateTime m_EventTime;
        /// <summary>
        /// Wrapped log entries in display order. Row i of the grid is built from element i, so
        /// every removal takes out the same index here and in the grid.
        /// </summary>
        private List<IPrintableLog> m_PrintableLogs;
        /// <summary>
        /// Non-null only while a search task runs: set by the out parameter of Start, cleared in
        /// HandleActivityLogSearchCompleted. CancelSearch does nothing when it is null.
        /// </summary>
        private AsyncTaskCancellation m_ActivityLogSearchCancellation;

        /// <summary>
        /// PrepareLogView needs logGrid from InitializeComponent, so it runs after it. Layout is
        /// suspended around the setup and resumed once the page changer exists.
        /// </summary>
        public LogViewer()
        {
            InitializeComponent();

            ObjectType = UniLockObjectType.LogViewer;
            SubObjectType = UniLockObjectType.Person;

            logGrid.Dock = DockStyle.Fill;
            m_AsyncTaskStarter = new AsyncTaskStarter();
            m_SelectedObjects = new SortedList<long, DataGridViewRow>();
            m_DeletedObjects = new SortedList<long, DataGridViewRow>();

            SuspendLayout();
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            Text = AdgangsEditorResources.LogViewer_TitleDefault;
            PrepareLogView();
            m_PageChanger = new PageChanger(WindowManager);

            ResumeLayout();
        }

        public override event Action<IOperatorRights> FormLoaded;
        /// <summary>
        /// Key used to load and save this window's layout in OnLoad and OnClosing.
        /// </summary>
        public override int WindowNumber => 100;

        /// <summary>
        /// Setting the flag before closing makes OnClosing skip saving the layout; the rest of the
        /// closing steps still run.
        /// </summary>
        public override void ForceClose()
        {
            m_ForcedToClose = true;
            CloseForm();
        }

        public UniLockObjectType ObjectType { get; set; }

        public UniLockObjectType SubObjectType { get; set; }

        #region Interface Implementations


        #region IOperatorRights Members


        /// <summary>
        /// NoAccess and None remove every control from the form. Restricted disables the toolbar
        /// and grid and moves the grid down. For every right, including ReadWrite, the grid is
        /// undocked and anchored on all sides. A PageRightsInfo is then added to the lower panel,
        /// showing ChangesDisallowed for no access and ReadWrite otherwise.
        /// </summary>
        public void SetOperatorRights(AccessRight accessRight)
        {
            if (accessRight == AccessRight.NoAccess || accessRight == AccessRight.None)
            {
                Controls.Clear();
            }
            else if (accessRight == AccessRight.Restricted)
            {
                mainToolstrip.Enabled = false;
                logGrid.Enabled = false;
                logGrid.Top += 25; // Under toolbar
            }

            logGrid.Dock = DockStyle.None;
            logGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            
            PageRightsInfo rightInfo = new PageRightsInfo
            {
                Visible = true,
                Left = 17,
                CurrentDisplayRight = accessRight == AccessRight.NoAccess || accessRight == AccessRight.None ? PageRight.ChangesDisallowed : PageRight.ReadWrite
            };
            
            splitContainer1.Panel2.Controls.Add(rightInfo);
        }

        #endregion

        #endregion
        /// <summary>
        /// Builds one grid row from a printable log, picking a cell class per column from the log's
        /// value type. Columns of other types keep the cells made by CreateCells. A date/time
        /// column of a log with ShowImage gets a camera-icon cell instead of text, and that column
        /// is made unsortable. For the two key-based log kinds, the row Tag holds the person OID;
        /// CollectSelectedObjects later reads it to find deletion candidates.
        /// </summary>
        public void AddLogToGrid(IPrintableLog printableLog)
        {
            if (printableLog != null)
            {
                DataGridViewRow newrow = new DataGridViewRow();
                newrow.CreateCells(logGrid);
                var columnCount = printableLog.ColumnCount;

                for (int i = 0; i < columnCount; i++)
                {
                    LogValueType type = printableLog.GetColumnType(printableLog.LogColumnFromIndex(i));
                    if (type == LogValueType.Number)
                    {
                        newrow.Cells[i] = new DataGridViewTextBoxCell();
                    }
                    else if (type == LogValueType.Text)
                    {
                        newrow.Cells[i] = new CustomDataGridViewTextBoxCell(false, false, false, true);
                    }   
                    else if (type == LogValueType.DateAndTime)
                    {

                        if (printableLog.ShowImage)
                        {
                            newrow.Cells[i] = new CustomDataGridViewImageCell(false, false, true, true);
                   
                            newrow.Cells[i].Value = m_CameraIcon;
                            // Setting NotSortable here makes SetGlyph return early for this column
                            // and the header click handler skip it.
                            logGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        else
                        {
                            newrow.Cells[i] = new CustomDataGridViewTextBoxCell(false, false, true, true);
                            
                        }
                    }

                    // A camera cell holds only the icon; every other cell gets its column value
                    // and tag.
                    if (!(newrow.Cells[i] is CustomDataGridViewImageCell))
                    {
                        newrow.Cells[i].Value = printableLog.GetColumn(printableLog.LogColumnFromIndex(i));
                        newrow.Cells[i].Tag = printableLog.GetTagValue(printableLog.LogColumnFromIndex(i));
                    }
                }

                // Only rarely-used and unused key rows get a person OID tag. Other rows keep a
                // null Tag and can never be selected for person deletion.
                if (printableLog is PrintabelRarelyUsedKeysLog)
                {
                    newrow.Tag = ((PrintabelRarelyUsedKeysLog)printableLog).GetPersonOID();
                }
                else if (printableLog is PrintableUnusedKeysLog)
                {
                    newrow.Tag = ((PrintableUnusedKeysLog) printableLog).GetPersonOID();
                }

                logGrid.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// After the base handling, a change to any object type that ChangeTypeValid accepts marks
        /// every search form's combos dirty. It relies on m_DicSearchForms, which OnLoad builds.
        /// </summary>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            if (ChangeTypeValid(objectType))
            {
                foreach (KeyValuePair<LogSearchKind, Log> context in m_DicSearchForms)
                {
                    context.Value.CombosDirty = true;
                }
            }
        }

        /// <summary>
        /// On a database reconnect, handlers are removed before being added again. Removing first
        /// keeps the same handler from being registered twice on the event dispatcher. Exceptions
        /// are only traced.
        /// </summary>
        internal override void OnNewConnectionState(ULServiceType service, bool connected)
        {
            try
            {
                if (service == ULServiceType.ULDatabase && connected)
                {
                    UnsubscribeToEvents();
                    SubscribeToEvents();
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("LogViewer::OnNewConnectionState  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// The order of steps matters. The LogKindChanged handler must exist before a search form
        /// changes the kind. TagButtons must run before InitializeOverviewButtons, because the
        /// overview items copy each button's Tag. Event subscription comes last, once the handlers'
        /// state is ready.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            WindowManager.LoadWindowLayout(WindowNumber);

            base.OnLoad(e);
            m_Logs = new List<dbLogEntry>();

            // Keeps the view's Kind equal to the search settings' Kind whenever a search form
            // switches it.
            m_LogInfo.LogKindChanged += logKind => { m_CurrentView.Kind = logKind; };
            m_SearchOperator = new SearchOperator(ref m_LogInfo);
            m_SearchPoller = new SearchPoller(ref m_LogInfo);
            m_SearchRareKeys = new SearchRareKeys(ref m_LogInfo);
            m_SearchInvalidKeys = new SearchInvalidKeys(ref m_LogInfo);
            m_DicSearchForms = new Dictionary<LogSearchKind, Log>
            {
                {LogSearchKind.Operator, m_SearchOperator},
                {LogSearchKind.Poller, m_SearchPoller},
                {LogSearchKind.RarelyUsedKeys, m_SearchRareKeys},
                {LogSearchKind.UnusedKeys, m_SearchInvalidKeys}
            };

            foreach (KeyValuePair<LogSearchKind, Log> context in m_DicSearchForms)
            {
                context.Value.Owner = this;
            }

            TagButtons();
            InitializeOverviewButtons();
            SubscribeToEvents();
        }

        /// <summary>
        /// Layout is saved only on a normal close. Any running search is cancelled and an open wait
        /// dialog is closed before the dispatcher handlers are removed.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (!m_ForcedToClose)
            {
                WindowManager.SaveWindowLayout(WindowNumber);
            }
            CancelSearch();
            CloseWaitDialog();
            UnsubscribeToEvents();
            base.OnClosing(e);
        }

        /// <summary>
        /// Toolbar buttons and overview menu items share this handler and carry a LogObjectTypes
        /// Tag. Print, RemoveLog, RefreshView and DeletePersons act at once and return. The four
        /// search kinds set the Delete and Refresh buttons, pick a log kind and a title, and fall
        /// through to ShowSearchCriteria. The title is applied only when a search was started. A
        /// type that picks no kind, such as None, shows the not-implemented message.
        /// </summary>
        private void OnObjectWindowButtonClicked(object sender, EventArgs e)
        {
            var logKind = default(LogSearchKind?);
            string title = AdgangsEditorResources.LogViewer_TitleDefault;

            LogObjectTypes type = LogObjectTypes.None;
            if (sender is ToolStripButton)
            {
                type = (LogObjectTypes)(sender as ToolStripButton)?.Tag;
            }
            else if (sender is ToolStripMenuItem)
            {
                type = (LogObjectTypes)(sender as ToolStripMenuItem)?.Tag;
            }

            switch (type)
            {
                case LogObjectTypes.Print:
                    // Printing needs a result. Only visible columns with non-empty header text are
                    // handed to the print form, together with the count of rows removed since the
                    // search.
                    if (m_PrintableLogs != null && m_PrintableLogs.Count > 0)
                    {
                        FrmLogSearchPrint printForm = new FrmLogSearchPrint();

                        var gridHeaders = new PrintGridColumnsInfo();
                        DataGridViewColumnCollection collection = logGrid.Columns;
                        for (int i = 0; i < collection.Count; i++)
                        {
                            DataGridViewColumn tmp = collection[i];
                            if (tmp.Visible && tmp.HeaderText.Length > 0)
                            {
                                gridHeaders.Columns.Add(tmp);
                            }
                        }
                        printForm.Init(ref m_LogInfo, m_PrintableLogs, m_NumberOfLogsRemoved, gridHeaders);
                        printForm.ShowDialog();
                    }
                    return;
                case LogObjectTypes.PollerLog:
                    // Person deletion is enabled only for the two key-based kinds, whose rows
                    // carry person OIDs.
                    tsbDeletePerson.Enabled = false;
                    tsbRefreshView.Enabled = true;
                    logKind = LogSearchKind.Poller;
                    title = AdgangsEditorResources.LogViewer_TitlePolling;
                    break;
                case LogObjectTypes.OperatorLog:
                    tsbDeletePerson.Enabled = false;
                    tsbRefreshView.Enabled = true;
                    logKind = LogSearchKind.Operator;
                    title = AdgangsEditorResources.LogViewer_TitleOperator;
                    break;
                case LogObjectTypes.InvalidKeysLog:
                    tsbRefreshView.Enabled = true;
                    tsbDeletePerson.Enabled = true;
                    logKind = LogSearchKind.UnusedKeys;
                    title= AdgangsEditorResources.LogViewer_TitleUnusedKeys;
                    break;
                case LogObjectTypes.RareKeys:
                    tsbDeletePerson.Enabled = true;
                    tsbRefreshView.Enabled = true;
                    logKind = LogSearchKind.RarelyUsedKeys;
                    title= AdgangsEditorResources.LogViewer_TitleRarelyUsedKeys;
                    break;
                case LogObjectTypes.RemoveLog:
                    DeleteSelectedRows();
                    return;
                case LogObjectTypes.RefreshView:
                    PopulateView(true);
                    return;
                case LogObjectTypes.DeletePersons:
                    DeletePersons();
                    return;
            }

            if (logKind != null)
            {
                m_LogInfo.Kind = logKind.Value;
                if (ShowSearchCriteria())
                {
                    Text = title;
                }
            }
            else
            {
                ShowMessageBox(AdgangsEditorResources.Setup_FunctionNotImplemented, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
            }
        }

        /// <summary>
        /// Raises FormLoaded with this form as argument, if anyone subscribed.
        /// </summary>
        private void LogViewerLoad(object sender, EventArgs e)
        {
            FormLoaded?.Invoke(this);
        }

        /// <summary>
        /// For each cached camera still connected, reloads its server record and logs out of that
        /// server if it reports itself connected. A failed load skips that camera.
        /// </summary>
        private void LogViewerClosing(object sender, FormClosingEventArgs e)
        {
            foreach (IVideoCamera camera in m_LoadedVideoCameras.Values)
            {
                if (camera.Connected)
                {
                    dbVideoServer dbVideoServer;
                    if (ULServiceClient.UniqueInstance.Data.LoadVideoServer(camera.ServerOID, out dbVideoServer).IsOk)
                    {
                        IVideoServer videoServer = VideoSurveillanceFactory.GetVideoServerFromdbServer(dbVideoServer);
                        if (videoServer != null && videoServer.Connected)
                        {
                            videoServer.Logout();
                        }
                    }
                }
            }
        }

        private void tsmiRemoveLogs_Click(object sender, EventArgs e)
        {
            DeleteSelectedRows();
        }

        /// <summary>
        /// Delete removes people from the database for the two key-based kinds. For polling and
        /// operator results it only removes the selected rows from the view.
        /// </summary>
        private void logGrid_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                LogSearchKind kind = m_LogInfo.Kind;
                switch (kind)
                {
                    case LogSearchKind.RarelyUsedKeys:
                    case LogSearchKind.UnusedKeys:
                        DeletePersons();
                        break;
                    default:
                        DeleteSelectedRows();
                        break;
                }
            }
        }

        /// <summary>
        /// The clicked cell's Tag is taken as an object OID. An untagged cell converts to 0, which
        /// JumpToSelectedObject ignores. The tab page is passed as -1.
        /// </summary>
        private void logGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                long oid = Convert.ToInt64(logGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Tag);
                JumpToSelectedObject(oid, -1);
            }
        }

        /// <summary>
        /// Header clicks re-sort only when a result exists. Column index 4 is ignored when the grid
        /// has a camera column. Sorting reorders m_PrintableLogs and rebuilds the grid with the
        /// max-log warning off, so a re-sort does not repeat the warning.
        /// </summary>
        private void LogGridColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs eventArgs)
        {
            if (m_PrintableLogs != null)
            {
                if (eventArgs.ColumnIndex == 4 && logGrid.Columns.Contains("COLUMN_CAMERA"))
                {
                    return;
                }
                // m_ColumnIndex is set before SetGlyph, so SetGlyph always takes its same-column
                // branch here. A new column's glyph is None and becomes Ascending; a column
                // already Ascending flips to Descending.
                m_ColumnIndex = eventArgs.ColumnIndex;
                SetGlyph(eventArgs.ColumnIndex);
                SortLogData();
                FillView(false);
            }
        }

        /// <summary>
        /// Only chooses the cursor: a hand over image (camera) cells, default elsewhere or outside
        /// the grid's rows and columns. OnCellMouseMove applies it.
        /// </summary>
        private void OnCellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= logGrid.Rows.Count ||
                e.ColumnIndex < 0 || e.ColumnIndex >= logGrid.Columns.Count)
            {
                m_Cursor = Cursors.Default;
                return;
            }
            if (logGrid.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewImageCell)
            {

                m_Cursor = Cursors.Hand;
                return;
            }
            m_Cursor = Cursors.Default;
        }

        private void OnCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            m_Cursor = Cursors.Default;
        }

        private void OnCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            Cursor = m_Cursor;
        }

        /// <summary>
        /// A left click on a camera cell reads the row's control-point time and OID. With one
        /// linked camera it opens the viewer directly; with several it fills lviSelectCamera with
        /// one item per camera it can load and shows the menu at the mouse. The time is parked in
        /// the menu's Tag for ToolStripMenuItemClick. Any exception, such as a control point
        /// missing from the associations, ends the click silently.
        /// </summary>
        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (logGrid.Columns.Contains("COLUMN_CAMERA"))
                {
                    if (e.RowIndex < 0) return;

                    if (e.Button == MouseButtons.Left && e.ColumnIndex == logGrid.Columns["COLUMN_CAMERA"]?.Index &&
                        logGrid.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewImageCell)
                    {
                        DateTime pcTimestamp = Convert.ToDateTime(logGrid.Rows[e.RowIndex].Cells["COLUMN_CONTROL_POINT_DATETIME"].Value);
                        long controlpointOid = Convert.ToInt64(logGrid.Rows[e.RowIndex].Cells["COLUMN_CONTROL_POINT_OID"].Value);
                        int numberOfCameras = m_ControlpointCameraAssociations[controlpointOid].Count;
                        if (numberOfCameras == 1)
                        {
                            ShowVideoViewerForm(GetVideoCamera(m_ControlpointCameraAssociations[controlpointOid][0]), pcTimestamp);
                        }
                        else if (numberOfCameras > 1)
                        {
                            lviSelectCamera.Items.Clear();
                            lviSelectCamera.Tag = pcTimestamp;
                            foreach (long cameraOid in m_ControlpointCameraAssociations[controlpointOid])
                            {
                                IVideoCamera camera = GetVideoCamera(cameraOid);
                                if (camera != null)
                                {
                                    var addLviToList = new ToolStripMenuItem
                                    {
                                        Image = Resources.Security_Camera_icon16,
                                        Text = camera.UniLockName,
                                        Tag = camera
                                    };
                                    lviSelectCamera.Items.Add(addLviToList);
                                    addLviToList.Click += ToolStripMenuItemClick;
                                }
                            }
                            lviSelectCamera.Show(MousePosition);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the camera from the item's Tag and the event time from its owning menu's Tag,
        /// which OnCellMouseClick set before showing the menu.
        /// </summary>
        private void ToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                var item = sender as ToolStripMenuItem;
                if (item.Tag is IVideoCamera && item.Owner.Tag is DateTime)
                {
                    var camera = item.Tag as IVideoCamera;
                    var pcTimestamp = (DateTime) item.Owner.Tag;

                    ShowVideoViewerForm(camera, pcTimestamp);
                }
            }
        }

        /// <summary>
        /// Runs from the constructor. Camera associations are loaded only under the
        /// video-surveillance licence, otherwise they stay empty, and their keys tell the view
        /// which control points get a camera column. It also creates the shared ULLogInfo, sets
        /// list-like grid behaviour and wires the grid's mouse, header and double-click events. The
        /// columns are set up for the initial kind.
        /// </summary>
        private void PrepareLogView()
        {
            m_LoadedVideoCameras = new SortedList<long, IVideoCamera>();
            m_ControlpointCameraAssociations = new SortedList<long, List<long>>();

            if (ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.VideoSurveillance))
            {
                ULServiceClient.UniqueInstance.Data.LoadControlpointCameraAssociations(out m_ControlpointCameraAssociations);
            }
            m_CurrentView = new LogGridControlInfo(ref logGrid, m_ControlpointCameraAssociations.Keys.ToList());
            m_LogInfo = new ULLogInfo();
            m_ListNavigator = ListNavigateFactory.CreateForGrid(logGrid);
            m_ListNavigator.Behavior = ListBehavior.GuiAmigo;

            logGrid.MakeListViewLike();
            logGrid.Rows.Clear();

            logGrid.ColumnHeaderMouseClick += LogGridColumnHeaderMouseClick;
            logGrid.CellMouseEnter += OnCellMouseEnter;
            logGrid.CellMouseLeave += OnCellMouseLeave;
            logGrid.CellMouseMove += OnCellMouseMove;
            logGrid.CellMouseClick += OnCellMouseClick;
            logGrid.CellDoubleClick += logGrid_CellDoubleClick;
            m_CurrentView.Kind = m_LogInfo.Kind;
            m_CurrentView.SetControlColumns();
        }

        /// <summary>
        /// OID 0 means "no object" and is ignored.
        /// </summary>
        private void JumpToSelectedObject(long objectOid, int selectedTabPage = 0)
        {
            if (objectOid != 0)
            {
                m_PageChanger.JumpToObject(objectOid, selectedTabPage);
            }
        }

        private void TagButtons()
        {
            tsbPrint.Tag = LogObjectTypes.Print;
            tsbPollerLog.Tag = LogObjectTypes.PollerLog;
            tsbOperator.Tag = LogObjectTypes.OperatorLog;
            tsbInvalidKeys.Tag = LogObjectTypes.InvalidKeysLog;
            tsbRareKeys.Tag = LogObjectTypes.RareKeys;
            tsbRemoveLog.Tag = LogObjectTypes.RemoveLog;
            tsbRefreshView.Tag = LogObjectTypes.RefreshView;
            tsbDeletePerson.Tag = LogObjectTypes.DeletePersons;
        }

        /// <summary>
        /// Rebuilds the overview drop-down as a mirror of the main toolstrip. Buttons become menu
        /// items with the button's tooltip, image, Tag and Enabled state, and clicks go to the same
        /// handler. Labels become bold headings. Separators are skipped at index 1 and right after
        /// another separator. With the current toolstrip, separators at indices 4, 10 and 14 are
        /// copied and the one at index 1 is not. It is rerun after searches to pick up changed
        /// Enabled states.
        /// </summary>
        private void InitializeOverviewButtons(bool enable = true)
        {
            bool wasLastSeparator = false;
            tsddbOverview.Enabled = enable;
            tsddbOverview.DropDownItems.Clear();
            for (int i = 0; i < mainToolstrip.Items.Count; i++)
            {
                ToolStripItem item = mainToolstrip.Items[i];
                if (item != tsddbOverview)
                {
                    if (item is ToolStripButton)
                    {
                        ToolStripButton button = item as ToolStripButton;
                        var newItem = new ToolStripMenuItem(button.ToolTipText, button.Image)
                        {
                            Tag = button.Tag,
                            Enabled = button.Enabled
                        };
                        newItem.Click += OnObjectWindowButtonClicked;
                        tsddbOverview.DropDownItems.Add(newItem);
                    }
                    else if (item is ToolStripSeparator)
                    {
                        if (!wasLastSeparator && i > 1)
                        {
                            var separator = new ToolStripSeparator();
                            tsddbOverview.DropDownItems.Add(separator);
                            wasLastSeparator = true;
                        }
                    }
                    else if (item is ToolStripLabel)
                    {
                        var label = new ToolStripLabel
                        {
                            Text = item.Text,
                            Font = new Font(item.Font, FontStyle.Bold)
                        };
                        tsddbOverview.DropDownItems.Add(label);
                    }

                    if (!(item is ToolStripSeparator))
                    {
                        wasLastSeparator = false;
                    }
                }
            }

            tsddbOverview.MouseHover += (sender, args) => { tsddbOverview.ShowDropDown(); };
        }

        /// <summary>
        /// Resets sorting for a new search. Every column becomes programmatically sortable with no
        /// glyph, and the default column is 1 for polling and 0 otherwise. Since m_ColumnIndex
        /// already equals the index passed to SetGlyph, the same-column branch runs; a glyph of
        /// None is not Ascending, so it ends Ascending.
        /// </summary>
        private void SetDefaultGlyph()
        {
            m_SortOrder = SortOrder.Ascending;
            m_ColumnIndex = m_CurrentView.Kind == LogSearchKind.Poller ? 1 : 0;

            for (int i = 0; i < logGrid.Columns.Count; i++)
            {
                DataGridViewColumn newColumn = logGrid.Columns[i];
                newColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
                newColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }

            SetGlyph(m_ColumnIndex);
        }

        /// <summary>
        /// Marks only the given column with a glyph and clears the rest. On the current column it
        /// toggles between Ascending and Descending and stores the result in m_SortOrder. On
        /// another column it records that column and starts Ascending. An unsortable target column
        /// leaves every glyph unchanged.
        /// </summary>
        private void SetGlyph(int columnIndex)
        {
            if (logGrid.Columns[columnIndex].SortMode == DataGridViewColumnSortMode.NotSortable) return;

            for (int i = 0; i < logGrid.Columns.Count; i++)
            {
                DataGridViewColumn newColumn = logGrid.Columns[i];
                if (columnIndex == i)
                {
                    if (IsNewColumnSameAsSelectedColumn(columnIndex))
                    {
                        newColumn.HeaderCell.SortGlyphDirection = 
                            (newColumn.HeaderCell.SortGlyphDirection==SortOrder.Ascending)
                            ? (m_SortOrder=SortOrder.Descending) 
                            : (m_SortOrder=SortOrder.Ascending);
                    }
                    else
                    {
                        m_ColumnIndex = columnIndex;
                        newColumn.HeaderCell.SortGlyphDirection = m_SortOrder = SortOrder.Ascending;
                    }
                }
                else
                {
                    newColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
        }

        private bool IsNewColumnSameAsSelectedColumn(int columnIndex)
        {
            return columnIndex == m_ColumnIndex;
        }

        /// <summary>
        /// Object types whose changes can affect the search forms' combo contents; every other type
        /// returns false.
        /// </summary>
        private bool ChangeTypeValid(UniLockObjectType objectType)
        {
            bool result = false;
            switch (objectType)
            {
                case UniLockObjectType.Key:
                case UniLockObjectType.KeyProfile:
                case UniLockObjectType.PersonHuman:
                case UniLockObjectType.PersonService:
                case UniLockObjectType.Controlpoint:
                case UniLockObjectType.Poller:
                case UniLockObjectType.Operator:
                case UniLockObjectType.Department:
                    result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Needs a result in m_Logs and at least one selected person row, otherwise it shows a
        /// message and stops. After the warning dialog is confirmed, it starts a server task
        /// deleting all selected OIDs, with progress and completion notifications. If the task is
        /// not running, it reports failure. Otherwise a wait dialog shows "0 of N", and the
        /// progress handler updates it.
        /// </summary>
        private void DeletePersons()
        {
            if (!m_Logs.Any())
            {
                ShowMessageBox(AdgangsEditorResources.LogControlInfo_NoLogWithSearch, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return;
            }

            CollectSelectedObjects();
            // Fills the {0} placeholder of the deletion messages below and in the progress and
            // completion handlers.
            m_ObjectDescription = "personer";

            if (!m_SelectedObjects.Any())
            {
                ShowMessageBox(string.Format(UnilockResources.DELETE_OBJECTS_NONE_SELECTED, m_ObjectDescription), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                return;
            }

            if (UMessageBox.Show(string.Format(UnilockResources.DELETE_PERSONS_WARNING.DefaultEscapeSequences(), m_SelectedObjects.Count, @"Shift"), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, modifier: Keys.ShiftKey) == DialogResult.OK)
            {
                if (m_AsyncTaskStarter.Start(
                        () =>
                            ULServiceClient.UniqueInstance.Data.DeletePersistedULObjects(m_SelectedObjects.Keys.ToList(),
                                OperatorSession.SessionInfo,
                                sendNotificationOnCompletion: true,
                                sendNotificationOnProgress: true),
                        progress: HandleDeleteObjectsProgress,
                        completed: HandleDeleteObjectsCompleted)
                    != AsyncTaskStatus.Running)
                {
                    ShowMessageBox(string.Format(UnilockResources.DELETE_OBJECTS_FAILED, m_ObjectDescription), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, null);
                    return;
                }
                
                m_WaitDialog = WaitModalDialog.ShowMarqueeScreenCentered(
                    UnilockResources.Global_UniLockNetTitle,
                    string.Format(UnilockResources.DELETED_OBJECTS_OF_TOTAL, 0, m_SelectedObjects.Count, m_ObjectDescription));
            }
        }

        /// <summary>
        /// Only selected rows whose Tag holds a PersonHuman OID become deletion candidates. Every
        /// other selected row is deselected, so the selection the operator sees matches exactly
        /// what will be deleted. The sorted list is keyed by OID, so only the first row for an OID
        /// is added.
        /// </summary>
        private void CollectSelectedObjects()
        {
            m_SelectedObjects.Clear();
            foreach (DataGridViewRow row in logGrid.SelectedRows)
            {
                bool deselect = true;
                if (row.Tag is long)
                {
                    long oid = (long) row.Tag;
                    if (UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.PersonHuman)
                    {
                        if (!m_SelectedObjects.ContainsKey(oid))
                        {
                            m_SelectedObjects.Add(oid, row);
                        }
                        deselect = false;
                    }
                }

                if (deselect)
                {
                    row.Selected = false;
                }
            }
        }

        /// <summary>
        /// Called on deletion completion. It adds the deleted count to the removed total and, for
        /// each deleted person, drops the first m_Logs entry with that PersonOid. The printable log
        /// is removed at the row's current index before the row itself, so grid rows and
        /// m_PrintableLogs stay index-aligned. m_DeletedObjects is ordered by OID, not by row, so
        /// each index is read only after earlier removals have shifted it.
        /// </summary>
        private void RemoveDeletedObjects()
        {
            if (!m_Logs.Any()) return;

            logGrid.SuspendLayout();
            m_NumberOfLogsRemoved += m_DeletedObjects.Count;

            foreach (var item in m_DeletedObjects)
            {
                if (UniLockOID.GetTypeFromOID(item.Key) == UniLockObjectType.PersonHuman)
                {
                    var itemToRemove = m_Logs.FirstOrDefault(i => i.PersonOid == item.Key);
                    if (itemToRemove != null)
                    {
                        m_Logs.Remove(itemToRemove);
                    }
                }

                m_PrintableLogs.RemoveAt(item.Value.Index);
                logGrid.Rows.Remove(item.Value);
            }
            logGrid.ResumeLayout();
            SetBarLogCount();
        }

        /// <summary>
        /// Shows the count of rows now in the grid, not the count the server returned.
        /// </summary>
        private void SetBarLogCount()
        {
            lbStatus.Text = $@"Viste logninger: {logGrid.Rows.Count}";
        }

        /// <summary>
        /// Blocks the toolbar while a search runs and shows a cancellable progress form owned by
        /// this window. DoEvents lets the form paint before the search work starts on this thread.
        /// Closing the form re-enables the toolbar through UiOnSearchProgressClosed.
        /// </summary>
        private void SearchProgessShow()
        {
            mainToolstrip.Enabled = false;
            this.Cursor = Cursors.WaitCursor;

            m_SearchProgress = new Form_ProgressInfo
            {
                StartPosition = FormStartPosition.CenterScreen,
                UseCancelButton = true,
                AutomaticResetProgress = true,
                Style = ProgressBarStyle.Continuous,
                Owner = this
            };
            m_SearchProgress.Closed += UiOnSearchProgressClosed;
            m_SearchProgress.Cancel += UiOnSearchCancelled;

            m_SearchProgress.Reset(0, 100, string.Empty);
            m_SearchProgress.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Detaches both handlers, so a later progress form does not call into this one. It
        /// re-enables the toolbar and rebuilds the overview so its Enabled states match the
        /// buttons.
        /// </summary>
        private void UiOnSearchProgressClosed(object sender, EventArgs e)
        {
            m_SearchProgress.Closed -= UiOnSearchProgressClosed;
            m_SearchProgress.Cancel -= UiOnSearchCancelled;
            mainToolstrip.Enabled = true;
            InitializeOverviewButtons();
        }

        private void UiOnSearchCancelled(object sender, EventArgs eventArgs)
        {
            CancelSearch();
        }


        /// <summary>
        /// Restores the cursor and, only when a search task is running, cancels it, passing a
        /// callback that asks the server to cancel by token.
        /// </summary>
        private void CancelSearch()
        {
            this.Cursor = Cursors.Arrow;
            m_ActivityLogSearchCancellation?.Cancel(token => ULServiceClient.UniqueInstance.Data.CancelAsyncTask(token));
        }

        /// <summary>
        /// Close raises Closed, whose handler reads m_SearchProgress, so the field is cleared only
        /// after Close returns. A second call does nothing but pump messages.
        /// </summary>
        private void SearchProgressClose()
        {
            if (m_SearchProgress != null)
            {
                m_SearchProgress.Close();
                m_SearchProgress = null;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the search form for the current kind with a marquee wait dialog. Search runs a
        /// fresh search with the new settings and returns true. Any other result disables Refresh,
        /// because there are no settings to repeat. The overview is rebuilt either way.
        /// </summary>
        private bool ShowSearchCriteria()
        {
            bool search = false;
            Log logForm = m_DicSearchForms[m_LogInfo.Kind];
            WaitModalDialog waitDialog = WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, string.Format(UnilockResources.INITIALIZING, logForm.Text));
            // Search from the search dialog means a search should run. Any other result
            // disables Refresh, because there are no settings to repeat.
            if (logForm.ShowSearchDlg(waitDialog) == SearchFormDialogResult.Search)
            {
                PopulateView(false);
                search = true;
            }
            else
            {
                tsbRefreshView.Enabled = false;
            }

            InitializeOverviewButtons();
            return search;
        }

        /// <summary>
        /// Resets the sort glyph to the kind's default column before fetching, so the first fill
        /// uses the default order.
        /// </summary>
        private void PopulateView(bool searchWithCurrentSettings)
        {
            SetDefaultGlyph();
            GetLogData(searchWithCurrentSettings);
        }

        /// <summary>
        /// Starts one server search and returns at once; results arrive through the progress and
        /// completion handlers. A fresh search first saves the dialog's settings and rebuilds the
        /// columns for the new kind; if saving fails, the view is emptied and nothing is searched.
        /// Refresh skips that step and reuses the saved settings. Each kind gets its own config
        /// with a 60-minute timeout.
        /// </summary>
        private void GetLogData(bool searchWithCurrentSettings)
        {
            const int timeout = 60;

            TimeSpan queryTimeout = TimeSpan.FromMinutes(timeout);
            // The list is replaced, not cleared, before the task starts, because progress handlers
            // append batches to it.
            m_Logs = new List<dbLogEntry>();
            m_NumberOfLogsRemoved = 0;
            
            SearchProgessShow();
            if (!searchWithCurrentSettings)
            {
                if (!m_LogInfo.SaveLogSearchSettings())
                {
                    SearchProgressClose();
                    logGrid.Rows.Clear();
                    return;
                }
                m_SearchProgress.UpdateProgress("Gemmer log søge kriterier", 60);
                Application.DoEvents();
                m_CurrentView.SetControlColumns();
                Application.DoEvents();
            }

            m_SearchProgress.UpdateProgress("Søger i loggen ud fra valgte kriterier..", InitialIncrement);
            Application.DoEvents();

            ActivityLogSearchConfig activityLogSearchConfig = null;

            var search = m_CurrentView.Kind;
            switch (search)
            {
                case LogSearchKind.Poller:
                    activityLogSearchConfig = new ActivityLogSearchConfigPolling(queryTimeout, m_LogInfo.SearchParamaterList, GetLogsMaxCount());
                    break;
                case LogSearchKind.Operator:
                    activityLogSearchConfig = new ActivityLogSearchConfigOperator(queryTimeout, m_LogInfo.SearchParamaterList, GetLogsMaxCount());
                    break;
                // An active key-profile OID or key-holder OID parameter with a non-zero Long1
                // turns on the matching flag. A null Long1 also compares unequal to 0, so it turns
                // the flag on too. When a parameter appears more than once, the last one wins.
                case LogSearchKind.UnusedKeys:
                    bool hasNoProfile = false;
                    bool hasNoName = false;
                    foreach (LogSearchSetupParameter param in m_LogInfo.SearchParamaterList)
                    {
                        if (param.LogParameterID == LogSearchFieldKind.KeyProfileOID)
                        {
                            hasNoProfile = param.Long1 != 0;
                        }

                        if (param.LogParameterID == LogSearchFieldKind.KeyHolderOID)
                        {
                            hasNoName = param.Long1 != 0;
                        }
                    }
                    activityLogSearchConfig = new ActivityLogSearchConfigUnusedKeys(queryTimeout, hasNoProfile, hasNoName);
                    break;
                // Dates are taken only from active parameters that have a value. The months value
                // is taken whenever Long1 has a value, whether or not the parameter is active.
                // Unset dates stay null, and months default to 0.
                case LogSearchKind.RarelyUsedKeys:
                    DateTime? from = null;
                    DateTime? to = null;
                    int month = 0;

                    foreach (LogSearchSetupParameter param in m_LogInfo.SearchParamaterList)
                    {
                        if (param.LogParameterID == LogSearchFieldKind.CreationDateTimeFrom)
                        {
                            if (param.Datetime1 != null && param.Active)
                            {
                                from = param.Datetime1.Value; 
                            }
                        }

                        if (param.LogParameterID == LogSearchFieldKind.CreationDateTimeTo)
                        {
                            if (param.Datetime1 != null && param.Active)
                            {
                                to = param.Datetime1.Value;
                            }
                        }

                        if (param.LogParameterID == LogSearchFieldKind.NoUseSinceMonths)
                        {
                            if (param.Long1 != null)
                            {
                                month = (int) param.Long1.Value;
                            }
                        }
                    }
                    activityLogSearchConfig = new ActivityLogSearchConfigRarelyUsedKeys(queryTimeout, from, to, month);
                    break;
                // Events builds no config, so the check below starts no task.
                case LogSearchKind.Events:
                    break;
                
                    default:
                        throw new ArgumentOutOfRangeException($"LogViewer::GetLogData  Kind = {m_CurrentView.Kind}");
                
            }

            if (activityLogSearchConfig != null)
            {
                // The out parameter stores the cancellation handle that CancelSearch and OnClosing
                // use. If the task does not reach Running, the progress form is closed and an
                // error is shown.
                if (m_AsyncTaskStarter.Start
                        (out m_ActivityLogSearchCancellation,
                            () => ULServiceClient.UniqueInstance.Data.ActivityLogSearch(activityLogSearchConfig),
                            progress: HandleActivityLogSearchProgress,
                            completed: HandleActivityLogSearchCompleted)
                    != AsyncTaskStatus.Running)
                {
                    SearchProgressClose();
                    ShowMessageBox("Fejl i forbindelse med hentning af logdata", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    return;
                }
            }
        }

        /// <summary>
        /// Wraps each raw entry in the printable class for the current kind. Poller entries also
        /// get the camera associations, which decide whether a row shows a camera cell. For any
        /// other kind the list stays empty.
        /// </summary>
        private void GetPrintableLog()
        {
            m_PrintableLogs = new List<IPrintableLog>();
            foreach (dbLogEntry log in m_Logs)
            {
                switch (m_CurrentView.Kind)
                {
                    case LogSearchKind.Poller:
                        m_PrintableLogs.Add(new PrintablePollerLog(log, m_ControlpointCameraAssociations));
                        break;
                    case LogSearchKind.Operator:
                        m_PrintableLogs.Add(new PrintableOperatorLog(log));
                        break;
                    case LogSearchKind.UnusedKeys:
                        m_PrintableLogs.Add(new PrintableUnusedKeysLog(log));
                        break;
                    case LogSearchKind.RarelyUsedKeys:
                        m_PrintableLogs.Add(new PrintabelRarelyUsedKeysLog(log));
                        break;
                }
            }
        }

        /// <summary>
        /// For polling on any column, or operator on column 0, columns 0 and 1 sort by their own
        /// date comparers. Because operator only reaches this branch on column 0, only polling can
        /// use the column-1 comparer. Every other column and kind uses the text comparer on that
        /// column index. A None order is treated as Ascending.
        /// </summary>
        private void SortLogData()
        {
            if (m_SortOrder == SortOrder.None)
            {
                m_SortOrder = SortOrder.Ascending;
            }

            if (m_CurrentView.Kind == LogSearchKind.Poller || (m_CurrentView.Kind == LogSearchKind.Operator && m_ColumnIndex == 0))
            {
                if (m_ColumnIndex == 0)
                {
                    m_PrintableLogs.Sort(new PCDateTimeComparer(m_SortOrder));
                }
                else if (m_ColumnIndex == 1)
                {
                    m_PrintableLogs.Sort(new KPunktDateTimeComparer(m_SortOrder));
                }
                else
                {
                    m_PrintableLogs.Sort(new PrintableLogTextComparer(m_SortOrder, m_ColumnIndex));
                }
            }
            else 
            {
                m_PrintableLogs.Sort(new PrintableLogTextComparer(m_SortOrder, m_ColumnIndex));
            }

        }

        /// <summary>
        /// Rebuilds the grid from m_PrintableLogs with drawing suspended, then clears any selection
        /// and updates the count. It closes the progress form and, for polling and operator results
        /// that reach the cap, warns unless showMaxLogMessage is false. An empty result shows the
        /// view's no-result state instead.
        /// </summary>
        private void FillView(bool showMaxLogMessage = true)
        {
            Syvoto.SharedLibrary.Win32.API.Win32Window.SuspendDrawing(logGrid);

            logGrid.Rows.Clear();
            int logCount = m_PrintableLogs.Count;
            if (logCount > 0)
            {
                m_SearchProgress?.Reset(0, logCount);
                Application.DoEvents();

                if (logCount <= 250)
                {
                    for (int i = 0; i < logCount; i++)
                    {
                        AddLogToGrid(m_PrintableLogs[i]);
                    }
                }
                else
                {
                    // Progress updates are spaced by 10^e/e, where e is the number of digits minus
                    // one. For 1000 logs: e = 3, jump = 333, first trigger = 1000/333 = 3, so
                    // updates come at rows 3, 336 and 669. For 300 logs: jump = 50, and updates
                    // start at row 6.
                    double exponent = Math.Floor(Math.Log10(logCount));
                    int updateJump = (int) (Math.Pow(10, exponent)/exponent);
                    int trigger = logCount/updateJump;

                    for (int i = 0; i < logCount; i++)
                    {
                        AddLogToGrid(m_PrintableLogs[i]);
                        if (i == trigger)
                        {
                            m_SearchProgress?.SetProgress($@"Tilføjer log {i} / {m_Logs.Count}", i);
                            Application.DoEvents();
                            trigger += updateJump;
                        }
                    }
                }
            }
            else
            {
                m_CurrentView.ShowNoResult();
            }

            foreach (var row in logGrid.SelectedRows)
            {
                ((DataGridViewRow)row).Selected = false;
            }
            
            Syvoto.SharedLibrary.Win32.API.Win32Window.ResumeDrawing(logGrid);
            SetBarLogCount();
            SearchProgressClose();
            switch (m_CurrentView.Kind)
            {
                case LogSearchKind.Poller:
                case LogSearchKind.Operator:

                    int logsMaxCount = GetLogsMaxCount();
                    if (logsMaxCount > 0 && logCount >= logsMaxCount && showMaxLogMessage)
                    {
                        ShowMessageBox(string.Format(AdgangsEditorResources.LogViewer_MaxLogsToShow, logsMaxCount), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns -1 for kinds without a cap; FillView's check for a positive value turns that
        /// into "never warn".
        /// </summary>
        private int GetLogsMaxCount()
        {
            switch (m_CurrentView.Kind)
            {
                case LogSearchKind.Poller:
                    return MaxCountPollingLogs;
                case LogSearchKind.Operator:
                    return MaxCountOperatorLogs;
            }
            return -1;
        }

        /// <summary>
        /// Loads a camera on first request and caches it by OID. Later calls return the cached
        /// object. A failed load, a factory returning null or any exception yields null, and
        /// callers skip null cameras.
        /// </summary>
        private IVideoCamera GetVideoCamera(long videoCameraOid)
        {
            try
            {
                IVideoCamera camera = null;

                if (!m_LoadedVideoCameras.ContainsKey(videoCameraOid))
                {
                    dbVideoCamera cam;
                    if (ULServiceClient.UniqueInstance.Data.LoadVideoCamera(videoCameraOid, out cam, false).IsOk)
                    {
                        camera = VideoSurveillanceFactory.GetFactory(cam.VideoManufacturer).GetNewCamera(cam);
                        if (camera != null)
                        {
                            m_LoadedVideoCameras.Add(videoCameraOid, camera);
                        }
                    }
                }

                if (camera != null)
                {
                    return camera;
                }

                return m_LoadedVideoCameras.ContainsKey(videoCameraOid) ? m_LoadedVideoCameras[videoCameraOid] : null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Missing external video components open the setup form and stop. Otherwise it loads the
        /// camera's server record, shows a login wait dialog, stores the event time for the
        /// callback and starts an asynchronous connect. A failed server load shows a login error
        /// instead.
        /// </summary>
        private void ShowVideoViewerForm(IVideoCamera camera, DateTime eventTime)
        {
            if (camera != null)
            {
                UniLockObjectType missingComponents;
                if (!ExternalVideoComponents.Verify(camera, out missingComponents))
                {
                    ShowMessageBox(UnilockResources.VideoSurveillanceMissingComponents, null, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                    ShowSetupForm(missingComponents);
                    return;
                }

                dbVideoServer storageDBServer;
                if (ULServiceClient.UniqueInstance.Data.LoadVideoServer(camera.ServerOID, out storageDBServer).IsOk)
                {
                    IVideoServer server = VideoSurveillanceFactory.GetVideoServerFromdbServer(storageDBServer);

                    m_WaitDialog = WaitModalDialog.ShowMarqueeScreenCentered(UnilockResources.Global_UniLockNetTitle, UnilockResources.VideoSurveillanceLogin);

                    m_EventTime = eventTime;
                    ConnectCallbackDelegate onConnect = OnConnectCallback;
                    camera.Connect(server, onConnect);
                }
                else
                {
                    ShowMessageBox(string.Format(UnilockResources.VideoSurveillanceLoginError.DefaultEscapeSequences(), UnilockResources.VideoSurveillanceErrorUnspecified.DefaultEscapeSequences()), null, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                }
            }
        }

        /// <summary>
        /// Closes the login wait dialog first. The rest runs through SafeInvoker with this form. On
        /// success it opens a video viewer child form and hands it a controller set to the stored
        /// event time in recording playback. Any other login status shows the login error.
        /// </summary>
        private void OnConnectCallback(IVideoCamera camera, LoginStatus connected)
        {
            CloseWaitDialog();
            SafeInvoker.Call(new Action(() =>
            {
                if (connected == LoginStatus.Success)
                {
                    Form frm =  WindowManager.ShowChildForm(ChildFormKind.VideoViewer);
                    if (frm != null)
                    {
                        VideoViewerFormController controller = new VideoViewerFormController(camera, m_EventTime, VideoPlaybackState.Recording);
                        if (frm is VideoViewerForm vForm)
                        {
                            vForm.SetController(controller);
                        }
                    }
                }
                else
                {
                    ShowMessageBox(string.Format(UnilockResources.VideoSurveillanceLoginError.DefaultEscapeSequences(), UnilockResources.VideoSurveillanceErrorUnspecified.DefaultEscapeSequences()), null, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                }
            }), this, null);
        }

        private void CloseWaitDialog()
        {
            if (m_WaitDialog != null)
            {
                m_WaitDialog.Close();
                m_WaitDialog = null;
            }
        }

        /// <summary>
        /// Removes the selected rows from the view only, not from the database, and adds their
        /// count to the removed total. Each row is removed at its current index from m_Logs and
        /// m_PrintableLogs before the row itself is removed.
        /// </summary>
        private void DeleteSelectedRows()
        {
            var selectedRows = logGrid.SelectedRows;
            m_NumberOfLogsRemoved += selectedRows.Count;
            foreach (DataGridViewRow row in selectedRows)
            {
                m_Logs.RemoveAt(row.Index);
                m_PrintableLogs.RemoveAt(row.Index);
                logGrid.Rows.Remove(row);
            }
            
            SetBarLogCount();
        }

        /// <summary>
        /// Guarded so nothing is subscribed before the service client and its event dispatcher
        /// exist. OnLoad and reconnects call it.
        /// </summary>
        private void SubscribeToEvents()
        {
            if (ULServiceClient.IsCreated && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ProgressEvent += OnProgressEvent;
                ULServiceClient.UniqueInstance.EventDispatcher.CompletedEvent += OnCompletedEvent;
            }
        }

        private void UnsubscribeToEvents()
        {
            if (ULServiceClient.IsCreated && ULServiceClient.UniqueInstance.EventDispatcher != null)
            {
                ULServiceClient.UniqueInstance.EventDispatcher.ProgressEvent -= OnProgressEvent;
                ULServiceClient.UniqueInstance.EventDispatcher.CompletedEvent -= OnCompletedEvent;
            }
        }

        /// <summary>
        /// Passes the payload to the task starter as IAsyncTaskProgress, which is null for payloads
        /// of another type. The starter routes it to the progress callback given when the task was
        /// started.
        /// </summary>
        private void OnProgressEvent(ULPollerServerEventArgs progressEvent)
        {
            m_AsyncTaskStarter.ProgressEventHandler(progressEvent.PollerData as IAsyncTaskProgress);
        }

        /// <summary>
        /// Each report names one object ID. If that ID was selected, its row moves into
        /// m_DeletedObjects, and the wait dialog shows the deleted count out of the selected count.
        /// </summary>
        private void HandleDeleteObjectsProgress(IAsyncTaskProgress progress)
        {
            SafeInvoker.Call(new Action(() =>
            {
                DeleteObjectsAsyncData data = (DeleteObjectsAsyncData)progress.Data;
                if (m_SelectedObjects.ContainsKey(data.ObjectId))
                {
                    m_DeletedObjects.Add(data.ObjectId, m_SelectedObjects[data.ObjectId]);
                }
                if (m_WaitDialog != null)
                {
                    m_WaitDialog.UpdateInfoMessage(string.Format(UnilockResources.DELETED_OBJECTS_OF_TOTAL, m_DeletedObjects.Count, m_SelectedObjects.Count, m_ObjectDescription));
                }
            }), this, null);
        }

        /// <summary>
        /// Appends each non-empty batch to m_Logs and advances the progress bar once per report. It
        /// runs through SafeInvoker with this form, like the other task handlers.
        /// </summary>
        private void HandleActivityLogSearchProgress(IAsyncTaskProgress progress)
        {
            SafeInvoker.Call(new Action(() =>
            {
                ActivityLogSearchProgress data = (ActivityLogSearchProgress)progress.Data;
                if (data.Any)
                {
                    m_Logs.AddRange(data.Logs);
                }
                m_SearchProgress.IncrementProgress();
            }), this, null);
        }

        private void OnCompletedEvent(ULPollerServerEventArgs completedEvent)
        {
            m_AsyncTaskStarter.CompletedEventHandler(completedEvent.PollerData as IAsyncTaskCompleted);
        }

        /// <summary>
        /// Rows for objects reported deleted are removed even when the task failed or stopped
        /// part-way. The two lists are then cleared for the next deletion, and a message is shown
        /// only for a Failed, Stopped or Cancelled status.
        /// </summary>
        private void HandleDeleteObjectsCompleted(IAsyncTaskCompleted completed)
        {
            SafeInvoker.Call(new Action(() =>
            {
                CloseWaitDialog();

                RemoveDeletedObjects();

                m_SelectedObjects.Clear();
                m_DeletedObjects.Clear();

                if (completed.Status == AsyncTaskStatus.Failed)
                {
                    ShowMessageBox(string.Format(UnilockResources.DELETE_OBJECTS_FAILED, m_ObjectDescription), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                }
                else if (completed.Status == AsyncTaskStatus.Stopped || completed.Status == AsyncTaskStatus.Cancelled)
                {
                    ShowMessageBox(string.Format(UnilockResources.DELETE_OBJECTS_STOPPED, m_ObjectDescription), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, null);
                }
            }), this, null);
        }

        /// <summary>
        /// On success, the collected entries are wrapped, sorted by the current glyph settings and
        /// shown; FillView also closes the progress form. An ExceptionOccured result closes it and
        /// shows an error. The handle is cleared in every case, so a later CancelSearch does
        /// nothing.
        /// </summary>
        private void HandleActivityLogSearchCompleted(IAsyncTaskCompleted completed)
        {
            SafeInvoker.Call(new Action(() =>
            {
                ActivityLogSearchResult result = (ActivityLogSearchResult)completed.Result;
                if (result.Result.IsOk)
                {
                    GetPrintableLog();
                    SortLogData();
                    FillView();
                }
                else if (result.Result == UniLockDBResultEnums.ExceptionOccured)
                {
                    SearchProgressClose();
                    ShowMessageBox("Fejl i forbindelse med hentning af logdata", UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, null);
                }

                m_ActivityLogSearchCancellation = null;
            }), this, null);
        }
    }
}
