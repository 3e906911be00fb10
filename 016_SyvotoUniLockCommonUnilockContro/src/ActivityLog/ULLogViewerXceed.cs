/*
 * A WinForms user control that shows activity log entries in an Xceed grid bound to a
 * BindingSource, with row colours taken from an ActivityLogColorPalette. Assigning BindingSource
 * rebinds the list events. Before each list update, UiOnListChanging records the current entry and
 * its scroll offset, and UiOnListChanged then restores the position, scroll and highlight. The
 * m_ListChanging flag stops the scroll handler from reacting while an update is in progress.
 * SelectLastLogEnabled tracks whether the view has moved away from the last entry and raises
 * UpdateSelectLastLog when it flips. Under heavy change rates, ListChanged events are paused and a
 * timer later refreshes the whole list once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib.ActivityLog;
using static Syvoto.UniLock.Common.Types.Globals;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Columns;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Template;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Template;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.ActivityLog
{
    public class ULLogViewerXceed : UserControl
    {
        /// <summary>
        /// Compared against the mean changes per second reported by ListChanging; above 700,
        /// OnHighLoad pauses ListChanged events on the BindingSource.
        /// </summary>
        private const int MAX_MEAN_LIST_CHANGES_PER_SECOND = 700;
        /// <summary>
        /// Milliseconds before the high-load timer turns events back on and resets the bindings, so
        /// a flood is shown as one refresh per tick.
        /// </summary>
        private const int HIGH_LOAD_TIMER_INTERVAL = 500;

        private readonly ActivityLogViewSetup m_ActivityLogViewSetup;
        private readonly List<ULXceedColumn> m_ColumnSetups;
        private readonly Timer m_HighLoadlTimer;
        /// <summary>
        /// Set by the FirstVisibleRowChanged handler; SelectLog's background task waits on it so
        /// highlighting is applied after any scroll caused by the move.
        /// </summary>
        private readonly System.Threading.ManualResetEvent m_WaitOnScrolled;
        private ActivityLogColorPalette m_ActivityLogColorPalette;

        private ULColumnManagerRow m_LogsCmr;
        /// <summary>
        /// Distance from the current position to the first visible row, captured before a list
        /// change and reapplied after it.
        /// </summary>
        private int m_ScrollDeltaIndex;

        /// <summary>
        /// True while the data source is being swapped or a list update is pending;
        /// UiOnLogsViewFirstVisibleRowChanged ignores scroll events while it is set.
        /// </summary>
        private bool m_ListChanging;
        /// <summary>
        /// Entry that was current when the list started changing, kept only while
        /// SelectLastLogEnabled is true; null means the view follows the last entry afterwards.
        /// </summary>
        private LDLogEntry m_SelectedLog;
        /// <summary>
        /// Set only by UiOnListChanging, so that just the ListChanged that follows it restores
        /// position and scroll; other ListChanged events only clear m_ListChanging.
        /// </summary>
        private bool m_HandleListChanged;

        /// <summary>
        /// True when the current or last visible row is not the last entry, meaning the user is
        /// looking at older entries.
        /// </summary>
        private bool m_SelectLastLogEnabled;

        private IContainer components;
        private ULXceedGrid ulxgLogsView;
        private DataRow dataRowTemplate1;
        private ColumnManagerRow columnManagerRow1;

        /// <summary>
        ///     Needed to update when changing the visible range of LogViewer
        /// </summary>
        public event Action UpdateSelectLastLog;
                
        /// <summary>
        /// The getter maps each visible column's field name to its width. The setter copies widths
        /// onto the stored setups whose field names are keys, leaves the others unchanged, ignores
        /// unknown keys and then rebuilds the grid columns. Convert.ToInt32 throws for values
        /// outside the int range.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, long> ColumnSetups
        {
            get
            {
                var columns = new Dictionary<string, long>();
                foreach (var column in ulxgLogsView.Columns.Cast<Column>().Where(c => c.Visible))
                {
                    columns[column.FieldName] = column.Width;
                }
                return columns;
            }
            set
            {
                foreach (var columnSetup in m_ColumnSetups)
                {
                    if (value.ContainsKey(columnSetup.FieldName))
                        columnSetup.ColumnWidth.ResizeColumnWidth = Convert.ToInt32(value[columnSetup.FieldName]);
                }
                ulxgLogsView.InitColumnSetups(m_ColumnSetups, false, false);
            }
        }

        /// <summary>
        /// The getter casts the grid's DataSource, which only this setter assigns. The setter runs
        /// the swap through SafeInvoker.Call with this control. Exceptions are traced and not
        /// rethrown.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingSource BindingSource
        {
            get { return (BindingSource)DataSource; }
            set
            {
                try
                {
                    SafeInvoker.Call(new Action(() =>
                    {
                        // Keeps scroll events raised during rebinding from recomputing
                        // SelectLastLogEnabled.
                        m_ListChanging = true;
                        
                        if (DataSource != null)
                        {
                            // Detaches from the old source while it is still the DataSource, so
                            // its events stop reaching this control.
                            UnbindEvents();
                            DataMember = null;
                        }
                        DataSource = value;
                        if (value != null)
                        {
                            DataMember = value.DataMember;
                            BindEvents();
                            // A new source starts on its last entry, and that row is highlighted
                            // only when the grid rows already match the source count.
                            BindingSource.MoveLast();
                            if (ValidateDataSource())
                            {
                                SetHighlighting(SelectLastLogEnabled);
                            }
                        }

                        m_ListChanging = false;
                    }), this, null);

                }
                catch (Exception ex)
                {
                    SyvotoTrace.Tracer.TraceError("ULLogViewerXceed::BindingSource  Exception  {0}", ex.ToString());                   
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectLastLogEnabled
        {
            get { return m_SelectLastLogEnabled; }
            protected set
            {
                // The assignment inside the comparison sets the field and compares the old value
                // with the new one, so the event fires only on a real change: false to true fires,
                // true to true does not.
                if (m_SelectLastLogEnabled != (m_SelectLastLogEnabled = value))
                {
                    NotifyUpdateSelectLastLog();
                }
            }
        }

        /// <summary>
        /// Thin wrappers over the grid, so the setter logic reads in terms of the control.
        /// </summary>
        private object DataSource
        {
            get { return ulxgLogsView.DataSource; }
            set { ulxgLogsView.DataSource = value; }
        }

        private string DataMember
        {
            get { return ulxgLogsView.DataMember; }
            set { ulxgLogsView.DataMember = value; }
        }

        /// <summary>
        /// The order matters: the column setups read m_ActivityLogViewSetup, and InitLogsView runs
        /// last because it needs both the palette and the column setups.
        /// </summary>
        public ULLogViewerXceed()
        {
            InitializeComponent();
            DoubleBuffered = true;
            
            m_ActivityLogViewSetup = new ActivityLogViewSetup();
            m_ColumnSetups = GetLogsViewColumnSetups();
            m_ActivityLogColorPalette = new ActivityLogColorPalette();
            
            //Create a timer for setting the data source when the server is flooding the clients with messages.
            m_HighLoadlTimer = new Timer();
            // The timer stays stopped here; only OnHighLoad starts it.
            m_HighLoadlTimer.Tick += UiOnHighLoadTimer;
            m_HighLoadlTimer.Interval = HIGH_LOAD_TIMER_INTERVAL;

            // Starts unsignaled; SelectLog resets it before each wait.
            m_WaitOnScrolled = new System.Threading.ManualResetEvent(false);
            
            InitLogsView();
        }

        /// <summary>
        /// Later row additions and selection colouring use the new palette. The grid line colour is
        /// read from it only in InitLogsView and on Load, so a palette set after Load does not
        /// change the grid lines.
        /// </summary>
        public void SetColorPalette(ActivityLogColorPalette colorPalette)
        {
            m_ActivityLogColorPalette = colorPalette;
        }

        /// <summary>
        /// Selects log.
        /// </summary>
        /// <param name="logSelection">Select log mode.</param>
        /// <param name="highlight">Enables or disables highlight selected log.</param>
        public void SelectLog(LogSelection logSelection, bool highlight = false)
        {
            // Moves the BindingSource position for the requested mode, does nothing when
            // ValidateDataSource fails, and in every case schedules the highlight update
            // afterwards.
            try
            {
                if (ValidateDataSource())
                {
                    switch (logSelection)
                    {
                        case LogSelection.First:
                            // When already on the first entry, it steps to the second and back, so
                            // a move still happens and raises a position change again. With a
                            // single entry, MoveNext stays at 0 and MoveFirst is skipped.
                            if (BindingSource.Position == 0 && BindingSource.Count > 0)
                            {
                                BindingSource.MoveNext();
                            }
                            if (BindingSource.Position != 0)
                            {
                                BindingSource.MoveFirst();
                            }
                            break;
                        case LogSelection.Previous:
                            if (BindingSource.Position > 0)
                            {
                                BindingSource.MovePrevious();
                            }
                            break;
                        case LogSelection.Next:
                            if (BindingSource.Position < BindingSource.Count - 1)
                            {
                                BindingSource.MoveNext();
                            }                                                        
                            break;
                        case LogSelection.Last:
                            // Mirrors the First case: when already on the last entry and at least
                            // two exist, it steps back and forward again.
                            if (BindingSource.Position == BindingSource.Count - 1 && BindingSource.Count > 1)
                            {
                                BindingSource.MovePrevious();
                            }
                            if (BindingSource.Position != BindingSource.Count - 1)
                            {
                                BindingSource.MoveLast();
                            }                            
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULLogViewerXceed::SelectLog  Exception  {0}", ex.ToString());
            }
            finally
            {
                // Reset before the task starts, so a scroll that happened earlier does not count
                // as the scroll caused by this move.
                m_WaitOnScrolled.Reset();

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Waits at most 100 ms for FirstVisibleRowChanged. If no scroll happens,
                        // the timeout lets the task continue anyway, and the result is ignored.
                        m_WaitOnScrolled.WaitOne(100);

                        SafeInvoker.Call(new Action(() =>
                        {
                            // Highlights when the caller asked for it or when the view is away
                            // from the last entry.
                            if (ValidateDataSource())
                                SetHighlighting(highlight || SelectLastLogEnabled);
                        }), this, null);
                    }
                    catch (Exception ex)
                    {
                        SyvotoTrace.Tracer.TraceError(
                            "ULLogViewerXceed::SelectLog  Exception  {0}  SetHighlighting", ex.ToString());
                    }
                });
            }
        }

        private void UiOnLoad(object sender, EventArgs e)
        {
            ulxgLogsView.GridLineColor = m_ActivityLogColorPalette.GridColor;
        }

        /// <summary>
        /// Colours each added row by its entry, treating the grid row index as the BindingSource
        /// index. If the control point time is the same-time symbol, that cell is centred instead
        /// of using the column's left alignment.
        /// </summary>
        private void UiOnLogsViewAddingDataRow(object sender, AddingDataRowEventArgs e)
        {
            LDLogEntry log = GetLog(e.DataRow.Index);
            e.DataRow.BackColor = m_ActivityLogColorPalette.GetBackColor(log);
            if (log.ControlpointDateTime.IsSameTimeSymbol())
            {
                e.DataRow.Cells[m_ActivityLogViewSetup.ColumnNameControlPointDateTime].HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Center;
            }
        }

        /// <summary>
        /// Applies the palette's highlight colours for the current entry. GetCurrentLog can return
        /// null when the current row is not selected, and the palette then receives null.
        /// </summary>
        private void UiOnLogsViewSelectedRowsChanged(object sender, EventArgs e)
        {
            if (ulxgLogsView.SelectedRows.Count > 0)
            {
                ULXceedGridUtils.SetSelectionVisualStyle(
                    ulxgLogsView.SelectionVisualStyle, 
                    ulxgLogsView.InactiveSelectionVisualStyle,
                    m_ActivityLogColorPalette.GetForeColorHighlight(GetCurrentLog()),
                    m_ActivityLogColorPalette.GetBackColorHighlight(GetCurrentLog()));
            }
        }

        /// <summary>
        /// Recomputes the follow-tail state after a scroll. For example, with 100 entries and last
        /// visible row 99 it becomes false; with last visible row 80 it becomes true. The finally
        /// block signals SelectLog's waiter even when the update is skipped.
        /// </summary>
        private void UiOnLogsViewFirstVisibleRowChanged(object sender, EventArgs e)
        {
            try
            {
                if (!m_ListChanging && ValidateDataSource())
                {
                    SelectLastLogEnabled = ULXceedGridUtils.GetLastVisibleRowIndex(ulxgLogsView) < BindingSource.Count - 1;
                    SetHighlighting(SelectLastLogEnabled);
                }
            }
            finally
            {
                m_WaitOnScrolled.Set();
            }
        }

        /// <summary>
        /// Runs before the source list changes, and records what UiOnListChanged needs to restore
        /// the view. It also checks the change rate to decide whether to pause events.
        /// </summary>
        private void UiOnListChanging(object sender, ListChangingEventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    m_ListChanging = true;
                    OnHighLoad(e.MeanListChangesPerSecond);

                    m_HandleListChanged = true;
                    // Null by default, so the view jumps to the last entry unless the user was
                    // viewing older entries.
                    m_SelectedLog = null;
                    if (ValidateDataSource())
                    {
                        if (SelectLastLogEnabled)
                        {
                            m_SelectedLog = (LDLogEntry)BindingSource.Current;
                        }
                        // For example, with position 50 and first visible row 45 the stored delta
                        // is 5.
                        m_ScrollDeltaIndex = GetScrollDeltaIndex();
                    }
                }), this, null);

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULLogViewerXceed::UiOnListChanging  Exception  {0}", ex.ToString());
            }

        }

        /// <summary>
        /// Restores the view after a change that UiOnListChanging recorded. A recorded entry that
        /// still exists becomes current again. If it is gone and the change was a delete, the view
        /// moves to the last entry; otherwise the BindingSource keeps whatever position it chose.
        /// </summary>
        private void UiOnListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    if (m_HandleListChanged && ValidateDataSource())
                    {
                        m_HandleListChanged = false;

                        if (m_SelectedLog == null)
                        {
                            BindingSource.MoveLast();
                        }
                        else
                        {
                            int index = BindingSource.IndexOf(m_SelectedLog);
                            if (index >= 0)
                            {
                                BindingSource.Position = index;
                            }
                            else if (e.ListChangedType == ListChangedType.ItemDeleted)
                            {
                                BindingSource.MoveLast();
                            }
                        }

                        // Scroll is restored only after the position is set, because the first
                        // visible row is derived from the position.
                        SetScroll(m_ScrollDeltaIndex);
                        SetHighlighting(SelectLastLogEnabled);
                    }

                    m_ListChanging = false;
                }), this, null);

            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ULLogViewerXceed::UiOnListChanged  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Keeps SelectLastLogEnabled in step with keyboard or programmatic moves of the current
        /// item.
        /// </summary>
        private void UiOnCurrentChanged(object sender, EventArgs e)
        {
            if (ValidateDataSource())
            {
                SetSelectLastEnabled(BindingSource.Position);
            }
        }

        /// <summary>
        /// Acts as a one-shot timer: it stops itself, turns ListChanged events back on and resets
        /// the bindings once, with false meaning the list schema is unchanged.
        /// </summary>
        private void UiOnHighLoadTimer(object sender, EventArgs e)
        {
            m_HighLoadlTimer.Enabled = false;
            BindingSource.RaiseListChangedEvents = true;
            BindingSource.ResetBindings(false);
        }

        /// <summary>
        /// Rebuilds the grid layout. Handlers are removed first so they neither run during Clear
        /// and the rebuild nor get attached twice, and they are reattached after EndInit.
        /// </summary>
        private void InitLogsView()
        {
            ulxgLogsView.AddingDataRow -= UiOnLogsViewAddingDataRow;
            ulxgLogsView.FirstVisibleRowChanged -= UiOnLogsViewFirstVisibleRowChanged;
            ulxgLogsView.SelectedRowsChanged -= UiOnLogsViewSelectedRowsChanged;
            
            ulxgLogsView.BeginInit();
            ulxgLogsView.Clear();

            ulxgLogsView.ScrollBars = GridScrollBars.ForcedVertical;
            ulxgLogsView.FixedColumnSplitter.Visible = false;
            ulxgLogsView.OverrideUIStyle = true;
            ulxgLogsView.RowSelectorPane.AllowRowResize = false;
            ulxgLogsView.RowSelectorPane.Visible = false;
            ulxgLogsView.SelectionMode = SelectionMode.One;
            ulxgLogsView.ShowTreeLines = false; 
            ulxgLogsView.UIVirtualizationMode = UIVirtualizationMode.None;
            ulxgLogsView.ScrollBars = GridScrollBars.None; 
            
            ulxgLogsView.GridLineColor = m_ActivityLogColorPalette.GridColor;

            ulxgLogsView.DataRowTemplate = GetLogsViewDataRowTemplate();

            ulxgLogsView.FixedHeaderRows.Clear();

            // Hooked to ColumnAdded before InitColumnSetups, so the header row receives every
            // column that is created.
            m_LogsCmr = new ULColumnManagerRow(21, true, false);
            ulxgLogsView.ColumnAdded += m_LogsCmr.OnColumnAdded;
            ulxgLogsView.FixedHeaderRows.Add(m_LogsCmr);

            // One default style object is used for both the active and the inactive selection, and
            // UiOnLogsViewSelectedRowsChanged recolours both together.
            ulxgLogsView.InactiveSelectionVisualStyle = ulxgLogsView.SelectionVisualStyle = ULXceedGridUtils.GetDefaultVisualStyle();

            ulxgLogsView.InitColumnSetups(m_ColumnSetups, false, false);
            
            ulxgLogsView.EndInit();

            ulxgLogsView.AddingDataRow += UiOnLogsViewAddingDataRow;
            ulxgLogsView.FirstVisibleRowChanged += UiOnLogsViewFirstVisibleRowChanged;
            ulxgLogsView.SelectedRowsChanged += UiOnLogsViewSelectedRowsChanged;
        }

        /// <summary>
        /// Defines seven columns with widths from ActivityLogViewSetup. The final unnamed column
        /// fills the remaining width so the grid has no blank area to the right, and the Where and
        /// Who columns are typed as bool.
        /// </summary>
        private List<ULXceedColumn> GetLogsViewColumnSetups()
        {
            var columnSetups = new List<ULXceedColumn>();

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNamePcDateTime, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthPcDateTime
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_PC_DATETIME
            });            
            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameControlPointDateTime, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthControlPointDateTime
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_CONTROLPOINT_DATETIME,
                HorizontalAlignment = Xceed.Grid.HorizontalAlignment.Left
            });
            
            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameLogText, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthLogText
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_LOG_TEXT,
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameInfo, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthInfo
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_INFO,
            });
            
            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameWhere, typeof(bool),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthWhere
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_WHERE,
            });

             columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameWho, typeof(bool),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.PixelsSizeable,
                    ResizeColumnWidth = m_ActivityLogViewSetup.ColumnWidthWho
                })
            {
                Title = UnilockResources.LOG_VIEWER_COLUMN_WHO,
            });

            columnSetups.Add(new ULXceedColumn(m_ActivityLogViewSetup.ColumnNameEmpty, typeof(string),
                new ColumnWidth
                {
                    SizeType = ColumnSizeType.FillRest,
                    MinWidth = 0
                })
            {
                Title = string.Empty,
            });          

            return columnSetups;
        }

        /// <summary>
        /// Fixed 18-pixel rows that can become current and selected, with overflowing text shown in
        /// a tooltip.
        /// </summary>
        private DataRowTemplate GetLogsViewDataRowTemplate()
        {
            return new DataRowTemplate
            {
                CanBeCurrent = true,
                CanBeSelected = true,
                DataCellTemplates = GetLogsViewDataCellTemplates(),
                Height = 18,
                OverrideUIStyle = true,
                ShowLongTextInToolTip = true
            };
        }
        
        /// <summary>
        /// Builds a fresh copy of the column setups and uses only their field names, producing one
        /// default cell template per column in the same order as the columns.
        /// </summary>
        private List<IDataCellTemplate> GetLogsViewDataCellTemplates()
        {
            var dataCellTemplates = new List<IDataCellTemplate>();

            List<ULXceedColumn> columnSetups = GetLogsViewColumnSetups();
            foreach (var columnSetup in columnSetups)
            {
                dataCellTemplates.Add(new DefaultDataCellTemplate
                {
                    FieldName = columnSetup.FieldName
                });
            }

            return dataCellTemplates;
        }

        /// <summary>
        /// ListChanging is subscribed only when the underlying list implements IListChanging.
        /// Without it, m_HandleListChanged is never set and UiOnListChanged only clears
        /// m_ListChanging.
        /// </summary>
        private void BindEvents()
        {
            if (BindingSource.DataSource is IListChanging)
            {
                ((IListChanging)BindingSource.DataSource).ListChanging += UiOnListChanging;
            }            
            BindingSource.ListChanged += UiOnListChanged;
            BindingSource.CurrentChanged += UiOnCurrentChanged;
        }
        /// <summary>
        /// Must remove exactly what BindEvents added, and runs while the old source is still
        /// assigned.
        /// </summary>
        private void UnbindEvents()
        {
            if (BindingSource.DataSource is IListChanging)
            {
                ((IListChanging)BindingSource.DataSource).ListChanging -= UiOnListChanging;
            }
            BindingSource.ListChanged -= UiOnListChanged;
            BindingSource.CurrentChanged -= UiOnCurrentChanged;
        }

        /// <summary>
        /// The cast throws if the bound item is not an LDLogEntry.
        /// </summary>
        private LDLogEntry GetLog(int rowIndex)
        {
            return (LDLogEntry)BindingSource[rowIndex];
        }

        /// <summary>
        /// ValidateDataSource is checked first so that indexing DataRows by Position stays in
        /// range.
        /// </summary>
        private LDLogEntry GetCurrentLog()
        {
            if (!ValidateDataSource() || !ulxgLogsView.DataRows[BindingSource.Position].IsSelected)
            {
                return null;
            }

            return (LDLogEntry)BindingSource.Current;
        }

        /// <summary>
        /// Clamps the first visible row to the list. For example, position 3 with delta 5 gives -2,
        /// which becomes 0.
        /// </summary>
        private int GetFirstVisibleRowIndex(int scrollDeltaIndex)
        {
            int index = BindingSource.Position - scrollDeltaIndex;
            if (index < 0)
            {
                index = 0;
            }else if (index >= BindingSource.Count)
            {
                index = BindingSource.Count - 1;
            }

            return index;
        }

        private void NotifyUpdateSelectLastLog()
        {
            UpdateSelectLastLog?.Invoke();
        }
        
        /// <summary>
        /// The timer starts only if it is not already running, so a sustained flood does not keep
        /// postponing the refresh.
        /// </summary>
        private void OnHighLoad(long meanListChangesPerSecond)
        {
            if (meanListChangesPerSecond > MAX_MEAN_LIST_CHANGES_PER_SECOND && !m_HighLoadlTimer.Enabled)
            {
                m_HighLoadlTimer.Enabled = true;
                BindingSource.RaiseListChangedEvents = false;
            }
        }

        /// <summary>
        /// For example, with 10 entries, index 9 disables selecting the last entry and index 8
        /// enables it.
        /// </summary>
        private void SetSelectLastEnabled(int itemIndex)
        {
            SelectLastLogEnabled = itemIndex < BindingSource.Count - 1;
        }

        /// <summary>
        /// Compares the current position with the first visible row to get the offset that
        /// SetScroll reapplies.
        /// </summary>
        private int GetScrollDeltaIndex()
        {
            return BindingSource.Position - ULXceedGridUtils.GetFirstVisibleRowIndex(ulxgLogsView);
        }

        /// <summary>
        /// Restores the offset first. When following the tail, it then brings the current row into
        /// view, which wins over the restored offset if they disagree.
        /// </summary>
        private void SetScroll(int scrollDeltaIndex)
        {            
            ulxgLogsView.FirstVisibleRow = ulxgLogsView.DataRows[GetFirstVisibleRowIndex(scrollDeltaIndex)];
            if (!SelectLastLogEnabled)
            {
                ulxgLogsView.DataRows[BindingSource.Position].BringIntoView();
            }
        }

        /// <summary>
        /// Clears the selection first, so passing false leaves no row selected.
        /// </summary>
        private void SetHighlighting(bool highlight)
        {
            ulxgLogsView.SelectedRows.Clear();
            if (highlight)
            {
                ulxgLogsView.SelectedRows.Add(ulxgLogsView.DataRows[BindingSource.Position]);
            }
        }

        /// <summary>
        /// Requires a bound source, an in-range position and a grid whose row count matches the
        /// source. Every DataRows[Position] access depends on this check.
        /// </summary>
        private bool ValidateDataSource()
        {
            return BindingSource != null && BindingSource.Position >= 0
                && BindingSource.Position < BindingSource.Count 
                && ulxgLogsView.DataRows.Count == BindingSource.Count;
        }

        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup; InitLogsView later replaces the row template and header rows created
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            ulxgLogsView = new ULXceedGrid();
            columnManagerRow1 = new ColumnManagerRow();
            dataRowTemplate1 = new DataRow();
            ((ISupportInitialize)ulxgLogsView).BeginInit();
            ((ISupportInitialize)columnManagerRow1).BeginInit();
            ((ISupportInitialize)dataRowTemplate1).BeginInit();
            SuspendLayout();
            // 
            // ulxgLogsView
            // 
            ulxgLogsView.AllowCellNavigation = false;
            ulxgLogsView.DataRowTemplate = dataRowTemplate1;
            ulxgLogsView.Dock = DockStyle.Fill;
            ulxgLogsView.FixedColumnSplitter.Visible = false;
            ulxgLogsView.FixedHeaderRows.Add(columnManagerRow1);
            ulxgLogsView.Location = new System.Drawing.Point(0, 0);
            ulxgLogsView.Margin = new Padding(0);
            ulxgLogsView.Name = "ulxgLogsView";
            ulxgLogsView.OverrideUIStyle = true;
            ulxgLogsView.RowSelectorPane.Visible = false;
            ulxgLogsView.SelectionMode = SelectionMode.One;
            ulxgLogsView.Size = new System.Drawing.Size(150, 150);
            ulxgLogsView.TabIndex = 0;
            // 
            // columnManagerRow1
            // 
            columnManagerRow1.AllowCellNavigation = false;
            columnManagerRow1.AllowColumnReorder = false;
            columnManagerRow1.AllowSort = false;
            // 
            // dataRowTemplate1
            // 
            dataRowTemplate1.ShowFixedColumnSplitter = Xceed.Grid.ShowFixedColumnSplitter.Never;
            // 
            // ULLogViewerXceed
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(ulxgLogsView);
            Name = "ULLogViewerXceed";
            Load += UiOnLoad;
            ((ISupportInitialize)ulxgLogsView).EndInit();
            ((ISupportInitialize)columnManagerRow1).EndInit();
            ((ISupportInitialize)dataRowTemplate1).EndInit();
            ResumeLayout(false);
        }
    }
}
