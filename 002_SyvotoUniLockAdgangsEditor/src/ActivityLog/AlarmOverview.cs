/*
 * Shows alarm log data from the poller client's alarm log controller in three linked grids: a
 * statistics grid with one row per log category, a grouping grid of alarm groupings, and a detail
 * grid of log entries nested under each grouping row. When the form raises FormLoaded, it binds
 * the statistics model and subscribes to the controller's Updated, ChangingGroupingView and
 * ChangedGroupingView events. Closing the form unbinds all of them again. The controller and model
 * events arrive on a non-UI thread, so their handlers marshal every grid change onto the form
 * through SafeInvoker.Call. Column widths for the grouping and detail grids live in two
 * dictionaries keyed by AlarmLogGroupingViewType and field name; user resizes update them, and
 * operator settings save and load them. Row colours and selection highlights come from the colour
 * palette, looked up by the log id or log category found in each row's cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.ActivityLog;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.AccessRestrictable;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Xceed.Grid;
using Xceed.Grid.Viewers;
using Control=System.Windows.Forms.Control;
using DataRow=Xceed.Grid.DataRow;
using HorizontalAlignment=Xceed.Grid.HorizontalAlignment;

namespace Syvoto.UniLock.AdgangsEditor.ActivityLog
{
    /// <summary>
    /// Form displaying general statistics for alarms and
    /// details about logged alarms.
    /// </summary>
    public class AlarmOverview : OperatorRightsBase, ILayoutForm, IOperatorRights
    {
        #region Members

        /// <summary>
        /// Row height in pixels, shared by the statistics, grouping and detail row templates.
        /// </summary>
        private const int DefaultRowHeight = 18;

        /// <summary>
        /// Supplies the column names used to find cells in all three grids (log id, log category,
        /// reset, counts, and the empty filler column) and the default widths of the statistics
        /// columns.
        /// </summary>
        private readonly ActivityLogViewSetup m_ActivityLogViewSetup;
        /// <summary>
        /// Source of the legend label colours, the grid line colour, row background colours and
        /// selection highlight colours, each looked up from a statistics, grouping or log entry
        /// object.
        /// </summary>
        private readonly ActivityLogColorPalette m_ActivityLogColorPalette;
        /// <summary>
        /// Maps a log category to an AlarmLogGroupingViewType. It also returns the master and
        /// detail table setups per view type, which seed the width dictionaries below.
        /// </summary>
        private readonly AlarmLogGroupingViewFactory m_AlarmLogGroupingViewFactory;
        /// <summary>
        /// Column setups of the statistics grid. They are built once in the constructor and reused
        /// by SetOperatorSettings, which overwrites their widths and reapplies them, and by
        /// GetStatisticsViewDataCellTemplates, which builds one cell template per setup.
        /// </summary>
        private readonly List<ULXceedColumn> m_StatisticsColumnSetups;

        /// <summary>
        /// Grouping grid widths, keyed by view type and then by column field name. Only the Default
        /// view type is filled, and every grouping grid lookup and update uses Default.
        /// </summary>
        private readonly Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> m_GroupingViewColumnWidths;

        /// <summary>
        /// Detail grid widths for every AlarmLogGroupingViewType value. The key in use is derived
        /// from the controller's current log category each time a detail column is added or
        /// resized.
        /// </summary>
        private readonly Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> m_DetailViewColumnWidths;

        /// <summary>
        /// Column manager header rows. Each is replaced whenever its grid is rebuilt, and the old
        /// row's OnColumnAdded handler is detached first, so only one subscription stays per grid.
        /// </summary>
        private ULColumnManagerRow m_StatisticsViewCmr;
        private ULColumnManagerRow m_GroupingViewCmr;
        private ULColumnManagerRow m_DetailViewCmr;

        /// <summary>
        /// Set by ForceClose so that OnClosing skips saving the window layout.
        /// </summary>
        private bool m_ForcedToClose;
        /// <summary>
        /// Detail grid nested under grouping rows. It is created in code rather than by the
        /// designer, and InitDetailView replaces it with a new instance on each call.
        /// </summary>
        private DetailGrid dg_DetailView;
        /// <summary>
        /// True only between BindSourceGroupingView and UnbindSourceGroupingView. The resize and
        /// collapse handlers check it, so they leave column widths alone while the grouping grid
        /// has no data source.
        /// </summary>
        private bool m_GroupingViewBound;
        /// <summary>
        /// Log id of the grouping row that was selected when a grouping update began, kept so the
        /// selection can be restored after the grids are rebuilt. It is null when no row was
        /// selected or no update is in progress.
        /// </summary>
        private uint? m_LogGroupingId;

        #endregion //Members

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AlarmOverview()
        {
            // Must run first, because every following step uses the controls that the designer
            // code creates.
            InitializeComponent();
            m_GroupingViewBound = false;

            m_ActivityLogViewSetup = new ActivityLogViewSetup();
            m_ActivityLogColorPalette = new ActivityLogColorPalette();
            m_AlarmLogGroupingViewFactory = new AlarmLogGroupingViewFactory();

            // Both object types name this screen. WindowNumber and the permission lookup in
            // GetOperatorRights use the same SkaermAlarmOversigt value.
            ObjectType = UniLockObjectType.SkaermAlarmOversigt;
            SubObjectType = UniLockObjectType.SkaermAlarmOversigt;
            arp_AlarmOverview.DisplayRight = PageRight.Screen;
            // The panel starts at AdministratorAccess. SetOperatorRights replaces this value with
            // the access right it is given.
            arp_AlarmOverview.IsInstallPc = AESession.CurrentSession.IsInstallPc;
            arp_AlarmOverview.CurrentAccessRight = AccessRight.AdministratorAccess;

            // The setups must exist before the grid is initialised with them. SetOperatorSettings
            // later repeats this call with the same two false flags after adjusting widths.
            m_StatisticsColumnSetups = GetStatisticsColumnSetups();
            xg_StatisticsView.InitColumnSetups(m_StatisticsColumnSetups, false, false);

            // The grouping dictionary is seeded from the Default master table setup only, because
            // the grouping grid always reads and writes widths under Default.
            InitColumnWidths(out m_GroupingViewColumnWidths,
                m_AlarmLogGroupingViewFactory.GetMasterTableSetup,
                new List<AlarmLogGroupingViewType> { AlarmLogGroupingViewType.Default });

            // The detail dictionary gets one entry per enum value, so any view type chosen from
            // the current log category has stored widths to start from.
            InitColumnWidths(out m_DetailViewColumnWidths,
                m_AlarmLogGroupingViewFactory.GetDetailTableSetup,
                Enum.GetValues(typeof(AlarmLogGroupingViewType)).OfType<AlarmLogGroupingViewType>());

            // Legend labels below the grouping grid show each log type in the same background
            // colour that the palette gives to matching rows.
            l_ControlpointLogs.Text = UnilockResources.ACTIVITY_LOG_TYPE_CONTROLPOINT;
            l_ControlpointLogs.BackColor = m_ActivityLogColorPalette.ControlPointBackColor;

            l_SystemLogs.Text = UnilockResources.ACTIVITY_LOG_TYPE_SYSTEM;
            l_SystemLogs.BackColor = m_ActivityLogColorPalette.SystemBackColor;

            l_AlarmLogs.Text = UnilockResources.ACTIVITY_LOG_TYPE_ALARM;
            l_AlarmLogs.BackColor = m_ActivityLogColorPalette.AlarmBackColor;

            l_ClearedAlarmLogs.Text = UnilockResources.ACTIVITY_LOG_TYPE_ALARM_CLEARED;
            l_ClearedAlarmLogs.BackColor = m_ActivityLogColorPalette.ClearedBackColor;

            // Sets up the statistics grid first, then the grouping grid, then creates the detail
            // grid. No data source is bound yet; binding waits for UiOnFormLoaded.
            InitStatisticsView();
            InitGroupingView();
            InitDetailView();
        }

        #endregion //Constructors

        #region Events
        /// <summary>
        /// Event raised once the form has loaded
        /// </summary>
        public override event Action<IOperatorRights> FormLoaded;
	    #endregion Events

        #region Properties

        /// <summary>
        /// Returns the form number as defined in FormHistory
        /// </summary>
        public override int WindowNumber
        {
            // The number is always the screen's object type cast to int. The setter discards any
            // value, so the number never changes.
            get { return (int)UniLockObjectType.SkaermAlarmOversigt; }
            set {}
        }

        /// <summary>
        /// Gets or sets the object type.
        /// </summary>
        /// <value>
        /// The object type.
        /// </value>
        public UniLockObjectType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the sub object type.
        /// </summary>
        /// <value>
        /// The sub object type.
        /// </value>
        public UniLockObjectType SubObjectType { get; set; }

        #endregion //Properties

        #region Functions

        /// <summary>
        /// Close the form without saving it in FormHistory
        /// Or updating the FormHistory number of instances
        /// </summary>
        public override void ForceClose()
        {
            // The flag must be set before CloseForm, so that OnClosing sees it and skips
            // SaveWindowLayout.
            m_ForcedToClose = true;
            CloseForm();
        }

        /// <summary>
		/// Function to GetOperatorSettings.
		/// </summary>
		/// <param name="settings">The settings.</param>
		public void GetOperatorSettings(OperatorSettings settings)
		{
            // The split container and statistics grid state are saved through the settings
            // helpers. Grouping and detail widths are written from the dictionaries under names
            // built by SaveColumnWidths, for example "m_GroupingViewColumnWidths_Default".
            settings.SaveSplitContainerState(sc_AlarmOverview);
            settings.SaveGridState(xg_StatisticsView);
            SaveColumnWidths(m_GroupingViewColumnWidths, settings, "m_GroupingViewColumnWidths");
            SaveColumnWidths(m_DetailViewColumnWidths, settings, "m_DetailViewColumnWidths");
        }

		/// <summary>
		/// Function to SetOperatorSettings.
		/// </summary>
		/// <param name="settings">The settings.</param>
		public void SetOperatorSettings(OperatorSettings settings)
		{
            // Each statistics column width is read under the grid's Name and the column's
            // FieldName. Columns with no stored value keep their current width. Convert.ToInt32
            // throws OverflowException if a stored long is outside the int range.
            settings.LoadSplitContainerState(sc_AlarmOverview);

            foreach (ULXceedColumn column in m_StatisticsColumnSetups)
            {
                long columnWidth;

                if (settings.TryGetLongValue(xg_StatisticsView.Name, column.FieldName, out columnWidth))
                    column.ColumnWidth.ResizeColumnWidth = Convert.ToInt32(columnWidth);
            }

            // Reapplying the setups is what makes the loaded widths visible in the statistics
            // grid.
            xg_StatisticsView.InitColumnSetups(m_StatisticsColumnSetups, false, false);

            // Loading only overwrites keys that InitColumnWidths created, so stored widths for
            // columns that are not tracked are ignored.
            LoadColumnWidths(m_GroupingViewColumnWidths, settings, "m_GroupingViewColumnWidths");
            LoadColumnWidths(m_DetailViewColumnWidths, settings, "m_DetailViewColumnWidths");
        }

        /// <summary>
        /// Sets the operator rights.
        /// </summary>
        /// <param name="accessRight">The access right.</param>
        public void SetOperatorRights(AccessRight accessRight)
        {
            // The given right goes to the access restrictable panel. The reset buttons, however,
            // depend on the permission returned by GetOperatorRights, not on this argument.
            arp_AlarmOverview.CurrentAccessRight = accessRight;
            AccessRight operatorRights = GetOperatorRights();

            // Read, no and write access disable both reset buttons. AdministratorAccess, and any
            // value not listed, leaves them as they are.
            if (operatorRights == AccessRight.ReadAccess ||
                operatorRights == AccessRight.NoAccess ||
                operatorRights == AccessRight.WriteAccess)
            {
                tsb_ResetSelectedAlarms.Enabled = tsb_ResetAllAlarms.Enabled = false;
            }
        }

        #endregion //Functions

        #region Overrides

        /// <summary>
        /// When the form is loaded
        /// Make sure to load the saved position from WindowManager class
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Layout is resumed and the saved layout for this WindowNumber is applied before base
            // OnLoad runs. FormLoaded is raised last, and the designer wires it to UiOnFormLoaded,
            // which binds the data.
            ResumeLayout();

            WindowManager.LoadWindowLayout(WindowNumber);

            base.OnLoad(e);

            NotifyFormLoaded();
        }

        /// <summary>
        /// On form closing, save current position of the form
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Unbinding first detaches the form from the controller and model events, so no
            // further live updates reach it. DoEvents then processes pending messages before the
            // layout is saved.
            Unbind();
            Application.DoEvents(); // make sure events are properly detached before save
            
            // A forced close leaves the saved layout untouched.
            if (!m_ForcedToClose)
                WindowManager.SaveWindowLayout(WindowNumber);

            base.OnClosing(e);
        }

        #endregion

        #region Event Delegation

        /// <summary>
        /// Gets the operator rights.
        /// </summary>
        /// <returns></returns>
        private AccessRight GetOperatorRights()
        {
            // Returns AdministratorAccess when the operator module is disabled, when the session
            // is an admin session, or when the permission lookup throws (the exception is traced
            // and swallowed).
            try
            {
                if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
                {
                    // The lookup uses the screen's object type together with the
                    // SkaermAlarmOversigtLaes sub type.
                    return OperatorSession.CurrentSession.Permissions.GetForObject(
                        UniLockObjectType.SkaermAlarmOversigt, UniLockObjectType.SkaermAlarmOversigtLaes);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::GetOperatorRights  Exception  {0}", ex);
            }
            return AccessRight.AdministratorAccess;
        }

        /// <summary>
        /// Runs once, when the form raises FormLoaded. Bind attaches the statistics data and the
        /// controller events and builds the grouping view for CurrentAlarms. The statistics row of
        /// the controller's actual current category is then selected, and the toolbar count is set
        /// from the poller state.
        /// </summary>
        private void UiOnFormLoaded(IOperatorRights obj)
        {
	        Bind();
            SetStatisticsViewSelection(UTPollerClient.State.AlarmLogController.CurrentLogCategory);
            SetAlarmCount(UTPollerClient.State.AlarmCount);
        }

        /// <summary>
        /// The controller returns false when it resets nothing for the selection. In that case an
        /// exclamation message box asks the user to select an alarm.
        /// </summary>
        private void UiOnResetSelectedAlarms(object sender, EventArgs e)
        {
            if (!UTPollerClient.State.AlarmLogController.ResetSelected())
            {
                UMessageBox.Show(UnilockResources.POLLER_LOG_SELECT_ALARM_TO_RESET,
                    UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Resets every alarm through the controller; no result is checked and no confirmation is
        /// asked.
        /// </summary>
        private void UiOnResetAllAlarms(object sender, EventArgs e)
        {
            UTPollerClient.State.AlarmLogController.ResetAll();
        }

        #endregion //Event Delegation

        #region UI Event Handling

        /// <summary>
        /// Right-aligns both count cells when they exist, and colours the row from the statistics
        /// of the category in its hidden log category cell. If the controller has no statistics for
        /// that category, the row keeps the template colours.
        /// </summary>
        private void UiOnStatisticsViewAddingDataRow(object sender, AddingDataRowEventArgs e)
        {
            Cell countCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameAlarmCount);

            if (countCell != null)
                countCell.HorizontalAlignment = HorizontalAlignment.Right;

            countCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameSourceCount);

            if (countCell != null)
                countCell.HorizontalAlignment = HorizontalAlignment.Right;

            Cell logCategoryCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameLogCategory);
            LDAlarmLogStatistics logStatistics;

            if (GetLogStatistics(out logStatistics, logCategoryCell))
                e.DataRow.BackColor = m_ActivityLogColorPalette.GetBackColor(logStatistics);
        }

        /// <summary>
        /// Reselects the controller's current category after the rows change, so the highlighted
        /// statistics row follows the controller.
        /// </summary>
        private void UiOnStatisticsViewDataRowsChanged(object sender, EventArgs e)
        {
            SetStatisticsViewSelection(UTPollerClient.State.AlarmLogController.CurrentLogCategory);
        }

        /// <summary>
        /// Flips the reset check. Any value other than Checked, including Indeterminate from the
        /// three-state checkbox, becomes Checked, and Checked becomes Unchecked. The controller is
        /// updated for its current log category, not for a category read from the clicked row.
        /// </summary>
        private void UiOnStatisticsViewCellClick(DataCell editedCell)
        {
            CheckState checkState = editedCell.GetValue(CheckState.Unchecked) == CheckState.Checked
                                        ? CheckState.Unchecked
                                        : CheckState.Checked;

            editedCell.Value = checkState;
            xg_StatisticsView.Refresh();

            UTPollerClient.State.AlarmLogController.UpdateReset(UTPollerClient.State.AlarmLogController.CurrentLogCategory,
                                                                checkState == CheckState.Checked);
        }

        /// <summary>
        /// Each column added to the grouping grid is matched by field name against the master table
        /// setup. Columns with no setup, or added when GetColumns fails, keep the grid's defaults.
        /// The width comes from the Default dictionary, and the filler column gets the width left
        /// over in the display area.
        /// </summary>
        private void UiOnGroupingViewColumnAdded(object sender, ColumnAddedEventArgs e)
        {
            DataColumnSetup columnSetup = UTPollerClient.State.AlarmLogController.GroupingModel.MasterTableSetup.Columns
                .FirstOrDefault(c => c.ColumnName == e.Column.FieldName);

            IList<Column> xgColumns;
            if (columnSetup != null && ULXceedGridUtils.GetColumns(out xgColumns, xg_GroupingView.Columns))
            {
                int columnWidth = GetColumnWidth(m_GroupingViewColumnWidths, xgColumns,
                    AlarmLogGroupingViewType.Default, e.Column.FieldName, xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width);

                // Maps WinForms alignment to Xceed alignment. Right and Center are carried over;
                // Left and any other value give Left.
                HorizontalAlignment xceedHorizontalAlignment = HorizontalAlignment.Left;
                switch (columnSetup.HorizontalAlignment)
                {
                    case System.Windows.Forms.HorizontalAlignment.Right:
                        xceedHorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Center:
                        xceedHorizontalAlignment = HorizontalAlignment.Center;
                        break;
                }
                // Passes the width-changed handler, so later user resizes of this column are
                // written back to the Default dictionary.
                e.Column.InitColumn(columnSetup.Caption, -1, columnSetup.ReadOnly, columnSetup.Visible,
                    xceedHorizontalAlignment, columnWidth, UiOnGroupingViewColumnWidthChanged);
            }
        }

        /// <summary>
        /// Refits the filler column to the new client width, but only while the grouping grid is
        /// bound.
        /// </summary>
        private void UiOnGroupingViewClientSizeChanged(object sender, EventArgs e)
        {
            if (m_GroupingViewBound)
            {
                xg_GroupingView.Columns.SetColumnDefaultWidth(xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                    m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
            }
        }

        /// <summary>
        /// Stores the new width under Default, if the column is tracked, and then recomputes the
        /// filler column so the columns again span the display width.
        /// </summary>
        private void UiOnGroupingViewColumnWidthChanged(object sender, EventArgs e)
        {
            Column column = sender as Column;

            if (column != null)
            {
                UpdateColumnWidth(m_GroupingViewColumnWidths,
                    AlarmLogGroupingViewType.Default, column);

                xg_GroupingView.Columns.SetColumnDefaultWidth(
                    xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                    m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
            }
        }

        /// <summary>
        /// Rows whose log id resolves to a grouping get that grouping's background colour and a
        /// right-aligned alarm count. Rows that do not resolve are left unchanged.
        /// </summary>
        private void UiOnGroupingViewAddingDataRow(object sender, AddingDataRowEventArgs e)
        {
            Cell logIdCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameLogId);
            LDLogEntryGrouping logGrouping;

            if (GetLogGrouping(out logGrouping, logIdCell))
            {
                e.DataRow.BackColor = m_ActivityLogColorPalette.GetBackColor(logGrouping);
            
                Cell alarmCountCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameAlarmCount);

                if (alarmCountCell != null)
                    alarmCountCell.HorizontalAlignment = HorizontalAlignment.Right;
            }
        }

        /// <summary>
        /// Row changes can alter the space left for columns, so the filler column is refitted.
        /// </summary>
        private void UiOnGroupingViewDataRowsChanged(object sender, EventArgs e)
        {
            xg_GroupingView.Columns.SetColumnDefaultWidth(
                xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
        }

        /// <summary>
        /// Selection colours depend on the table the selected row comes from. A master table row
        /// gets the grouping highlight on the grouping grid's styles; a detail table row gets the
        /// log entry highlight on the detail grid's styles. The table name comes from the row's
        /// DataRowView, and stays empty when the source is something else, so neither branch
        /// applies.
        /// </summary>
        private void UiOnGroupingViewSelectedRowsChanged(object sender, EventArgs e)
        {
            string tableName = string.Empty;
            DataRow dataRowSelected;

            if (ULXceedGridUtils.FindSelectedRow(out dataRowSelected, xg_GroupingView.SelectedRows, 0))
            {
                Cell logIdCell = ULXceedGridUtils.GetCell(dataRowSelected, m_ActivityLogViewSetup.ColumnNameLogId);

                DataRowView dataRowView = dataRowSelected.SourceObject as DataRowView;
                if (dataRowView != null)
                    tableName = dataRowView.Row.Table.TableName;

                LDLogEntryGrouping logGrouping;

                if (tableName == UTPollerClient.State.AlarmLogController.GroupingModel.MasterTableSetup.Name && GetLogGrouping(out logGrouping, logIdCell))
                {
                    ULXceedGridUtils.SetSelectionVisualStyle(xg_GroupingView.SelectionVisualStyle,
                        xg_GroupingView.InactiveSelectionVisualStyle,
                        m_ActivityLogColorPalette.GetForeColorHighlight(
                            logGrouping), m_ActivityLogColorPalette.GetBackColorHighlight(logGrouping));
                }
                else
                {
                    LDLogEntry log;

                    if (tableName == UTPollerClient.State.AlarmLogController.GroupingModel.DetailTableSetup.Name &&
                        GetLog(out log, logIdCell))
                    {
                        ULXceedGridUtils.SetSelectionVisualStyle(dg_DetailView.SelectionVisualStyle,
                            dg_DetailView.InactiveSelectionVisualStyle,
                            m_ActivityLogColorPalette.GetForeColorHighlight(
                                log), m_ActivityLogColorPalette.GetBackColorHighlight(log));
                    }
                }
            }
        }

        /// <summary>
        /// Only the reset column reacts. Its bool value is flipped (a missing value counts as
        /// false) and written back. The log id is read from the same row (0 when empty) and passed
        /// to the controller together with the new value.
        /// </summary>
        private void UiOnGroupingViewCellClick(DataCell editedCell)
        {
            if (editedCell.FieldName == m_ActivityLogViewSetup.ColumnNameReset)
            {
                bool checkValue = !editedCell.GetValue(false);
                editedCell.Value = checkValue;
                uint logId = editedCell.ParentRow.GetCell(m_ActivityLogViewSetup.ColumnNameLogId).GetValue(0U);

                UTPollerClient.State.AlarmLogController.UpdateReset(logId, checkValue);
            }
        }

        /// <summary>
        /// Leaves edit mode as soon as a reset cell enters it, so the value changes only through
        /// the click handler above.
        /// </summary>
        private void UiOnGroupingViewCellEditEntered(DataCell editedDataCell)
        {
            if (editedDataCell.FieldName == m_ActivityLogViewSetup.ColumnNameReset)
                editedDataCell.LeaveEdit(true);
        }

        /// <summary>
        /// Works like the grouping column handler, with two differences. The width is looked up
        /// under the view type derived from the current log category, and no display width is
        /// passed, so the filler column is sized with a display width of 0.
        /// </summary>
        private void UiOnDetailViewColumnAdded(object sender, ColumnAddedEventArgs e)
        {
            DataColumnSetup columnSetup = UTPollerClient.State.AlarmLogController.GroupingModel.DetailTableSetup.Columns
                .FirstOrDefault(c => c.ColumnName == e.Column.FieldName);
            IList<Column> xgColumns;

            if (columnSetup != null && ULXceedGridUtils.GetColumns(out xgColumns, dg_DetailView.Columns))
            {
                AlarmLogGroupingViewType viewType = m_AlarmLogGroupingViewFactory.FindGroupingViewType(
                    UTPollerClient.State.AlarmLogController.CurrentLogCategory);

                int columnWidth = GetColumnWidth(m_DetailViewColumnWidths, xgColumns,
                    viewType, e.Column.FieldName);

                HorizontalAlignment xceedHorizontalAlignment = HorizontalAlignment.Left;
                switch (columnSetup.HorizontalAlignment)
                {
                    case System.Windows.Forms.HorizontalAlignment.Right:
                        xceedHorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case System.Windows.Forms.HorizontalAlignment.Center:
                        xceedHorizontalAlignment = HorizontalAlignment.Center;
                        break;
                }
                e.Column.InitColumn(columnSetup.Caption, -1, columnSetup.ReadOnly, columnSetup.Visible,
                    xceedHorizontalAlignment, columnWidth, UiOnDetailViewColumnWidthChanged);
            }
        }

        /// <summary>
        /// Stores detail widths under the view type of the current category. Unlike the grouping
        /// handler, it does not refit a filler column.
        /// </summary>
        private void UiOnDetailViewColumnWidthChanged(object sender, EventArgs e)
        {
            Column column = sender as Column;

            if (column != null)
            {
                AlarmLogGroupingViewType viewType = m_AlarmLogGroupingViewFactory.FindGroupingViewType(
                    UTPollerClient.State.AlarmLogController.CurrentLogCategory);

                UpdateColumnWidth(m_DetailViewColumnWidths, viewType, column);
            }
        }

        /// <summary>
        /// Colours each detail row from its log entry. When the controlpoint time is the same-time
        /// symbol, the cell is centred, overriding the right alignment set by its
        /// CustomDataCellTemplate.
        /// </summary>
        private void UiOnDetailViewAddingDataRow(object sender, AddingDataRowEventArgs e)
        {
            Cell logIdCell = ULXceedGridUtils.GetCell(e.DataRow, m_ActivityLogViewSetup.ColumnNameLogId);
            LDLogEntry log;

            if (GetLog(out log, logIdCell))
            {
                e.DataRow.BackColor = m_ActivityLogColorPalette.GetBackColor(log);

                if (log.ControlpointDateTime.IsSameTimeSymbol())
                {
                    Cell controlpointDateTimeCell = ULXceedGridUtils.GetCell(e.DataRow,
                        m_ActivityLogViewSetup.ColumnNameControlPointDateTime);

                    if (controlpointDateTimeCell != null)
                        controlpointDateTimeCell.HorizontalAlignment = HorizontalAlignment.Center;
                }
            }
        }

        /// <summary>
        /// The detail grid is a template inside the grouping grid, so changes to its rows refit the
        /// grouping grid's filler column.
        /// </summary>
        private void UiOnDetailViewDataRowsChanged(object sender, EventArgs e)
        {
            xg_GroupingView.Columns.SetColumnDefaultWidth(
                xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
        }

        /// <summary>
        /// Expanding or collapsing a detail grid changes the grouping grid's content, so the filler
        /// column is refitted, but only while the grid is bound.
        /// </summary>
        private void UiOnDetailViewCollapsedChanged(object sender, EventArgs e)
        {
            if (m_GroupingViewBound)
            {
                xg_GroupingView.Columns.SetColumnDefaultWidth(
                    xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                    m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
            }
        }

        #endregion //UI Event Handling

        #region LiveData Event Handling

        // NOTE: all handled methods execute on non-UI thread!
        // Take that in mind when adding new UI related calls!

        // use safe inlining for thread-safety:
        // SafeInvoker.Call(new Action(() => { object.ControlCall(); }), this (or control), null);

        private void OnUpdated(int count)
        {
            // Marshals the toolbar count update onto the form. An exception thrown by SafeInvoker
            // is traced, not rethrown, so the controller's thread keeps running.
            try
            {
                SafeInvoker.Call(new Action(() => SetAlarmCount(count)), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnUpdated  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Any list change in the statistics model reselects the current category row on the UI
        /// thread.
        /// </summary>
        private void OnStatisticsViewListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() => SetStatisticsViewSelection(UTPollerClient.State.AlarmLogController.CurrentLogCategory)), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnStatisticsViewListChanged  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// On ResumingUpdate the statistics grid is unbound, reinitialised and rebound on the UI
        /// thread. Unbinding clears the selection, which OnStatisticsViewResumedUpdate restores
        /// afterwards.
        /// </summary>
        private void OnStatisticsViewResumingUpdate(object sender, EventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() => ResetStatisticsView()), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnStatisticsViewResumingUpdate  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Restores the current category selection that the rebuild in
        /// OnStatisticsViewResumingUpdate cleared.
        /// </summary>
        private void OnStatisticsViewResumedUpdate(object sender, EventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() => SetStatisticsViewSelection(UTPollerClient.State.AlarmLogController.CurrentLogCategory)), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnStatisticsViewResumedUpdate  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Tears down both grids on the UI thread. It detaches the template and column manager
        /// handlers, clears rows, header rows and detail templates, unbinds the source and clears
        /// all columns. EndInit runs in finally even when a step throws, and the error is traced.
        /// </summary>
        private void OnChangingGroupingView()
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    try
                    {
                        xg_GroupingView.BeginInit();
                        dg_DetailView.BeginInit();

                        DataRowTemplate dataRowTemplate =
                            xg_GroupingView.DataRowTemplate as DataRowTemplate;

                        if (dataRowTemplate != null)
                        {
                            // The old template's handlers are detached because
                            // OnChangedGroupingView builds a new template with its own
                            // subscriptions.
                            dataRowTemplate.CellClick -= UiOnGroupingViewCellClick;
                            dataRowTemplate.CellEditEntered -= UiOnGroupingViewCellEditEntered;
                        }

                        // The column manager row is null before the first OnChangedGroupingView,
                        // so it is checked before its handler is detached.
                        if (m_GroupingViewCmr != null)
                            xg_GroupingView.ColumnAdded -= m_GroupingViewCmr.OnColumnAdded;

                        xg_GroupingView.Clear();
                        xg_GroupingView.FixedHeaderRows.Clear();
                        xg_GroupingView.DetailGridTemplates.Clear();

                        if (m_DetailViewCmr != null)
                            dg_DetailView.ColumnAdded -= m_DetailViewCmr.OnColumnAdded;

                        dg_DetailView.Clear();
                        dg_DetailView.HeaderRows.Clear();

                        // Unbinding comes before the columns are cleared, and from here on
                        // m_GroupingViewBound is false.
                        UnbindSourceGroupingView();

                        xg_GroupingView.Columns.Clear();
                        dg_DetailView.Columns.Clear();
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("AlarmOverview::OnChangingGroupingView  Exception  {0}", ex);
                    }
                    finally
                    {
                        dg_DetailView.EndInit();
                        xg_GroupingView.EndInit();
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnChangingGroupingView  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Rebuilds both grids for the given category on the UI thread. It selects the statistics
        /// row, creates new templates and column manager rows, binds the grouping grid to the
        /// master table and the detail grid to the relation, registers the detail grid as a
        /// template, and updates the detail grids. The finally block clears the selection and
        /// refits the filler column even when the build failed.
        /// </summary>
        private void OnChangedGroupingView(PollingLogCategory logCategory)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    try
                    {
                        SetStatisticsViewSelection(logCategory);

                        xg_GroupingView.BeginInit();
                        dg_DetailView.BeginInit();

                        xg_GroupingView.OverrideUIStyle = true;
                        xg_GroupingView.InactiveSelectionVisualStyle =
                            xg_GroupingView.SelectionVisualStyle = ULXceedGridUtils.GetDefaultVisualStyle();

                        xg_GroupingView.DataRowTemplate = GetGroupingViewDataRowTemplate();
                        // Subscribed and added as a header row before BindSourceGroupingView sets
                        // the data source, matching the way InitStatisticsView creates its own
                        // column manager row.
                        m_GroupingViewCmr = new ULColumnManagerRow(21, true, false);
                        xg_GroupingView.ColumnAdded += m_GroupingViewCmr.OnColumnAdded;
                        xg_GroupingView.FixedHeaderRows.Add(m_GroupingViewCmr);

                        dg_DetailView.InactiveSelectionVisualStyle = dg_DetailView.SelectionVisualStyle =
                        ULXceedGridUtils.GetDefaultVisualStyle();

                        // Uses the detail grid instance that InitDetailView created most recently.
                        dg_DetailView.DataRowTemplate = GetDetailViewDataRowTemplate();
                        m_DetailViewCmr = new ULColumnManagerRow(21, true, false);
                        dg_DetailView.ColumnAdded += m_DetailViewCmr.OnColumnAdded;
                        dg_DetailView.HeaderRows.Add(m_DetailViewCmr);
                        // Detail grids start collapsed under their grouping rows.
                        dg_DetailView.Collapsed = true;

                        // Binding comes after the templates and header rows exist. The detail grid
                        // is added as a template only once its data member points at the relation.
                        BindSourceGroupingView();

                        xg_GroupingView.DetailGridTemplates.Add(dg_DetailView);
                        xg_GroupingView.UpdateDetailGrids();
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("AlarmOverview::OnChangedGroupingView  Exception  {0}", ex);
                    }
                    finally
                    {
                        dg_DetailView.EndInit();
                        xg_GroupingView.EndInit();
                        xg_GroupingView.SelectedRows.Clear();

                        xg_GroupingView.Columns.SetColumnDefaultWidth(
                            xg_GroupingView.DisplayRectangle.Width - xg_GroupingView.SideMargin.Width,
                            m_ActivityLogViewSetup.ColumnNameEmpty, UiOnGroupingViewColumnWidthChanged);
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnChangedGroupingView  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Finds the grid row for one changed source row. The log id is read from the data row and
        /// converted to uint, then compared with each grid grouping's OriginalAlarmLog.Value.Oid.
        /// The first match is recoloured, and if it is selected its highlight is refreshed. The
        /// loop stops at the first match in either case.
        /// </summary>
        private void OnGroupingViewRowUpdated(object sender, RowUpdatedEventArgs<System.Data.DataRow> e)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    try
                    {
                        System.Data.DataRow dataRowChanged = e.Data;
                        // For example, a data row whose log id column holds a long 42 gives a uint
                        // 42 here. The handler's catch traces the exception if the column is
                        // missing or the value cannot be converted.
                        uint logId = GetDataRowFieldValue<uint>(dataRowChanged, m_ActivityLogViewSetup.ColumnNameLogId);

                        foreach (DataRow dataRowControl in xg_GroupingView.DataRows)
                        {
                            Cell cellLogId = ULXceedGridUtils.GetCell(dataRowControl, m_ActivityLogViewSetup.ColumnNameLogId);
                            LDLogEntryGrouping logGrouping;

                            if (GetLogGrouping(out logGrouping, cellLogId) && logId == logGrouping.OriginalAlarmLog.Value.Oid)
                            {
                                dataRowControl.BackColor = m_ActivityLogColorPalette.GetBackColor(logGrouping);

                                if (!xg_GroupingView.SelectedRows.Contains(dataRowControl))
                                    break;

                                ULXceedGridUtils.SetSelectionVisualStyle(xg_GroupingView.SelectionVisualStyle,
                                    xg_GroupingView.InactiveSelectionVisualStyle,
                                    m_ActivityLogColorPalette.GetForeColorHighlight(
                                        logGrouping), m_ActivityLogColorPalette.GetBackColorHighlight(logGrouping));

                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewRowUpdated  Exception  {0}", ex);
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewRowUpdated  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Before a grouping update, remembers the selected row's log id (0 when the cell is empty)
        /// and then rebuilds the grids through ResetGroupingView. If nothing is selected, the id
        /// stays null.
        /// </summary>
        private void OnGroupingViewResumingUpdate(object sender, EventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    try
                    { 
                        m_LogGroupingId = null;
                        DataRow dataRowSelected;

                        if (ULXceedGridUtils.FindSelectedRow(out dataRowSelected, xg_GroupingView.SelectedRows, 0))
                        {
                            Cell logIdCell = ULXceedGridUtils.GetCell(dataRowSelected, m_ActivityLogViewSetup.ColumnNameLogId);
                            m_LogGroupingId = logIdCell.GetValue(0U);
                        }

                        ResetGroupingView();
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewResumingUpdate  Exception  {0}", ex);
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewResumingUpdate  SafeInvoker  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Clears the selection and then reselects the row whose log id equals the remembered id,
        /// when such a row still exists. The finally block resets the id, so a later update never
        /// reuses a stale value.
        /// </summary>
        private void OnGroupingViewResumedUpdate(object sender, EventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    try
                    {
                        xg_GroupingView.SelectedRows.Clear();
                        DataRow dataRow;

                        if (m_LogGroupingId != null && ULXceedGridUtils.FindRowFromValue(out dataRow, xg_GroupingView,
                            m_ActivityLogViewSetup.ColumnNameLogId, m_LogGroupingId))
                        {
                            xg_GroupingView.SelectedRows.Add(dataRow);
                        }
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewResumedUpdate  Exception  {0}", ex);
                    }
                    finally
                    {
                        m_LogGroupingId = null;
                    }
                }), this, null);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::OnGroupingViewResumedUpdate  SafeInvoker  Exception  {0}", ex);
            }
        }

        #endregion //LiveData Event Handling

        #region Statistics View

        /// <summary>
        /// Builds the statistics columns in a fixed order. Three hidden columns come first (max log
        /// id, log category, cleared), then five fixed-width visible columns, and last an AutoFill
        /// filler column with minimum width 0 that takes the leftover width. Only the reset column
        /// sets ReadOnly to false.
        /// </summary>
        private List<ULXceedColumn> GetStatisticsColumnSetups()
        {
            List<ULXceedColumn> columnSetups = new List<ULXceedColumn>();

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameMaxLogId, typeof(string))
            {
                Visible = false,
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameLogCategory, typeof(string))
            {
                Visible = false
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameCleared, typeof (bool))
            {
                Visible = false
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNamePcDateTime, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.Fixed,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthPcDateTime
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameLogText, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.Fixed,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthLogTextAlarm
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameSourceCount, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.Fixed,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthSourceCount
                })
            {
                // The setup aligns the count columns to the left, but
                // UiOnStatisticsViewAddingDataRow right-aligns the count cells of each row.
                Title = UnilockResources.LOG_VIEWER_COLUMN_SOURCE_COUNT,
                HorizontalAlignment = HorizontalAlignment.Left,
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameAlarmCount, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.Fixed,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthAlarmCount
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_ALARM_COUNT,
                HorizontalAlignment = HorizontalAlignment.Left,
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameReset, typeof(bool),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.Fixed,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthReset
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_RESET,
                HorizontalAlignment = HorizontalAlignment.Center,
                ReadOnly = false
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameEmpty, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.AutoFill,
                    MinWidth = 0,
                })
            {
                Title = string.Empty,
            });

            return columnSetups;
        }

        /// <summary>
        /// The data source is set first, then the model's events are subscribed. The events are
        /// raised by the model, not by the grid.
        /// </summary>
        private void BindSourceStatisticsView()
        {
            xg_StatisticsView.DataSource = UTPollerClient.State.AlarmLogController.StatisticsModel;

            UTPollerClient.State.AlarmLogController.StatisticsModel.ListChanged += OnStatisticsViewListChanged;
            UTPollerClient.State.AlarmLogController.StatisticsModel.ResumingUpdate += OnStatisticsViewResumingUpdate;
            UTPollerClient.State.AlarmLogController.StatisticsModel.ResumedUpdate += OnStatisticsViewResumedUpdate;
        }

        /// <summary>
        /// Reverses BindSourceStatisticsView. It unsubscribes the events, clears the selection and
        /// removes the data source and bindings.
        /// </summary>
        private void UnbindSourceStatisticsView()
        {
            UTPollerClient.State.AlarmLogController.StatisticsModel.ListChanged -= OnStatisticsViewListChanged;
            UTPollerClient.State.AlarmLogController.StatisticsModel.ResumingUpdate -= OnStatisticsViewResumingUpdate;
            UTPollerClient.State.AlarmLogController.StatisticsModel.ResumedUpdate -= OnStatisticsViewResumedUpdate;

            xg_StatisticsView.SelectedRows.Clear();
            xg_StatisticsView.DataSource = null;
            xg_StatisticsView.DataBindings.Clear();
        }

        /// <summary>
        /// Full rebuild. The order matters: unbind before init, so that InitStatisticsView's Clear
        /// runs with no data source attached.
        /// </summary>
        private void ResetStatisticsView()
        {
            UnbindSourceStatisticsView();
            InitStatisticsView();
            BindSourceStatisticsView();
        }

        /// <summary>
        /// Row handlers are detached at the start and reattached at the end. This way they do not
        /// fire during reinitialisation, and repeated calls never subscribe twice. The final
        /// ScrollBars value is None.
        /// </summary>
        private void InitStatisticsView()
        {
            xg_StatisticsView.AddingDataRow -= UiOnStatisticsViewAddingDataRow;
            xg_StatisticsView.DataRowsChanged -= UiOnStatisticsViewDataRowsChanged;
            xg_StatisticsView.BeginInit();
            xg_StatisticsView.Clear();
            xg_StatisticsView.ScrollBars = GridScrollBars.Both;
            xg_StatisticsView.FixedColumnSplitter.Visible = false;
            xg_StatisticsView.OverrideUIStyle = true;
            xg_StatisticsView.RowSelectorPane.AllowRowResize = false;
            xg_StatisticsView.RowSelectorPane.Visible = false;
            xg_StatisticsView.SelectionMode = SelectionMode.One;
            xg_StatisticsView.ShowTreeLines = false;
            xg_StatisticsView.UIVirtualizationMode = UIVirtualizationMode.None;
            xg_StatisticsView.ScrollBars = GridScrollBars.None;
            xg_StatisticsView.GridLineColor = m_ActivityLogColorPalette.GridColor;
            xg_StatisticsView.DataRowTemplate = GetStatisticsViewDataRowTemplate();
            xg_StatisticsView.FixedHeaderRows.Clear();
            // The old column manager row's handler is detached before it is replaced. This is null
            // on the first call from the constructor.
            if (m_StatisticsViewCmr != null)
                xg_StatisticsView.ColumnAdded -= m_StatisticsViewCmr.OnColumnAdded;
            m_StatisticsViewCmr = new ULColumnManagerRow(21, true, false);
            xg_StatisticsView.ColumnAdded += m_StatisticsViewCmr.OnColumnAdded;
            xg_StatisticsView.FixedHeaderRows.Add(m_StatisticsViewCmr);
            xg_StatisticsView.InactiveSelectionVisualStyle =
                xg_StatisticsView.SelectionVisualStyle = ULXceedGridUtils.GetDefaultVisualStyle();
            xg_StatisticsView.EndInit();
            xg_StatisticsView.AddingDataRow += UiOnStatisticsViewAddingDataRow;
            xg_StatisticsView.DataRowsChanged += UiOnStatisticsViewDataRowsChanged;
        }

        /// <summary>
        /// Depends on m_StatisticsColumnSetups, so it must run after the constructor has built
        /// them.
        /// </summary>
        private DataRowTemplate GetStatisticsViewDataRowTemplate()
        {
            DataRowTemplate dataRowTemplate = new DataRowTemplate();
            dataRowTemplate.CanBeCurrent = true;
            dataRowTemplate.CanBeSelected = true;
            dataRowTemplate.DataCellTemplates = GetStatisticsViewDataCellTemplates();
            dataRowTemplate.Height = DefaultRowHeight;
            dataRowTemplate.OverrideUIStyle = true;
            dataRowTemplate.ShowLongTextInToolTip = true;
            // Cell clicks on statistics rows go to UiOnStatisticsViewCellClick, which toggles the
            // reset check.
            dataRowTemplate.CellClick += UiOnStatisticsViewCellClick;

            return dataRowTemplate;
        }

        /// <summary>
        /// Creates one cell template per column setup, in the same order. The reset column gets an
        /// editable, click-handling template whose viewer is a centred three-state checkbox bound
        /// to CheckState; every other column gets a default template.
        /// </summary>
        private List<IDataCellTemplate> GetStatisticsViewDataCellTemplates()
        {
            List<IDataCellTemplate> dataCellTemplates = new List<IDataCellTemplate>();

            foreach (ULXceedColumn columnSetup in m_StatisticsColumnSetups)
            {
                if (columnSetup.FieldName == m_ActivityLogViewSetup.ColumnNameReset)
                {
                    CheckBox checkBox = new CheckBox
                    {
                        CheckAlign = ContentAlignment.MiddleCenter,
                        ThreeState = true,
                    };

                    dataCellTemplates.Add(new EditableDataCellTemplate
                    {
                        FieldName = columnSetup.FieldName,
                        HandleClick = true,
                        HorizontalAlignment = HorizontalAlignment.Center,
                        ViewerManager = new CellViewerManager(checkBox, "CheckState")
                    });
                }
                else
                {
                    dataCellTemplates.Add(new DefaultDataCellTemplate
                    {
                        FieldName = columnSetup.FieldName
                    });
                }
            }

            return dataCellTemplates;
        }

        /// <summary>
        /// Finds the row whose hidden log category cell matches. If one is found, it becomes the
        /// only selected row, and its highlight colours are set when the controller has statistics
        /// for the category. If none is found, the selection is left unchanged.
        /// </summary>
        private void SetStatisticsViewSelection(PollingLogCategory logCategory)
        {
            DataRow dataRow;

            if (ULXceedGridUtils.FindRowFromValue(out dataRow, xg_StatisticsView,
                m_ActivityLogViewSetup.ColumnNameLogCategory, logCategory))
            {
                xg_StatisticsView.SelectedRows.Clear();
                xg_StatisticsView.SelectedRows.Add(dataRow);

                LDAlarmLogStatistics logStatistics;

                if (UTPollerClient.State.AlarmLogController.GetLogStatistics(out logStatistics, logCategory))
                {
                    ULXceedGridUtils.SetSelectionVisualStyle(xg_StatisticsView.SelectionVisualStyle,
                        xg_StatisticsView.InactiveSelectionVisualStyle,
                        m_ActivityLogColorPalette.GetForeColorHighlight(
                            logStatistics), m_ActivityLogColorPalette.GetBackColorHighlight(logStatistics));
                }
            }
        }

        #endregion //Statistics View

        #region Grouping View

        /// <summary>
        /// Model events are attached first. Then the grouping grid is bound to the master table
        /// name and the detail grid to the relation name of the same source. The bound flag is set
        /// last, so the resize handlers wait until both grids have a source.
        /// </summary>
        private void BindSourceGroupingView()
        {
            UTPollerClient.State.AlarmLogController.GroupingModel.Source.RowUpdated += OnGroupingViewRowUpdated;
            UTPollerClient.State.AlarmLogController.GroupingModel.Source.ResumingUpdate += OnGroupingViewResumingUpdate;
            UTPollerClient.State.AlarmLogController.GroupingModel.Source.ResumedUpdate += OnGroupingViewResumedUpdate;

            xg_GroupingView.DataSource = UTPollerClient.State.AlarmLogController.GroupingModel.Source;
            xg_GroupingView.DataMember = UTPollerClient.State.AlarmLogController.GroupingModel.MasterTableSetup.Name;

            dg_DetailView.DataSource = UTPollerClient.State.AlarmLogController.GroupingModel.Source;
            dg_DetailView.DataMember = UTPollerClient.State.AlarmLogController.GroupingModel.Relation;

            m_GroupingViewBound = true;
        }

        /// <summary>
        /// The flag is cleared first, so the resize and collapse handlers ignore the grid while it
        /// is being detached.
        /// </summary>
        private void UnbindSourceGroupingView()
        {
            m_GroupingViewBound = false;

            UTPollerClient.State.AlarmLogController.GroupingModel.Source.RowUpdated -= OnGroupingViewRowUpdated;
            UTPollerClient.State.AlarmLogController.GroupingModel.Source.ResumingUpdate -= OnGroupingViewResumingUpdate;
            UTPollerClient.State.AlarmLogController.GroupingModel.Source.ResumedUpdate -= OnGroupingViewResumedUpdate;

            xg_GroupingView.SelectedRows.Clear();
            xg_GroupingView.DataSource = null;
            xg_GroupingView.DataMember = string.Empty;

            dg_DetailView.DataSource = null;
            dg_DetailView.DataMember = string.Empty;

            xg_GroupingView.DataBindings.Clear();
        }

        /// <summary>
        /// Rebuilds everything in order: tear down the old grids, reset grouping grid settings,
        /// create a new detail grid, then rebuild for the controller's current category. The new
        /// detail grid must exist before OnChangedGroupingView fills it.
        /// </summary>
        private void ResetGroupingView()
        {
            OnChangingGroupingView();
            InitGroupingView();
            InitDetailView();
            OnChangedGroupingView(UTPollerClient.State.AlarmLogController.CurrentLogCategory);
        }

        /// <summary>
        /// Uses the same pattern as InitStatisticsView. Handlers are detached before the grid is
        /// cleared and reconfigured, and reattached afterwards, so repeated calls from
        /// ResetGroupingView never subscribe twice.
        /// </summary>
        private void InitGroupingView()
        {
            xg_GroupingView.ClientSizeChanged -= UiOnGroupingViewClientSizeChanged;
            xg_GroupingView.ColumnAdded -= UiOnGroupingViewColumnAdded;
            xg_GroupingView.AddingDataRow -= UiOnGroupingViewAddingDataRow;
            xg_GroupingView.DataRowsChanged -= UiOnGroupingViewDataRowsChanged;
            xg_GroupingView.SelectedRowsChanged -= UiOnGroupingViewSelectedRowsChanged;

            xg_GroupingView.BeginInit();
            xg_GroupingView.Clear();
            xg_GroupingView.ScrollBars = GridScrollBars.Both;
            xg_GroupingView.FixedColumnSplitter.Visible = false;
            xg_GroupingView.OverrideUIStyle = true;
            xg_GroupingView.RowSelectorPane.AllowRowResize = false;
            xg_GroupingView.RowSelectorPane.Visible = false;
            xg_GroupingView.SelectionMode = SelectionMode.One;
            xg_GroupingView.ShowTreeLines = false;
            xg_GroupingView.UIVirtualizationMode = UIVirtualizationMode.None;
            xg_GroupingView.ScrollBars = GridScrollBars.None;
            xg_GroupingView.GridLineColor = m_ActivityLogColorPalette.GridColor;
            xg_GroupingView.EndInit();

            xg_GroupingView.ClientSizeChanged += UiOnGroupingViewClientSizeChanged;
            xg_GroupingView.ColumnAdded += UiOnGroupingViewColumnAdded;
            xg_GroupingView.AddingDataRow += UiOnGroupingViewAddingDataRow;
            xg_GroupingView.DataRowsChanged += UiOnGroupingViewDataRowsChanged;
            xg_GroupingView.SelectedRowsChanged += UiOnGroupingViewSelectedRowsChanged;
        }

        /// <summary>
        /// Builds the grouping row template with selectable rows, the palette's foreground colour
        /// and the reset click and edit handlers. OnChangingGroupingView detaches those handlers
        /// again before the template is replaced.
        /// </summary>
        private DataRowTemplate GetGroupingViewDataRowTemplate()
        {
            DataRowTemplate dataRowTemplate = new DataRowTemplate();
            dataRowTemplate.CanBeCurrent = true;
            dataRowTemplate.CanBeSelected = true;
            dataRowTemplate.DataCellTemplates = GetGroupingViewDataCellTemplates();
            dataRowTemplate.ForeColor = m_ActivityLogColorPalette.GetForeColor();
            dataRowTemplate.Height = DefaultRowHeight;
            dataRowTemplate.OverrideUIStyle = true;
            dataRowTemplate.ShowLongTextInToolTip = true;
            dataRowTemplate.CellClick += UiOnGroupingViewCellClick;
            dataRowTemplate.CellEditEntered += UiOnGroupingViewCellEditEntered;

            return dataRowTemplate;
        }

        /// <summary>
        /// Follows the columns of the controller's master table setup. The reset column gets a
        /// centred editable template that handles clicks and edit-left events; every other column
        /// gets a default template.
        /// </summary>
        private List<IDataCellTemplate> GetGroupingViewDataCellTemplates()
        {
            List<IDataCellTemplate> dataCellTemplates = new List<IDataCellTemplate>();

            foreach (DataColumnSetup columnSetup in UTPollerClient.State.AlarmLogController.GroupingModel.MasterTableSetup.Columns)
            {
                if (columnSetup.ColumnName == m_ActivityLogViewSetup.ColumnNameReset)
                {
                    dataCellTemplates.Add(new EditableDataCellTemplate
                    {
                        FieldName = columnSetup.ColumnName,
                        HandleClick = true,
                        HandleEditLeft = true,
                        HorizontalAlignment = HorizontalAlignment.Center
                    });
                }
                else
                {
                    dataCellTemplates.Add(new DefaultDataCellTemplate
                    {
                        FieldName = columnSetup.ColumnName
                    });
                }
            }

            return dataCellTemplates;
        }

        #endregion //Grouping View

        #region Detail View

        /// <summary>
        /// Detaches the old detail grid's handlers before dropping the reference, so the old
        /// instance raises nothing into this form. The new grid gets the same four handlers.
        /// </summary>
        private void InitDetailView()
        {
            if (dg_DetailView != null)
            {
                dg_DetailView.ColumnAdded -= UiOnDetailViewColumnAdded;
                dg_DetailView.AddingDataRow -= UiOnDetailViewAddingDataRow;
                dg_DetailView.DataRowsChanged -= UiOnDetailViewDataRowsChanged;
                dg_DetailView.CollapsedChanged -= UiOnDetailViewCollapsedChanged;
                dg_DetailView = null;
            }

            // no thread safe grid, should be recreated
            dg_DetailView = new DetailGrid();
            dg_DetailView.BeginInit();
            dg_DetailView.ShowTreeLines = false;
            dg_DetailView.FixedColumnSplitter.Visible = false;
            dg_DetailView.EndInit();

            dg_DetailView.ColumnAdded += UiOnDetailViewColumnAdded;
            dg_DetailView.AddingDataRow += UiOnDetailViewAddingDataRow;
            dg_DetailView.DataRowsChanged += UiOnDetailViewDataRowsChanged;
            dg_DetailView.CollapsedChanged += UiOnDetailViewCollapsedChanged;
        }

        /// <summary>
        /// Builds the detail row template from the detail table setup, with the palette's
        /// foreground colour, a stateless hot style and the shared row height.
        /// </summary>
        private DataRowTemplate GetDetailViewDataRowTemplate()
        {
            DataRowTemplate dataRowTemplate = new DataRowTemplate
            {
                DataCellTemplates = GetDetailViewDataCellTemplates()
            };
            dataRowTemplate.ForeColor = m_ActivityLogColorPalette.GetForeColor();
            dataRowTemplate.HotVisualStyle = new StatelessVisualGridElementStyle();
            dataRowTemplate.Height = DefaultRowHeight;
            dataRowTemplate.ShowLongTextInToolTip = true;
            return dataRowTemplate;
        }

        /// <summary>
        /// The controlpoint time column uses a right-aligned custom template.
        /// UiOnDetailViewAddingDataRow centres it per row when its value is the same-time symbol.
        /// </summary>
        private List<IDataCellTemplate> GetDetailViewDataCellTemplates()
        {
            List<IDataCellTemplate> dataCellTemplates = new List<IDataCellTemplate>();

            foreach (DataColumnSetup columnSetup in UTPollerClient.State.AlarmLogController.GroupingModel.DetailTableSetup.Columns)
            {
                if (columnSetup.ColumnName == m_ActivityLogViewSetup.ColumnNameControlPointDateTime)
                {
                    dataCellTemplates.Add(new CustomDataCellTemplate
                    {
                        FieldName = columnSetup.ColumnName,
                        HorizontalAlignment = HorizontalAlignment.Right
                    });
                }
                else
                {
                    dataCellTemplates.Add(new DefaultDataCellTemplate
                    {
                        FieldName = columnSetup.ColumnName
                    });
                }
            }

            return dataCellTemplates;
        }

        #endregion //Detail View

        #region Bind/Unbind

        #region Functions

        /// <summary>
        /// Binds the statistics source first, then the controller events. BindEvents also builds
        /// the grouping view at once.
        /// </summary>
        private void Bind()
        {
            BindSourceStatisticsView();
            BindEvents();
        }

        /// <summary>
        /// Any exception is traced, so closing continues even if one unbind step fails. The
        /// remaining steps in the try block are then skipped.
        /// </summary>
        private void Unbind()
        {
            try
            {
                UnbindSourceStatisticsView();
                UnbindEvents();
                UnbindSourceGroupingView();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("AlarmOverview::Unbind  Exception  {0}", ex);
            }
        }

        /// <summary>
        /// Subscribes to the controller, then builds the grouping view immediately for
        /// CurrentAlarms instead of waiting for a ChangedGroupingView event.
        /// </summary>
        private void BindEvents()
        {
            UTPollerClient.State.AlarmLogController.Updated += OnUpdated;
            UTPollerClient.State.AlarmLogController.ChangingGroupingView += OnChangingGroupingView;
            UTPollerClient.State.AlarmLogController.ChangedGroupingView += OnChangedGroupingView;

            // The initial build always uses CurrentAlarms. UiOnFormLoaded then selects the
            // statistics row for the controller's actual current category.
            OnChangingGroupingView();
            OnChangedGroupingView(PollingLogCategory.CurrentAlarms);
        }

        private void UnbindEvents()
        {
            UTPollerClient.State.AlarmLogController.Updated -= OnUpdated;
            UTPollerClient.State.AlarmLogController.ChangingGroupingView -= OnChangingGroupingView;
            UTPollerClient.State.AlarmLogController.ChangedGroupingView -= OnChangedGroupingView;
        }

        #endregion //Functions

        #endregion //Bind/Unbind

        #region Helpers

        /// <summary>
        /// A count below 1, including 0 and negative values, hides the label; otherwise the label
        /// shows the formatted count. For example, 3 fills the resource format with 3 and makes the
        /// label visible.
        /// </summary>
        private void SetAlarmCount(int count)
        {
            if (count < 1)
            {
                tsl_AlarmCount.Visible = false;
            }
            else
            {
                tsl_AlarmCount.Text = string.Format(UnilockResources.ToolStripAlarmLabel, count);
                tsl_AlarmCount.Visible = true;
            }
        }

        /// <summary>
        /// Creates one inner dictionary per view type from the factory's table setup. Only visible
        /// columns other than the filler get an entry, holding the setup width. For example, a
        /// setup with visible column A of width 80, hidden column B and the filler yields {A: 80}.
        /// A duplicate column name keeps the last width.
        /// </summary>
        private void InitColumnWidths(out Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> targetColumnWidths,
                Func<AlarmLogGroupingViewType, DataTableSetup> getTableSetupDelegate, IEnumerable<AlarmLogGroupingViewType> viewTypes)
        {
            targetColumnWidths = new Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>>();

            foreach (AlarmLogGroupingViewType groupingViewType in viewTypes)
            {
                DataTableSetup tableSetup = getTableSetupDelegate.Invoke(groupingViewType);
                targetColumnWidths[groupingViewType] = new Dictionary<string, int>();

                foreach (DataColumnSetup column in tableSetup.Columns)
                {
                    if (column.Visible && column.ColumnName != m_ActivityLogViewSetup.ColumnNameEmpty)
                        targetColumnWidths[groupingViewType][column.ColumnName] = column.Width;
                }
            }
        }

        /// <summary>
        /// Writes each width under an object name made of the prefix and the view type, for example
        /// "m_DetailViewColumnWidths_Default", with the column field name as key.
        /// </summary>
        private void SaveColumnWidths(Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> columnWidthSet,
            OperatorSettings settings, string objectNamePrefix)
        {
            foreach (KeyValuePair<AlarmLogGroupingViewType, Dictionary<string, int>> columnWidthSubSet in columnWidthSet)
            {
                string objectName = string.Format("{0}_{1}", objectNamePrefix, columnWidthSubSet.Key);

                foreach (KeyValuePair<string, int> columnWidth in columnWidthSubSet.Value)
                    settings.SetLongValue(objectName, columnWidth.Key, columnWidth.Value); 
            }
        }

        /// <summary>
        /// Reads back only the keys already present. Keys.ToList() takes a copy, so the dictionary
        /// can be written to while its keys are iterated. Convert.ToInt32 throws on values outside
        /// the int range.
        /// </summary>
        private void LoadColumnWidths(Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> columnWidthSet,
            OperatorSettings settings, string objectNamePrefix)
        {
            foreach (KeyValuePair<AlarmLogGroupingViewType, Dictionary<string, int>> columnWidthSubSet in columnWidthSet)
            {
                string objectName = string.Format("{0}_{1}", objectNamePrefix, columnWidthSubSet.Key);

                foreach (string columnFieldName in columnWidthSubSet.Value.Keys.ToList())
                {
                    long loadedWidth;

                    if (settings.TryGetLongValue(objectName, columnFieldName, out loadedWidth))
                        columnWidthSubSet.Value[columnFieldName] = Convert.ToInt32(loadedWidth);
                }
            }
        }

        /// <summary>
        /// Records the width only for tracked columns, so hidden columns and the filler, which
        /// InitColumnWidths left out, are never stored.
        /// </summary>
        private void UpdateColumnWidth(Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> targetColumnWidths,
            AlarmLogGroupingViewType viewType, Column xgColumn)
        {
            if (ContainsColumn(targetColumnWidths, viewType, xgColumn.FieldName))
                targetColumnWidths[viewType][xgColumn.FieldName] = xgColumn.Width;
        }

        /// <summary>
        /// The filler column gets the available width computed from the current columns and
        /// displayWidth. A tracked column gets its stored width, and an untracked one gets 0. For
        /// example, a grouping grid with a 600 pixel display rectangle and a side margin of 20
        /// passes 580.
        /// </summary>
        private int GetColumnWidth(Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> sourceColumnWidths,
            IList<Column> xgColumns, AlarmLogGroupingViewType viewType, string fieldName, int displayWidth = 0)
        {
            if (fieldName == m_ActivityLogViewSetup.ColumnNameEmpty)
                return xgColumns.GetAvailableColumnWidth(displayWidth, fieldName);

            if (ContainsColumn(sourceColumnWidths, viewType, fieldName))
                return sourceColumnWidths[viewType][fieldName];

            return 0;
        }

        /// <summary>
        /// Checks both dictionary levels, so a missing view type and a missing field name both give
        /// false instead of throwing.
        /// </summary>
        private bool ContainsColumn(Dictionary<AlarmLogGroupingViewType, Dictionary<string, int>> columnWidths,
            AlarmLogGroupingViewType viewType, string fieldName)
        {
            return columnWidths.ContainsKey(viewType) && columnWidths[viewType].ContainsKey(fieldName);
        }

        /// <summary>
        /// An empty log id cell reads as 0. The controller's lookup decides the result and fills
        /// the entry.
        /// </summary>
        private bool GetLog(out LDLogEntry log, Cell xgLogIdCell)
        {
            uint logId = xgLogIdCell.GetValue(0U);
            return UTPollerClient.State.AlarmLogController.GetLog(out log, logId);
        }

        private bool GetLogGrouping(out LDLogEntryGrouping logGrouping, Cell xgLogIdCell)
        {
            uint logId = xgLogIdCell.GetValue(0U);
            return UTPollerClient.State.AlarmLogController.GetLogGrouping(out logGrouping, logId);
        }

        /// <summary>
        /// An empty category cell falls back to CurrentAlarms before the controller lookup.
        /// </summary>
        private bool GetLogStatistics(out LDAlarmLogStatistics logStatistics, Cell xgLogCategoryCell)
        {
            PollingLogCategory logCategory = xgLogCategoryCell.GetValue(PollingLogCategory.CurrentAlarms);
            return UTPollerClient.State.AlarmLogController.GetLogStatistics(out logStatistics, logCategory);
        }

        /// <summary>
        /// Finds the named column, takes its index, reads the value from ItemArray and converts it
        /// to T with Convert.ChangeType. If the column is missing, the indexer returns null,
        /// IndexOf returns -1, and reading ItemArray throws.
        /// </summary>
        private T GetDataRowFieldValue<T>(System.Data.DataRow dataRow, string fieldName)
        {
            DataColumn dataColumn = dataRow.Table.Columns[fieldName];
            int columnIndex = dataRow.Table.Columns.IndexOf(dataColumn);
            return (T) Convert.ChangeType(dataRow.ItemArray[columnIndex], typeof (T));
        }

        /// <summary>
        /// Raises FormLoaded only when there is a subscriber. The designer code subscribes
        /// UiOnFormLoaded.
        /// </summary>
        private void NotifyFormLoaded()
        {
            if (FormLoaded != null)
                FormLoaded(this);
        }

        #endregion Helpers

        #region Designer

        private IContainer components;
        private ToolStrip ts_AlarmOverview;
        private ToolStripButton tsb_ResetSelectedAlarms;
        private ToolStripButton tsb_ResetAllAlarms;
        private ToolStripSeparator toolStripSeparator2;
        private SplitContainer sc_AlarmOverview;
        private XceedGridControl xg_GroupingView;
        private ToolStripLabel tsl_AlarmCount;
        private AccessRestrictablePanel arp_AlarmOverview;
        private ULXceedGrid xg_StatisticsView;
        private GroupBox gb_StatisticsView;
        private GroupBox gb_GroupingView;
        private TableLayoutPanel tlp_GroupingView;
        private TableLayoutPanel tlp_LogTypes;
        private Label l_ClearedAlarmLogs;
        private Label l_AlarmLogs;
        private Label l_SystemLogs;
        private Label l_ControlpointLogs;
        private TableLayoutPanel tlp_StatisticsView;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on the disposing path, then lets the
            // base form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a toolbar on top, then an access restrictable panel holding
        /// a horizontal split container. The fixed upper panel (splitter at 120) holds the
        /// statistics group box; the lower panel holds the grouping grid group box and a row of
        /// four legend labels. It also subscribes the two reset buttons and FormLoaded.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resourceManager = new ComponentResourceManager(typeof(AlarmOverview));
            this.ts_AlarmOverview = new ToolStrip();
            this.tsb_ResetSelectedAlarms = new ToolStripButton();
            this.tsb_ResetAllAlarms = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsl_AlarmCount = new ToolStripLabel();
            this.sc_AlarmOverview = new SplitContainer();
            this.tlp_StatisticsView = new TableLayoutPanel();
            this.gb_StatisticsView = new GroupBox();
            this.xg_StatisticsView = new ULXceedGrid();
            this.tlp_GroupingView = new TableLayoutPanel();
            this.gb_GroupingView = new GroupBox();
            this.xg_GroupingView = new XceedGridControl();
            this.tlp_LogTypes = new TableLayoutPanel();
            this.l_ClearedAlarmLogs = new Label();
            this.l_AlarmLogs = new Label();
            this.l_SystemLogs = new Label();
            this.l_ControlpointLogs = new Label();
            this.arp_AlarmOverview = new AccessRestrictablePanel();
            this.ts_AlarmOverview.SuspendLayout();
            ((ISupportInitialize)(this.sc_AlarmOverview)).BeginInit();
            this.sc_AlarmOverview.Panel1.SuspendLayout();
            this.sc_AlarmOverview.Panel2.SuspendLayout();
            this.sc_AlarmOverview.SuspendLayout();
            this.tlp_StatisticsView.SuspendLayout();
            this.gb_StatisticsView.SuspendLayout();
            ((ISupportInitialize)(this.xg_StatisticsView)).BeginInit();
            this.tlp_GroupingView.SuspendLayout();
            this.gb_GroupingView.SuspendLayout();
            ((ISupportInitialize)(this.xg_GroupingView)).BeginInit();
            this.tlp_LogTypes.SuspendLayout();
            this.arp_AlarmOverview.ClientArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // ts_AlarmOverview
            // 
            this.ts_AlarmOverview.GripMargin = new Padding(0);
            this.ts_AlarmOverview.GripStyle = ToolStripGripStyle.Hidden;
            this.ts_AlarmOverview.Items.AddRange(new ToolStripItem[] {
                this.tsb_ResetSelectedAlarms,
                this.tsb_ResetAllAlarms,
                this.toolStripSeparator2,
                this.tsl_AlarmCount});
            this.ts_AlarmOverview.Location = new Point(0, 0);
            this.ts_AlarmOverview.Name = "ts_AlarmOverview";
            this.ts_AlarmOverview.RenderMode = ToolStripRenderMode.Professional;
            this.ts_AlarmOverview.Size = new Size(584, 25);
            this.ts_AlarmOverview.TabIndex = 3;
            this.ts_AlarmOverview.Text = "toolStrip1";
            // 
            // tsb_ResetSelectedAlarms
            // 
            this.tsb_ResetSelectedAlarms.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsb_ResetSelectedAlarms.Image = Resources.bell_1;
            this.tsb_ResetSelectedAlarms.ImageTransparentColor = Color.Magenta;
            this.tsb_ResetSelectedAlarms.Name = "tsb_ResetSelectedAlarms";
            this.tsb_ResetSelectedAlarms.Size = new Size(23, 22);
            this.tsb_ResetSelectedAlarms.Text = "toolStripButton3";
            this.tsb_ResetSelectedAlarms.ToolTipText = "Afstil valgte skærmalarmer";
            this.tsb_ResetSelectedAlarms.Click += new EventHandler(this.UiOnResetSelectedAlarms);
            // 
            // tsb_ResetAllAlarms
            // 
            this.tsb_ResetAllAlarms.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsb_ResetAllAlarms.Image = Resources.IMG153_Bell_2_med_kryds_96pinch_16x16;
            this.tsb_ResetAllAlarms.ImageTransparentColor = Color.Magenta;
            this.tsb_ResetAllAlarms.Name = "tsb_ResetAllAlarms";
            this.tsb_ResetAllAlarms.Size = new Size(23, 22);
            this.tsb_ResetAllAlarms.Text = "toolStripButton5";
            this.tsb_ResetAllAlarms.ToolTipText = "Afstil alle skærmalarmer";
            this.tsb_ResetAllAlarms.Visible = false;
            this.tsb_ResetAllAlarms.Click += new EventHandler(this.UiOnResetAllAlarms);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tsl_AlarmCount
            // 
            this.tsl_AlarmCount.Name = "tsl_AlarmCount";
            this.tsl_AlarmCount.Size = new Size(0, 22);
            // 
            // sc_AlarmOverview
            // 
            this.sc_AlarmOverview.Dock = DockStyle.Fill;
            this.sc_AlarmOverview.FixedPanel = FixedPanel.Panel1;
            this.sc_AlarmOverview.Location = new Point(0, 0);
            this.sc_AlarmOverview.Margin = new Padding(0);
            this.sc_AlarmOverview.Name = "sc_AlarmOverview";
            this.sc_AlarmOverview.Orientation = Orientation.Horizontal;
            this.sc_AlarmOverview.Panel1.Controls.Add(this.tlp_StatisticsView);
            this.sc_AlarmOverview.Panel2.Controls.Add(this.tlp_GroupingView);
            this.sc_AlarmOverview.Size = new Size(584, 337);
            this.sc_AlarmOverview.SplitterDistance = 120;
            this.sc_AlarmOverview.TabIndex = 4;
            // 
            // tlp_StatisticsView
            // 
            this.tlp_StatisticsView.AutoSize = true;
            this.tlp_StatisticsView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlp_StatisticsView.ColumnCount = 1;
            this.tlp_StatisticsView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlp_StatisticsView.Controls.Add(this.gb_StatisticsView, 0, 0);
            this.tlp_StatisticsView.Dock = DockStyle.Fill;
            this.tlp_StatisticsView.Location = new Point(0, 0);
            this.tlp_StatisticsView.Name = "tlp_StatisticsView";
            this.tlp_StatisticsView.RowCount = 1;
            this.tlp_StatisticsView.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tlp_StatisticsView.Size = new Size(584, 120);
            this.tlp_StatisticsView.TabIndex = 3;
            // 
            // gb_StatisticsView
            // 
            this.gb_StatisticsView.AutoSize = true;
            this.gb_StatisticsView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gb_StatisticsView.Controls.Add(this.xg_StatisticsView);
            this.gb_StatisticsView.Dock = DockStyle.Fill;
            this.gb_StatisticsView.Location = new Point(3, 3);
            this.gb_StatisticsView.Name = "gb_StatisticsView";
            this.gb_StatisticsView.Size = new Size(578, 114);
            this.gb_StatisticsView.TabIndex = 2;
            this.gb_StatisticsView.TabStop = false;
            this.gb_StatisticsView.Text = "Alarmtyper";
            // 
            // xg_StatisticsView
            // 
            this.xg_StatisticsView.AllowCellNavigation = false;
            this.xg_StatisticsView.Dock = DockStyle.Fill;
            this.xg_StatisticsView.FixedColumnSplitter.Visible = false;
            this.xg_StatisticsView.Location = new Point(3, 16);
            this.xg_StatisticsView.Name = "xg_StatisticsView";
            this.xg_StatisticsView.RowSelectorPane.AllowRowResize = false;
            this.xg_StatisticsView.RowSelectorPane.Visible = false;
            this.xg_StatisticsView.Size = new Size(572, 95);
            this.xg_StatisticsView.TabIndex = 0;
            // 
            // tlp_GroupingView
            // 
            this.tlp_GroupingView.AutoSize = true;
            this.tlp_GroupingView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlp_GroupingView.ColumnCount = 1;
            this.tlp_GroupingView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_GroupingView.Controls.Add(this.gb_GroupingView, 0, 0);
            this.tlp_GroupingView.Controls.Add(this.tlp_LogTypes, 0, 1);
            this.tlp_GroupingView.Dock = DockStyle.Fill;
            this.tlp_GroupingView.Location = new Point(0, 0);
            this.tlp_GroupingView.Margin = new Padding(0);
            this.tlp_GroupingView.Name = "tlp_GroupingView";
            this.tlp_GroupingView.RowCount = 2;
            this.tlp_GroupingView.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_GroupingView.RowStyles.Add(new RowStyle());
            this.tlp_GroupingView.Size = new Size(584, 213);
            this.tlp_GroupingView.TabIndex = 1;
            // 
            // gb_GroupingView
            // 
            this.gb_GroupingView.AutoSize = true;
            this.gb_GroupingView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gb_GroupingView.Controls.Add(this.xg_GroupingView);
            this.gb_GroupingView.Dock = DockStyle.Fill;
            this.gb_GroupingView.Location = new Point(3, 3);
            this.gb_GroupingView.Name = "gb_GroupingView";
            this.gb_GroupingView.Size = new Size(578, 171);
            this.gb_GroupingView.TabIndex = 0;
            this.gb_GroupingView.TabStop = false;
            this.gb_GroupingView.Text = "Alarmkilder med stackede alarmer";
            // 
            // xg_GroupingView
            // 
            this.xg_GroupingView.Dock = DockStyle.Fill;
            this.xg_GroupingView.Location = new Point(3, 16);
            this.xg_GroupingView.Name = "xg_GroupingView";
            this.xg_GroupingView.Size = new Size(572, 152);
            this.xg_GroupingView.TabIndex = 0;
            // 
            // tlp_LogTypes
            // 
            this.tlp_LogTypes.AutoSize = true;
            this.tlp_LogTypes.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlp_LogTypes.ColumnCount = 5;
            this.tlp_LogTypes.ColumnStyles.Add(new ColumnStyle());
            this.tlp_LogTypes.ColumnStyles.Add(new ColumnStyle());
            this.tlp_LogTypes.ColumnStyles.Add(new ColumnStyle());
            this.tlp_LogTypes.ColumnStyles.Add(new ColumnStyle());
            this.tlp_LogTypes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_LogTypes.Controls.Add(this.l_ClearedAlarmLogs, 1, 0);
            this.tlp_LogTypes.Controls.Add(this.l_AlarmLogs, 0, 0);
            this.tlp_LogTypes.Controls.Add(this.l_SystemLogs, 3, 0);
            this.tlp_LogTypes.Controls.Add(this.l_ControlpointLogs, 2, 0);
            this.tlp_LogTypes.Dock = DockStyle.Fill;
            this.tlp_LogTypes.Location = new Point(5, 182);
            this.tlp_LogTypes.Margin = new Padding(5);
            this.tlp_LogTypes.Name = "tlp_LogTypes";
            this.tlp_LogTypes.RowCount = 1;
            this.tlp_LogTypes.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_LogTypes.Size = new Size(574, 26);
            this.tlp_LogTypes.TabIndex = 1;
            // 
            // l_ClearedAlarmLogs
            // 
            this.l_ClearedAlarmLogs.Anchor = AnchorStyles.Left;
            this.l_ClearedAlarmLogs.Location = new Point(124, 3);
            this.l_ClearedAlarmLogs.Margin = new Padding(3);
            this.l_ClearedAlarmLogs.Name = "l_ClearedAlarmLogs";
            this.l_ClearedAlarmLogs.Size = new Size(115, 20);
            this.l_ClearedAlarmLogs.TabIndex = 3;
            this.l_ClearedAlarmLogs.Text = "l_ClearedAlarmLogs";
            this.l_ClearedAlarmLogs.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // l_AlarmLogs
            // 
            this.l_AlarmLogs.Anchor = AnchorStyles.Left;
            this.l_AlarmLogs.Location = new Point(3, 3);
            this.l_AlarmLogs.Margin = new Padding(3);
            this.l_AlarmLogs.Name = "l_AlarmLogs";
            this.l_AlarmLogs.Size = new Size(115, 20);
            this.l_AlarmLogs.TabIndex = 2;
            this.l_AlarmLogs.Text = "l_AlarmLogs";
            this.l_AlarmLogs.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // l_SystemLogs
            // 
            this.l_SystemLogs.Anchor = AnchorStyles.Left;
            this.l_SystemLogs.Location = new Point(366, 3);
            this.l_SystemLogs.Margin = new Padding(3);
            this.l_SystemLogs.Name = "l_SystemLogs";
            this.l_SystemLogs.Size = new Size(115, 20);
            this.l_SystemLogs.TabIndex = 1;
            this.l_SystemLogs.Text = "l_SystemLogs";
            this.l_SystemLogs.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // l_ControlpointLogs
            // 
            this.l_ControlpointLogs.Anchor = AnchorStyles.Left;
            this.l_ControlpointLogs.Location = new Point(245, 3);
            this.l_ControlpointLogs.Margin = new Padding(3);
            this.l_ControlpointLogs.Name = "l_ControlpointLogs";
            this.l_ControlpointLogs.Size = new Size(115, 20);
            this.l_ControlpointLogs.TabIndex = 0;
            this.l_ControlpointLogs.Text = "l_ControlpointLogs";
            this.l_ControlpointLogs.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // arp_AlarmOverview
            // 
            this.arp_AlarmOverview.ClientArea.AutoSize = true;
            this.arp_AlarmOverview.ClientArea.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.arp_AlarmOverview.ClientArea.Controls.Add(this.sc_AlarmOverview);
            this.arp_AlarmOverview.ClientArea.Dock = DockStyle.Fill;
            this.arp_AlarmOverview.ClientArea.Location = new Point(0, 0);
            this.arp_AlarmOverview.ClientArea.Margin = new Padding(0);
            this.arp_AlarmOverview.ClientArea.Name = "ClientArea";
            this.arp_AlarmOverview.ClientArea.Size = new Size(584, 337);
            this.arp_AlarmOverview.ClientArea.TabIndex = 0;
            this.arp_AlarmOverview.ClientAreaAutoScroll = false;
            this.arp_AlarmOverview.ClientAreaAutoSize = true;
            this.arp_AlarmOverview.ClientAreaAutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.arp_AlarmOverview.Dock = DockStyle.Fill;
            this.arp_AlarmOverview.Location = new Point(0, 25);
            this.arp_AlarmOverview.Name = "arp_AlarmOverview";
            this.arp_AlarmOverview.Size = new Size(584, 337);
            this.arp_AlarmOverview.TabIndex = 5;
            // 
            // AlarmOverview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 362);
            this.Controls.Add(this.arp_AlarmOverview);
            this.Controls.Add(this.ts_AlarmOverview);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resourceManager.GetObject("$this.Icon")));
            this.Name = "AlarmOverview";
            this.Text = "Alarmoversigt";
            this.FormLoaded += new Action<IOperatorRights>(this.UiOnFormLoaded);
            this.ts_AlarmOverview.ResumeLayout(false);
            this.ts_AlarmOverview.PerformLayout();
            this.sc_AlarmOverview.Panel1.ResumeLayout(false);
            this.sc_AlarmOverview.Panel1.PerformLayout();
            this.sc_AlarmOverview.Panel2.ResumeLayout(false);
            this.sc_AlarmOverview.Panel2.PerformLayout();
            ((ISupportInitialize)(this.sc_AlarmOverview)).EndInit();
            this.sc_AlarmOverview.ResumeLayout(false);
            this.tlp_StatisticsView.ResumeLayout(false);
            this.tlp_StatisticsView.PerformLayout();
            this.gb_StatisticsView.ResumeLayout(false);
            ((ISupportInitialize)(this.xg_StatisticsView)).EndInit();
            this.tlp_GroupingView.ResumeLayout(false);
            this.tlp_GroupingView.PerformLayout();
            this.gb_GroupingView.ResumeLayout(false);
            ((ISupportInitialize)(this.xg_GroupingView)).EndInit();
            this.tlp_LogTypes.ResumeLayout(false);
            this.arp_AlarmOverview.ClientArea.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion //Designer
    }
}
