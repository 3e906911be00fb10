/*
 * A Windows Forms base control for showing activity log entries from a BindingSource, with derived
 * viewers supplying drawing, scrolling and highlighting through virtual hooks. Assigning
 * BindingSource subscribes to list and position events and moves to the last entry. Each
 * ListChanging notice remembers the current entry and the matching ListChanged puts the position
 * back, or follows the newest entry when none was remembered. When changes arrive faster than a
 * set rate, ListChanged events are switched off for a short interval and then replaced by one
 * reset. SelectLastLogEnabled holds whether the position is away from the last row, and
 * UpdateSelectLastLog reports each change of it.
 */
namespace Syvoto.UniLock.Common.UnilockControls.ActivityLog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;

    using Common.CommonClassLib.ActivityLog;
    using SharedLibrary;
    using SharedLibrary.Collections;
    using SharedLibrary.Diagnostics;
    using SharedLibrary.Tracing;
    using SharedLibrary.TypeExtensions;
    using Types.LiveDataTypes.ActivityLog;

    public class ULLogViewerBase : UserControl
    {
        protected const int COLUMN_MINIMUM_WIDTH = 10;

        /// <summary>
        /// Supplies the column names that IsLogDataColumn and IsEmptyColumn compare against.
        /// </summary>
        protected readonly ActivityLogViewSetup m_ActivityLogViewSetup = new ActivityLogViewSetup();

        protected ActivityLogColorPalette m_ActivityLogColorPalette;

        protected List<IULLogViewerColumn> m_Columns = new List<IULLogViewerColumn>();

        /// <summary>
        /// Offset between the current row and the first visible row; GetFirstVisibleRowIndex
        /// subtracts it from Position.
        /// </summary>
        protected int m_ScrollDeltaIndex;

        /// <summary>
        /// Reset by SelectLog, whose background task waits on it for at most 100 ms before
        /// highlighting, so highlighting goes ahead even if nothing sets it.
        /// </summary>
        protected ManualResetEvent m_WaitOnScrolled;

        /// <summary>
        /// True while a list change is pending, from ListChanging until the next ListChanged, and
        /// while the data source is being swapped.
        /// </summary>
        protected bool m_ListChanging;

        /// <summary>
        /// Mean changes per second above which ListChanged events are suppressed; for example, 1000
        /// per second turns them off for one timer interval.
        /// </summary>
        private const int MAX_MEAN_LIST_CHANGES_PER_SECOND = 700;

        private const int HIGH_LOAD_TIMER_INTERVAL = 500;

        private readonly System.Windows.Forms.Timer m_HighLoadlTimer;

        /// <summary>
        /// Entry to restore after a list change; null means jump to the last entry instead.
        /// </summary>
        private LDLogEntry m_SelectedLog;

        /// <summary>
        /// Set by each ListChanging so that only the first valid ListChanged after it restores the
        /// position.
        /// </summary>
        private bool m_HandleListChanged;

        private bool m_SelectLastLogEnabled;

        public ULLogViewerBase()
        {
            // A Windows Forms timer raises Tick on the UI thread, so OnHighLoadTimer can touch the
            // binding there.
            m_HighLoadlTimer = new System.Windows.Forms.Timer();
            m_HighLoadlTimer.Tick += OnHighLoadTimer;
            m_HighLoadlTimer.Interval = HIGH_LOAD_TIMER_INTERVAL;

            m_WaitOnScrolled = new ManualResetEvent(false);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingSource BindingSource
        {
            get
            {
                // A DataSource that is not a BindingSource makes this cast throw.
                return (BindingSource)DataSource;
            }

            set
            {
                // Exceptions are traced and not rethrown, so a failed assignment leaves the
                // control as far as it got.
                try
                {
                    SafeInvoker.Call(() =>
                    {
                        m_ListChanging = true;

                        // Events are unbound from the old source before DataSource is replaced,
                        // because UnbindEvents reads it through the BindingSource getter.
                        if (DataSource != null)
                        {
                            UnbindEvents();
                            DataMember = null;
                        }

                        DataSource = value;

                        if (value != null)
                        {
                            DataMember = value.DataMember;

                            BindEvents();

                            // Starts at the newest entry; highlighting runs only if the position
                            // is valid, which an empty list fails.
                            BindingSource.MoveLast();
                            if (ValidateDataSource())
                            {
                                SetHighlighting(SelectLastLogEnabled);
                            }
                        }

                        m_ListChanging = false;
                    }, this);
                }
                catch (Exception exc)
                {
                    SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectLastLogEnabled
        {
            get
            {
                return m_SelectLastLogEnabled;
            }

            protected set
            {
                // The assignment sits inside the comparison so that the event fires only when the
                // value really changes, not on every set.
                if (m_SelectLastLogEnabled != (m_SelectLastLogEnabled = value))
                {
                    NotifyUpdateSelectLastLog();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<int> ColumnWidths
        {
            get
            {
                List<int> widths = new List<int>();
                // Columns are visited in list order, so the widths line up with the order of
                // m_Columns.
                foreach (ULLogViewerColumn column in m_Columns)
                {
                    widths.Add(column.Width);
                }

                return widths;
            }

            set
            {
                // A null or empty list changes nothing; a shorter list sets only the leading
                // columns, e.g. two widths for four columns leave the last two as they were.
                if (value != null && value.Count > 0)
                {
                    int index = 0;
                    foreach (ULLogViewerColumn column in m_Columns)
                    {
                        if (index < value.Count)
                        {
                            column.Width = value[index++];
                        }
                    }
                }
            }
        }

        public event System.Action UpdateSelectLastLog;

        public bool SetColumnWidth(int columnNumber, int width)
        {
            // A column number at or past the column count returns false and changes nothing.
            if (columnNumber >= m_Columns.Count)
            {
                return false;
            }

            m_Columns[columnNumber].Width = width;
            return true;
        }

        public virtual LDLogEntry SelectedLog { get; private set; }

        public void SetColorPalette(ActivityLogColorPalette colorPalette)
        {
            m_ActivityLogColorPalette = colorPalette;
        }

        public void SelectLog(LogSelection logSelection, bool highlight = false)
        {
            try
            {
                if (ValidateDataSource())
                {
                    switch (logSelection)
                    {
                        // When already on the first row with items present, the position first
                        // steps forward so that moving back to the first row raises CurrentChanged
                        // again; with one item MoveNext cannot move and nothing is raised.
                        case LogSelection.First:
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
                            // Mirrors the First case: stepping back from the last row and then to
                            // it again makes CurrentChanged fire even if the last row was already
                            // current; this needs at least two items.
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
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
            finally
            {
                m_WaitOnScrolled.Reset();
                // Highlighting runs on a thread-pool task after the wait, so it uses the position
                // reached by the moves above; highlight is forced on when SelectLastLogEnabled is
                // true.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        m_WaitOnScrolled.WaitOne(100);
                        if (ValidateDataSource())
                        {
                            SetHighlighting(highlight || SelectLastLogEnabled);
                        }
                    }
                    catch (Exception exc)
                    {
                        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}  SetHighlighting", false, 2, exc.ToString()));
                    }
                });
            }
        }

        /// <summary>
        /// Derived viewers may override these to map the source onto their own display control.
        /// </summary>
        protected virtual object DataSource { get; set; }

        protected virtual string DataMember { get; set; }

        protected void BindEvents()
        {
            // ListChanging is only available when the underlying list implements IListChanging;
            // otherwise only ListChanged and CurrentChanged are handled.
            if (BindingSource.DataSource is IListChanging)
            {
                ((IListChanging)BindingSource.DataSource).ListChanging += OnListChanging;
            }

            BindingSource.ListChanged += OnListChanged;
            BindingSource.CurrentChanged += OnCurrentChanged;
        }

        protected void UnbindEvents()
        {
            if (BindingSource.DataSource is IListChanging)
            {
                ((IListChanging)BindingSource.DataSource).ListChanging -= OnListChanging;
            }

            BindingSource.ListChanged -= OnListChanged;
            BindingSource.CurrentChanged -= OnCurrentChanged;
        }

        protected LDLogEntry GetLog(int rowIndex)
        {
            return (LDLogEntry)BindingSource[rowIndex];
        }

        protected int GetFirstVisibleRowIndex()
        {
            // Clamped to the list bounds, e.g. Position 50 with delta 20 gives 30, and Position 5
            // with delta 20 gives 0.
            int index = BindingSource.Position - m_ScrollDeltaIndex;

            if (index < 0)
            {
                index = 0;
            }
            else if (index >= BindingSource.Count)
            {
                index = BindingSource.Count - 1;
            }

            return index;
        }

        protected bool IsLogDataColumn(string columnName)
        {
            // Compared case-insensitively with the invariant culture against the six data column
            // names in the setup.
            return
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNamePcDateTime, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameControlpointDateTime, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameLogText, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameInfo, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameWhere, StringComparison.InvariantCultureIgnoreCase) ||
                string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameWho, StringComparison.InvariantCultureIgnoreCase);
        }

        protected bool IsEmptyColumn(string columnName)
        {
            return string.Equals(columnName, m_ActivityLogViewSetup.ColumnNameEmpty, StringComparison.InvariantCultureIgnoreCase);
        }

        protected void NotifyUpdateSelectLastLog()
        {
            UpdateSelectLastLog?.Invoke();
        }

        /// <summary>
        /// These hooks do nothing here; derived viewers override them to track scrolling and redraw
        /// highlighting.
        /// </summary>
        protected virtual void SetScrollDeltaIndex()
        {
        }

        protected virtual void SetScroll()
        {
        }

        protected virtual void SetHighlighting(bool highlight)
        {
        }

        protected virtual bool ValidateDataSource()
        {
            // An empty list fails because Position cannot be below Count, so callers skip work
            // when there are no entries.
            return BindingSource != null && BindingSource.Position >= 0 && BindingSource.Position < BindingSource.Count;
        }

        private void OnListChanging(object sender, ListChangingEventArgs e)
        {
            try
            {
                SafeInvoker.Call(() =>
                {
                    m_ListChanging = true;
                    // Checks the load first, so a burst of changes can switch off ListChanged
                    // before this change reaches it.
                    OnHighLoad(e.MeanListChangesPerSecond);

                    m_HandleListChanged = true;
                    m_SelectedLog = null;
                    if (ValidateDataSource())
                    {
                        // The current entry is remembered only when the position is away from the
                        // last row; otherwise m_SelectedLog stays null and OnListChanged follows
                        // the newest entry.
                        if (SelectLastLogEnabled)
                        {
                            m_SelectedLog = (LDLogEntry)BindingSource.Current;
                        }

                        SetScrollDeltaIndex();
                    }
                }, this);
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            try
            {
                SafeInvoker.Call(() =>
                {
                    // A ListChanged with no ListChanging before it is not handled here, and only
                    // m_ListChanging is cleared.
                    if (m_HandleListChanged && ValidateDataSource())
                    {
                        m_HandleListChanged = false;

                        if (m_SelectedLog == null)
                        {
                            BindingSource.MoveLast();
                        }
                        else
                        {
                            // The remembered entry is looked up again because inserts and deletes
                            // shift its index.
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

                        SetScroll();
                        SetHighlighting(SelectLastLogEnabled);
                    }

                    m_ListChanging = false;
                }, this);
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            try
            {
                if (ValidateDataSource())
                {
                    // True whenever the position is before the last row, e.g. Position 3 of Count
                    // 10 gives true and Position 9 gives false.
                    SelectLastLogEnabled = BindingSource.Position < BindingSource.Count - 1;
                }
            }
            catch (Exception exc)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, exc.ToString()));
            }
        }

        private void OnHighLoadTimer(object sender, EventArgs e)
        {
            // Stops after a single tick, turns ListChanged events back on and raises one reset in
            // place of the changes skipped while they were off; false keeps the schema as it is.
            m_HighLoadlTimer.Enabled = false;
            BindingSource.RaiseListChangedEvents = true;
            BindingSource.ResetBindings(false);
        }

        private void OnHighLoad(long meanListChangesPerSecond)
        {
            // The timer check stops a running suppression from being restarted, so events stay off
            // for at most one interval per burst.
            if (meanListChangesPerSecond > MAX_MEAN_LIST_CHANGES_PER_SECOND && !m_HighLoadlTimer.Enabled)
            {
                m_HighLoadlTimer.Enabled = true;
                BindingSource.RaiseListChangedEvents = false;
            }
        }

        /// <summary>
        /// Holds one column's name, title, width and alignment; only Width can be changed after
        /// construction from outside the class.
        /// </summary>
        protected class ULLogViewerColumn
        {
            public ULLogViewerColumn(string name, string title, int width, int alignment)
            {
                Name = name;
                Title = title;
                Width = width;
                Alignment = alignment;
            }

            public string Name { get; private set; }

            public string Title { get; private set; }

            public int Width { get; set; }

            public int Alignment { get; protected set; }
        }

        protected interface IULLogViewerColumn
        {
            string Name { get; }

            string Title { get; }

            int Width { get; set; }

            int Alignment { get; }
        }
    }
}
