/*
 * A Windows Forms view shows a list of time periods in an Xceed grid and lets the user add, edit
 * and delete them. Each period is wrapped in a PeriodInfo row, and those rows sit in a BindingList
 * behind a BindingSource. Changing PeriodsContainer, SortOrder, Locked or ShowCheckBox raises
 * InitGrid with a freshly built grid setup, and most changes also raise Refreshed and Updated and
 * restart the refresh timer. Edits travel from the cell editor controls through UpdatePeriod into
 * the selected row's Combined properties, which write to the subclass's Begin and End.
 * PeriodsUlXceedGrid must be assigned before any cell event, timer tick or SetCurrentPeriodLocked
 * call, because those read it directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Objects;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods
{
    /// <summary>
    /// Subclasses supply the default container, grid population, add handling and the delay until
    /// the next status change. The view keeps one PeriodInfo&lt;TPeriod&gt; row per displayed
    /// period.
    /// </summary>
    public abstract class TimePeriodsView<TPeriod> : ITimePeriodsView<TPeriod> where TPeriod : class, ICloneable, new()
    {
        #region Nested type: PeriodInfo

        /// <summary> Presents exceptionperiod-container as a row in exceptionperiod-table. </summary>
        protected abstract class PeriodInfo<T> where T : class, ICloneable, new()
        {
            /// <summary>
            /// GetSource returns this same instance, so a delete can remove the matching element
            /// from PeriodsContainer.
            /// </summary>
            protected readonly T m_Source;
            private readonly PeriodStatusIcons m_PeriodStatusIcons;

            /// <summary>
            /// A false checked flag means that side of the period is open, and Begin or End then
            /// holds the database sentinel. The backup value travels with the value as ValueBackup.
            /// </summary>
            private bool m_BeginChecked;
            private DateTime m_BeginBackup;
            private bool m_EndChecked;
            private DateTime m_EndBackup;

            protected PeriodInfo(T source, Image deleteIcon, PeriodStatusIcons periodStatusIcons, bool beginChecked, DateTime beginBackup, bool endChecked, DateTime endBackup)
            {
                m_Source = source;
                DeleteIcon = deleteIcon;
                m_PeriodStatusIcons = periodStatusIcons;
                m_BeginChecked = beginChecked;
                // When a side is unchecked, its backup is seeded with the current time so the row
                // always carries a concrete date.
                m_BeginBackup = !m_BeginChecked ? DateTime.Now : beginBackup;
                m_EndChecked = endChecked;
                m_EndBackup = !m_EndChecked ? DateTime.Now : endBackup;
            }

            protected abstract DateTime Begin { get; set; }
            protected abstract DateTime End { get; set; }

            public abstract string Description { get; set; }
            /// <summary>
            /// The icon is computed from Begin, End and the current time on every read and is never
            /// stored. That is why the refresh timer only needs to repaint the grid.
            /// </summary>
            public Image StatusIcon { get { return m_PeriodStatusIcons.GetIcon(Begin, End, DateTime.Now); } }

            public UlTimePeriodsDateTime CombinedBegin
            {
                // Each read builds a new value from the checked flag, the current Begin and the
                // backup, so changing the returned object does not change the row.
                get { return new UlTimePeriodsDateTime(m_BeginChecked, Begin, m_BeginBackup); }
                set
                {
                    m_BeginChecked = value.Checked;

                    // Unchecked stores MinValueDB as an open start. Checked with a value at or
                    // below MinValueDB stores the current time instead, so a checked begin never
                    // holds the sentinel.
                    if (!m_BeginChecked) Begin = DatetimeExtensions.MinValueDB;
                    else if (value.Value > DatetimeExtensions.MinValueDB) Begin = value.Value;
                    else Begin = DateTime.Now;

                    m_BeginBackup = value.ValueBackup;
                }
            }

            public UlTimePeriodsDateTime CombinedEnd
            {
                get { return new UlTimePeriodsDateTime(m_EndChecked, End, m_EndBackup); }
                set
                {
                    m_EndChecked = value.Checked;

                    // This mirrors CombinedBegin. Unchecked stores MaxValueDB, and checked with a
                    // value at or above MaxValueDB falls back to the current time.
                    if (!m_EndChecked) End = DatetimeExtensions.MaxValueDB;
                    else if (value.Value < DatetimeExtensions.MaxValueDB) End = value.Value;
                    else End = DateTime.Now;

                    m_EndBackup = value.ValueBackup;
                }
            }

            public Image DeleteIcon { get; private set; }
            public T GetSource() { return m_Source; }
        }

        #endregion

        protected readonly IPersistenceObjectInfo m_ObjectInfo;
        /// <summary>
        /// Index 1, the pencil, is the edit hint drawn in the date and description viewer cells.
        /// </summary>
        protected readonly ImageList m_ImageList;

        /// <summary>
        /// Position on this source is the selected row. GetCurrentPeriod and GetSelectedPosition
        /// read it, and its PositionChanged event resets the single-click edit state.
        /// </summary>
        private readonly BindingSource m_PeriodsSource;
        protected readonly BindingList<PeriodInfo<TPeriod>> m_Periods;

        protected PeriodStatusIcons m_PeriodStatusIcons;

        /// <summary>
        /// This is a Windows Forms timer, so Tick runs on the UI thread. It is restarted by
        /// ResetRefreshTimer after every change.
        /// </summary>
        private readonly Timer m_RefreshTimer;
        /// <summary>
        /// While true, position changes are ignored, so repositioning done by code does not reset
        /// the single-click edit state.
        /// </summary>
        protected bool m_IsUpdating;

        #region constructor

        protected TimePeriodsView(UniLockObjectType objectType, PeriodDateTimeUtils dateTimeUtils)
        {
            m_ObjectInfo = new PersistenceObjectInfoFactory(false).Get(objectType);
            DateTimeUtils = dateTimeUtils;

            m_Locked = false;
            m_ShowCheckBox = false;
            m_SortOrder = SortOrder.Ascending;

            m_RefreshTimer = new Timer();
            m_RefreshTimer.Tick += UiOnRefreshTick;

            m_ImageList = new ImageList();
            m_ImageList.Images.Add(Resources.IMG153_Blue_Minus_16_n_p_16x16);
            m_ImageList.Images.Add(Resources.Pencil_Blue_16x16);

            m_Periods = new BindingList<PeriodInfo<TPeriod>>();
            m_PeriodsSource = new BindingSource { DataSource = m_Periods };
            // Position changes clear the armed single click, so the first click on a newly
            // selected row never opens an editor.
            m_PeriodsSource.PositionChanged += UiOnPositionChanged;
        }

        #endregion

        #region abstract methods

        /// <summary> Checks if period list is valid. (A period list is valid if it contains no "deleted" tags, and after sorting, if no overlaps
        ///     between periods are found) </summary>
        public abstract bool VerifyPeriodsValid();

        protected abstract PeriodsContainer<TPeriod> GetDefaultContainer();
        protected abstract void PopulateGrid();
        protected abstract TimeSpan GetStatusChangeDelay();

        #endregion

        #region properties & events

        public event EventHandler<PeriodsStatusEventArgs> Refreshed;
        public event EventHandler Updated;

        public event EventHandler<ULXceedGridSetupEventArgs> InitGrid;
        public event EventHandler Added;

        public PeriodDateTimeUtils DateTimeUtils { get; private set; }

        private ImageList ilStatusIcons;

        /// <summary>
        /// The setter always replaces the icon set, so assigning null leaves an empty set. A
        /// non-null list needs at least four images, in the order expired, next, ongoing, then the
        /// fourth status.
        /// </summary>
        public ImageList StatusIconsImageList
        {
            get { return ilStatusIcons; }
            set
            {
                m_PeriodStatusIcons = new PeriodStatusIcons();
                ilStatusIcons = value;

                if (ilStatusIcons == null) return;
                m_PeriodStatusIcons.AddIcon(PeriodStatus.ExpiredPeriod, ilStatusIcons.Images[0]);
                m_PeriodStatusIcons.AddIcon(PeriodStatus.NextPeriod, ilStatusIcons.Images[1]);
                m_PeriodStatusIcons.AddIcon(PeriodStatus.OngoingPeriod, ilStatusIcons.Images[2]);
                m_PeriodStatusIcons.AddIcon(PeriodStatus.PuresPeriod, ilStatusIcons.Images[3]);
            }
        }

        private Button bAdd;

        /// <summary> Button to add a new exception period to the table. </summary>
        public Button AddButton
        {
            get { return bAdd; }
            set
            {
                // The handler is moved from the old button to the new one, so only the current
                // button drives UiOnAddClick.
                bAdd.RemoveEventHandler("Click", new EventHandler(UiOnAddClick));
                bAdd = value;
                bAdd.AddEventHandler("Click", new EventHandler(UiOnAddClick));
            }
        }

        /// <summary> Presents exceptionperiods as an table view. </summary>
        private ULXceedGrid ulxgPeriods;

        public ULXceedGrid PeriodsUlXceedGrid
        {
            get { return ulxgPeriods; }
            set
            {
                ulxgPeriods = value;
                if (ulxgPeriods == null) return;
                // The binding source is attached before PopulateGrid runs, so rows the subclass
                // adds appear in the grid.
                ulxgPeriods.DataSource = m_PeriodsSource;
                ulxgPeriods.ClearSelectedRows();
                PopulateGrid();
            }
        }

        private bool m_Locked;

        public bool Locked
        {
            get { return m_Locked; }
            set
            {
                // The assignment inside the comparison checks the old value against the new one.
                // For example, going from false to true makes the test true, so the grid is set up
                // again and the Add button is disabled; assigning the same value does nothing.
                if (m_Locked != (m_Locked = value))
                {
                    NotifyInitGrid();
                    bAdd.SetProperty("Enabled", !m_Locked);
                }
            }
        }

        private bool m_PeriodLocked;

        /// <summary> Locks and unlocks single period if new exception periods or profiles are added. </summary>
        protected void SetCurrentPeriodLocked(bool locked)
        {
            // The early return skips the work when the value is unchanged. Read-only combines both
            // locks, so unlocking a single period while the whole view is locked keeps the grid
            // read-only.
            if (m_PeriodLocked == (m_PeriodLocked = locked)) return;

            var readOnly = m_Locked || m_PeriodLocked;

            PeriodsUlXceedGrid.SetProperty("ReadOnly", readOnly);
            PeriodsUlXceedGrid.SetProperty("AllowCellNavigation", !readOnly);
        }

        private bool m_ShowCheckBox;

        public bool ShowCheckBox
        {
            get { return m_ShowCheckBox; }
            set
            {
                if (m_ShowCheckBox != (m_ShowCheckBox = value)) NotifyInitGrid();
            }
        }

        private SortOrder m_SortOrder;

        public SortOrder SortOrder
        {
            get { return m_SortOrder; }
            set
            {
                // A real change rebuilds the grid setup and re-notifies listeners, because the
                // default selected position depends on the order.
                if (m_SortOrder == (m_SortOrder = value)) return;
                NotifyInitGrid();
                NotifyRefreshed();
                NotifyUpdated();
                ResetRefreshTimer();
            }
        }

        /// <summary>
        /// Restarts the timer that refreshes the grid when the next period status change is due.
        /// </summary>
        protected void ResetRefreshTimer()
        {
            m_RefreshTimer.Stop();
            // With no elements the timer stays stopped, so an empty container never ticks.
            if (!PeriodsContainer.Elements.Any()) return; //no need to refresh timer if period is empty

            var delay = GetStatusChangeDelay();

            // Limit interval to int.MaxValue milliseconds, including a 500 ms margin after the status change.
            const int int31OneLess = int.MaxValue - 500;
            // For example, a 3-second delay gives 3000 + 500 = 3500 ms. A delay at or above
            // int.MaxValue - 500 ms is capped there, and adding the margin gives exactly
            // int.MaxValue, so the interval still fits in an int.
            m_RefreshTimer.Interval = (int31OneLess > delay.TotalMilliseconds ? (int)delay.TotalMilliseconds : int31OneLess) + 500;
            m_RefreshTimer.Start();
        }

        private PeriodsContainer<TPeriod> m_PeriodsContainer;

        public PeriodsContainer<TPeriod> PeriodsContainer
        {
            // The default container is created lazily on first read and then kept.
            get { return m_PeriodsContainer ?? (m_PeriodsContainer = GetDefaultContainer()); }
            set
            {
                // Assigning a container, even the same one, always runs the full cycle of grid
                // setup, status, update and timer.
                m_PeriodsContainer = value;
                NotifyInitGrid();
                NotifyRefreshed();
                NotifyUpdated();
                ResetRefreshTimer();
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// New or fallback selection goes to the last row when ascending and the first row when
        /// descending. For example, 5 rows in ascending order give index 4.
        /// </summary>
        protected int GetDefaultPosition() { return SortOrder != SortOrder.Descending ? m_Periods.Count - 1 : 0; }

        /// <summary> Returns currently selected period as PeriodInfo. </summary>
        protected PeriodInfo<TPeriod> GetCurrentPeriod()
        {
            // A position of -1, meaning no row is selected, yields null.
            return m_PeriodsSource.Position >= 0 ? m_Periods[m_PeriodsSource.Position] : null;
        }

        protected void NotifyRefreshed() { if (Refreshed != null) Refreshed(this, new PeriodsStatusEventArgs(PeriodsContainer.GetPeriodStatus())); }
        protected void NotifyUpdated() { if (Updated != null) Updated(this, new EventArgs()); }

        /// <summary>
        /// Every notification builds a brand-new setup through GetSetup, so handlers receive new
        /// columns and row templates each time.
        /// </summary>
        protected void NotifyInitGrid() { if (InitGrid != null) InitGrid(this, new ULXceedGridSetupEventArgs(GetSetup())); }
        protected void NotifyAdded() { if (Added != null) Added(this, new EventArgs()); }

        #endregion

        #region event handlers

        /// <summary> If selected period is changed, leaves the edit-mode on any new or exception period. </summary>
        protected virtual void UiOnPositionChanged(object sender, EventArgs e)
        {
            if (m_IsUpdating) return;
            // Clearing the flag means a click on a different row only arms editing. A second click
            // is then needed to open the editor.
            m_SingleClickEdit = false;
        }

        protected abstract void UiOnAddClick(object sender, EventArgs e);

        private void UiOnDataRowTemplateCellClick(DataCell cell)
        {
            // Clicks do nothing while the grid is read-only or cell navigation is off.
            if (!IsUnlocked()) return;

            if (cell.FieldName == "DeleteIcon")
            {
                // The && short-circuits, so the container is touched only if the row was in the
                // list. The grid is refreshed only when both removals succeed, and the selection
                // is then moved to a valid row.
                var pi = GetCurrentPeriod();
                //if the exception period is deleted, refresh list
                if (m_Periods.Remove(pi) && PeriodsContainer.Remove(pi.GetSource()))
                {
                    PeriodsUlXceedGrid.SetCurrentRow(GetSelectedPosition());

                    NotifyRefreshed();
                    NotifyUpdated();
                    ResetRefreshTimer();
                }
            }
            else if (!cell.IsBeingEdited && (cell.FieldName == "CombinedBegin" || cell.FieldName == "CombinedEnd" || cell.FieldName == "Description"))
            {
                // On editable columns, the first click arms the flag and the next click on a cell
                // that is not already being edited opens its editor.
                if (m_SingleClickEdit) cell.EnterEdit();
                else m_SingleClickEdit = true;
            }
        }

        private void UiOnDataRowTemplateCellKeyPress(DataCell cell, KeyPressEventArgs e)
        {
            if (IsUnlocked())
            {
                // Pressing Enter opens the editor on an unlocked cell that is not already being
                // edited.
                if (!cell.IsBeingEdited && e.KeyChar == '\r') cell.EnterEdit(); //enter edit-mode when "enter is pressed
            }
            else
            {
                // When the grid is locked, any key press in a cell that is being edited closes the
                // editor.
                if (cell.IsBeingEdited) cell.LeaveEdit(false);
            }
        }

        private void UiOnRefreshTick(object sender, EventArgs e)
        {
            // Repainting makes each row's StatusIcon recompute against the current time. The timer
            // is then rescheduled for the next status change.
            PeriodsUlXceedGrid.Invalidate();
            NotifyRefreshed();
            ResetRefreshTimer();
        }

        #endregion

        #region grid setup

        private bool m_SingleClickEdit; //Used by DataRowTemplate cell click event.

        /// <summary>Returns grid setup of TimePeriodView.</summary>
        private ULXceedGridSetup GetSetup()
        {
            var factory = new ULXceedGridSetupFactory(22);

            // When ShowCheckBox is on, the date columns are 147 wide instead of 130. The date
            // viewer text is also shifted by 17.
            var columns = new List<ULXceedColumn>
            {
                factory.ColumnFactory.GetIconColumn("StatusIcon", 0),
                factory.ColumnFactory.GetTextColumn("CombinedBegin", UnilockResources.FROM, SortDirection.None, ColumnSizeType.Star, m_ShowCheckBox ? 147 : 130, 50, 1),
                factory.ColumnFactory.GetTextColumn("CombinedEnd", UnilockResources.TO, SortDirection.None, ColumnSizeType.Star, m_ShowCheckBox ? 147 : 130, 50, 2),
                factory.ColumnFactory.GetTextColumn("Description", UnilockResources.DESCRIPTION, SortDirection.None, ColumnSizeType.Fill, 0d, 50, 3),
                factory.ColumnFactory.GetIconColumn("DeleteIcon", 4)
            };

            // Create cell templates for each column
            var cellTemplates = new List<IDataCellTemplate>();
            // Date columns get a text viewer and a date-time picker editor. Description gets a
            // text viewer and a text box editor. The icon columns get a plain template that only
            // reports clicks.
            foreach (var ulColumn in columns)
            {
                #region DateTime controls for each column, which are FROM and TO columns.

                if (ulColumn.FieldName == "CombinedBegin" || ulColumn.FieldName == "CombinedEnd")
                {
                    var viewControl = new UlTimePeriodsDateTimeTextBox
                    {
                        IndefiniteText = GetIndefiniteText(ulColumn.FieldName),
                        Format = "yyyy-MM-dd  HH:mm",
                        Image = m_ImageList.Images[1],
                        ShowImage = false,
                        Xpos = m_ShowCheckBox ? 17 : 0
                    };

                    // The pencil shows only when the grid is unlocked and the cell's background
                    // matches a selection color, which in practice means only on the selected row.
                    viewControl.BackColorChanged += (sender, args) =>
                                                        viewControl.ShowImage = IsUnlocked() &&
                                                                                (viewControl.BackColor == ulxgPeriods.SelectionBackColor ||
                                                                                 viewControl.BackColor == ulxgPeriods.InactiveSelectionBackColor);

                    var editControl = new UlTimePeriodsDateTimePicker
                    {
                        Name = ulColumn.FieldName,
                        BorderStyle = BorderStyle.FixedSingle,
                        CustomFormat = "yyyy-MM-dd  HH:mm",
                        ShowCheckBox = m_ShowCheckBox,
                        ResetTimeParts = DateTimeUtils.ResetTimeParts
                    };
                    // Each picker change is written straight to the selected row by UpdatePeriod.
                    // The field name is used as the property name, so column field names must
                    // match PeriodInfo property names.
                    editControl.ValueChanged += (sender, args) => UpdatePeriod(ulColumn.FieldName, editControl.CombinedValue);

                    cellTemplates.Add(new EditableDataCellTemplate
                    {
                        FieldName = ulColumn.FieldName,
                        HandleClick = true,
                        HandleKeyPress = true,
                        ViewerManager = new CellViewerManager(viewControl, "CombinedValue"),
                        EditorManager = new CellEditorManager(editControl, "CombinedValue", true, false)
                    });
                }

                #endregion

                #region description-column

                else if (ulColumn.FieldName == "Description")
                {
                    var viewControl = new Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls.UlXgViewTextBox
                    {
                        Image = m_ImageList.Images[1],
                        ShowImage = false
                    };
                    viewControl.BackColorChanged += (sender, args) =>
                                                        viewControl.ShowImage = IsUnlocked() &&
                                                                                (viewControl.BackColor == ulxgPeriods.SelectionBackColor ||
                                                                                 viewControl.BackColor == ulxgPeriods.InactiveSelectionBackColor);

                    var editControl = new Xceed.Editors.WinTextBox { Name = ulColumn.FieldName, BorderStyle = Xceed.Editors.EnhancedBorderStyle.FixedSingle, TextPadding = new Xceed.Editors.Margins(2, 0, 3, 0) };
                    // Moving the caret to the end on Enter keeps the existing text unselected, so
                    // typing appends to it rather than replacing it.
                    editControl.Enter += (sender, args) =>
                    {
                        var textBox = sender as Xceed.Editors.WinTextBox;
                        // Cursor is pushed to end, on Textbox.Enter, so we can edit last part of text.
                        if (textBox != null && textBox.TextBoxArea.Text.Length > 0)
                        {
                            textBox.TextBoxArea.SelectionStart = textBox.TextBoxArea.Text.Length;
                            textBox.TextBoxArea.SelectionLength = 0;
                        }
                    };
                    // Every text change is written immediately, so Refreshed and Updated fire on
                    // each keystroke.
                    editControl.TextChanged += (sender, args) => UpdatePeriod(editControl.Name, editControl.Text);

                    cellTemplates.Add(new EditableDataCellTemplate
                    {
                        FieldName = ulColumn.FieldName,
                        HandleClick = true,
                        HandleKeyPress = true,
                        HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left,
                        ViewerManager = new CellViewerManager(viewControl, "Text"),
                        EditorManager = new CellEditorManager(editControl, "Text", true, false)
                    });
                }

                #endregion

                #region Non-editable columns; Icon columns.

                else
                {
                    // HandleClick lets a click on the delete icon reach
                    // UiOnDataRowTemplateCellClick.
                    cellTemplates.Add(new CustomDataCellTemplate
                    {
                        FieldName = ulColumn.FieldName,
                        HandleClick = true
                    });
                }

                #endregion
            }

            // Each new row template gets its own click and key handlers, because GetSetup runs on
            // every InitGrid notification.
            var dataRowTemplate = DataRowTemplateFactory.Get(22, cellTemplates, true);
            dataRowTemplate.CellClick += UiOnDataRowTemplateCellClick;
            dataRowTemplate.CellKeyPress += UiOnDataRowTemplateCellKeyPress;

            // ReadOnly here reflects only the view-wide Locked value. The per-period lock is
            // applied separately by SetCurrentPeriodLocked.
            return new ULXceedGridSetup(columns, dataRowTemplate, false)
            {
                ReadOnly = Locked,
                AllowCellNavigation = !Locked,
                AllowColumnResize = true,
                InactiveSelectionBackColor = ULXceedGridDefinitions.InactiveSelectionBackColor,
                SelectionBackColor = ULXceedGridDefinitions.SelectionBackColor
            };
        }

        /// <summary>Returns indefinite text for FROM or TO column. Defaults to null if not FROM or TO column.</summary>
        private string GetIndefiniteText(string fieldName)
        {
            if (fieldName == "CombinedBegin") { return UnilockResources.DEFAULT_INDEFINITE_BEGIN; }
            if (fieldName == "CombinedEnd") { return UnilockResources.DEFAULT_INDEFINITE_END; }

            return null;
        }

        #endregion

        #region Selection helpers

        /// <summary> Sets properties-values on selected TimePeriod. </summary>
        private void UpdatePeriod(string name, object value)
        {
            // The row is updated by property name, so a row must be selected when an editor raises
            // a change.
            GetCurrentPeriod().SetProperty(name, value);
            ulxgPeriods.Invalidate();

            NotifyRefreshed();
            NotifyUpdated();
            ResetRefreshTimer();
        }

        /// <summary> Makes sure selection is within bounds when selected row is deleted. </summary>
        private int GetSelectedPosition()
        {
            // A position that is negative or at or past the row count falls back to the default
            // position. For example, with 2 rows and position 2, ascending order gives index 1.
            return m_PeriodsSource.Position < 0 || m_PeriodsSource.Position >= m_Periods.Count ? GetDefaultPosition() : m_PeriodsSource.Position;
        }

        #endregion

        /// <summary>
        /// Returns true, if the grid's "ReadOnly" property is false and its "AllowCellNavigation" property is true.
        /// </summary>
        private bool IsUnlocked()
        {
            // This reads the grid itself rather than m_Locked, so it reflects both the view-wide
            // lock and the per-period lock.
            return !PeriodsUlXceedGrid.GetProperty<ULXceedGrid, bool>("ReadOnly") && PeriodsUlXceedGrid.GetProperty<ULXceedGrid, bool>("AllowCellNavigation");
        }
    }
}
