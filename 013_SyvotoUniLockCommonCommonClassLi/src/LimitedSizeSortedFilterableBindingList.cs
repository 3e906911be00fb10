/*
 * Keeps every value in a SortedList by key and mirrors the ones the filter passes, in key order,
 * into the BindingList that bound controls see. Add inserts a new value at its shown position and
 * evicts the smallest keys past the size limit; replacing a value or setting the filter rebuilds
 * the shown list. UnfilteredListChanged and CountUnfiltered describe the full set, whatever the
 * filter hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// Values in the order of their keys, at most maxSize of them (the smallest keys go first when
    /// more are added), as a binding list that shows the values its filter lets through.
    /// </summary>
    public class LimitedSizeSortedFilterableBindingList<TKey, TValue> : BindingList<TValue>, IAdvancedFiltering
    {
        private readonly int m_MaxSize;
        /// <summary>
        /// Holds every value, shown or not; ShowFiltered rebuilds from it, and index 0 is always
        /// the smallest key.
        /// </summary>
        private readonly SortedList<TKey, TValue> m_Items = new SortedList<TKey, TValue>();
        private LambdaExpression m_AdvancedFilter;
        private Func<TValue, bool> m_Filter;

        public LimitedSizeSortedFilterableBindingList(int maxSize)
        {
            m_MaxSize = maxSize;
            AllowNew = false;
        }

        public event ListChangedEventHandler UnfilteredListChanged;

        public int CountUnfiltered => m_Items.Count;

        public LambdaExpression AdvancedFilter
        {
            get { return m_AdvancedFilter; }
            set
            {
                m_AdvancedFilter = value;
                // The lambda is compiled once here; the cast throws if it is not a function from
                // TValue to bool. Null shows every value.
                m_Filter = value == null ? null : (Func<TValue, bool>)value.Compile();
                ShowFiltered();
            }
        }

        /// <summary>
        /// Adds the value, or replaces the one with the same key.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            if (m_Items.ContainsKey(key))
            {
                m_Items[key] = value;
                ShowFiltered();
            }
            else
            {
                m_Items.Add(key, value);
                if (IsShown(value))
                {
                    // Example: with keys 1, 2 and 4 present and key 2 hidden, key 3 lands at
                    // unfiltered index 2; only key 1 before it is shown, so it goes in at shown
                    // index 1.
                    InsertItem(GetShownIndex(m_Items.IndexOfKey(key)), value);
                }
                // If the evicted smallest key is shown, it is also the first shown value, so shown
                // index 0 is removed. With maxSize 0 each new value is removed again at once.
                while (m_Items.Count > m_MaxSize)
                {
                    TValue oldest = m_Items.Values[0];
                    m_Items.RemoveAt(0);
                    if (IsShown(oldest))
                    {
                        RemoveItem(0);
                    }
                }
            }
            OnUnfilteredListChanged(ListChangedType.ItemAdded);
        }

        /// <summary>
        /// Clear reaches here and empties the full set too; ShowFiltered calls base.ClearItems
        /// instead, so the full set survives a rebuild.
        /// </summary>
        protected override void ClearItems()
        {
            m_Items.Clear();
            base.ClearItems();
            OnUnfilteredListChanged(ListChangedType.Reset);
        }

        private bool IsShown(TValue value)
        {
            return m_Filter == null || m_Filter(value);
        }

        /// <summary>
        /// The position among the shown values of the value at the given position among all.
        /// </summary>
        private int GetShownIndex(int unfilteredIndex)
        {
            int shownIndex = 0;
            for (int i = 0; i < unfilteredIndex; i++)
            {
                if (IsShown(m_Items.Values[i]))
                {
                    shownIndex++;
                }
            }
            return shownIndex;
        }

        private void ShowFiltered()
        {
            // Events are held back while the shown list is refilled item by item; ResetBindings
            // then raises a single Reset.
            bool raiseListChangedEvents = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            try
            {
                base.ClearItems();
                foreach (TValue value in m_Items.Values)
                {
                    if (IsShown(value))
                    {
                        InsertItem(Count, value);
                    }
                }
            }
            finally
            {
                RaiseListChangedEvents = raiseListChangedEvents;
            }
            ResetBindings();
        }

        private void OnUnfilteredListChanged(ListChangedType changeType)
        {
            UnfilteredListChanged?.Invoke(this, new ListChangedEventArgs(changeType, -1));
        }
    }
}
