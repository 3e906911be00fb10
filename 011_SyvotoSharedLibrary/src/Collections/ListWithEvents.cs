using System;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// A list that raises Added after items are added and Removed after items are removed (once
    /// per call, with the list as sender).
    /// </summary>
    public class ListWithEvents<T> : List<T>
    {
        public event EventHandler Added;

        public event EventHandler Removed;

        public new void Add(T item)
        {
            base.Add(item);
            OnAdded();
        }

        public new void AddRange(IEnumerable<T> collection)
        {
            base.AddRange(collection);
            OnAdded();
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            OnAdded();
        }

        public new bool Remove(T item)
        {
            bool removed = base.Remove(item);
            if (removed)
            {
                OnRemoved();
            }

            return removed;
        }

        public new void RemoveAt(int index)
        {
            base.RemoveAt(index);
            OnRemoved();
        }

        public new int RemoveAll(Predicate<T> match)
        {
            int count = base.RemoveAll(match);
            if (count > 0)
            {
                OnRemoved();
            }

            return count;
        }

        public new void Clear()
        {
            bool hadItems = Count > 0;
            base.Clear();
            if (hadItems)
            {
                OnRemoved();
            }
        }

        private void OnAdded()
        {
            Added?.Invoke(this, EventArgs.Empty);
        }

        private void OnRemoved()
        {
            Removed?.Invoke(this, EventArgs.Empty);
        }
    }
}
