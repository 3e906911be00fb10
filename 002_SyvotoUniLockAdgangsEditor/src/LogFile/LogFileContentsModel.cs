/*
 * Keeps an indexed, sorted view list of log entries behind a binding source and tracks the
 * selected entry. Position changes on the source raise CurrentChanged, which refreshes CurrentItem
 * and SelectLastEnabled and raises the matching events. SelectLastEnabled is true while the
 * selection is above the last row. Add uses it to follow new entries only when the last row is
 * already selected.
 */
using System;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Collections;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources;
using Syvoto.UniLock.Common.CommonClassLib.BindingSources.Filtering;
using Syvoto.UniLock.Common.Types.LogFile.Contents;

namespace Syvoto.UniLock.AdgangsEditor.LogFile
{
    public class LogFileContentsModel
    {
        /// <summary>
        /// Keyed by the entry index, so rows are ordered by that index. The lock in Populate and
        /// Add is taken on this list.
        /// </summary>
        private readonly SortedFilterableBindingList<long, LogFileItemView> m_Items;
        private bool m_SelectLastEnabled;

        public LogFileContentsModel()
        {
            m_Items = new SortedFilterableBindingList<long, LogFileItemView>();
            Source = new AdvancedBindingSource<LogFileItemView>
            {
                DataSource = m_Items
            };
            Source.CurrentChanged += OnCurrentChanged;
            CurrentItem = null;
        }

        public event EventHandler<LogFileItemEventArgs> CurrentItemChanged;

        public event EventHandler SelectLastEnabledChanged;

        public AdvancedBindingSource<LogFileItemView> Source { get; private set; }

        public LogFileItem CurrentItem { get; private set; }

        public bool SelectLastEnabled
        {
            get { return m_SelectLastEnabled; }
            protected set
            {
                // Assigns inside the comparison, so the old and new values are compared. The event
                // fires only on a real change, e.g. false to true.
                if (m_SelectLastEnabled != (m_SelectLastEnabled = value))
                {
                    NotifySelectLastEnabledChanged();
                }
            }
        }

        public void Populate(LogFileRoot items)
        {
            lock (m_Items)
            {
                // Indexes restart at 0 after the clear. Populate never moves the position itself.
                m_Items.Clear();
                long itemIndex = 0;
                foreach (LogFileItem item in items.ToEnumerable())
                {
                    AddItem(itemIndex++, item);
                }
            }
        }

        public void Add(long index, LogFileItem item)
        {
            lock (m_Items)
            {
                try
                {
                    AddItem(index, item);
                }
                finally
                {
                    if (!SelectLastEnabled) // scroll to the last node only of specified
                    {
                        Source.MoveLast();
                    }
                }
            }
        }

        public void SelectLast()
        {
            if (ValidateDataSource())
            {
                // With a single item at position 0 neither move runs, so no event is raised.
                if (Source.Position == Source.Count - 1 && Source.Count > 1)
                {
                    Source.MovePrevious(); // a trick needed to force BindingSource generate CurrentChanged event
                }

                if (Source.Position != Source.Count - 1)
                {
                    Source.MoveLast(); // this generates CurrentChanged event, what immediately increments Position
                }
            }
        }

        public void LastVisibleItemIndexChanged(int lastVisibleItemIndex)
        {
            if (ValidateDataSource())
            {
                // Recomputes from the last visible row rather than the selection. With Count 10,
                // row 9 visible gives false and row 7 gives true.
                SetSelectLastEnabled(lastVisibleItemIndex);
            }
        }

        public void ApplyFilter(IBindingSourceFiltering filter)
        {
            filter.ApplyFilter(Source);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            UpdateCurrentItem();
        }

        private void AddItem(long index, LogFileItem item)
        {
            // Stores a new view under the index key.
            m_Items[index] = new LogFileItemView(item);
        }

        private void UpdateCurrentItem()
        {
            // A negative position, such as -1 on an empty source, leaves CurrentItem at its
            // previous value, but the flag below is still recomputed.
            if (Source.Position >= 0)
            {
                SetCurrentItem(Source.Current as LogFileItemView);
            }

            SetSelectLastEnabled(Source.Position);
        }

        private void SetCurrentItem(LogFileItemView itemView)
        {
            if (itemView != null)
            {
                CurrentItem = itemView.GetItem();
                NotifyCurrentItemChanged();
            }
        }

        private void SetSelectLastEnabled(int itemIndex)
        {
            // With Count 10, index 9 gives false and index 7 gives true. With Count 0 and index -1
            // it gives false.
            SelectLastEnabled = itemIndex < Source.Count - 1;
        }

        private bool ValidateDataSource()
        {
            // False on an empty source, where Position is -1.
            return Source.Position >= 0 && Source.Position < Source.Count;
        }

        private void NotifyCurrentItemChanged()
        {
            CurrentItemChanged?.Invoke(this, new LogFileItemEventArgs(CurrentItem));
        }

        private void NotifySelectLastEnabledChanged()
        {
            SelectLastEnabledChanged?.Invoke(this, new EventArgs());
        }
    }
}
