/*
 * Keeps a List<T> and reports changes to it: each method that adds or removes items hides the
 * List<T> method of the same name with `new` and calls OnAdded or OnRemoved for every affected
 * item, after the list has already changed. Because these methods hide rather than override, calls
 * made through a List<T> or interface reference go straight to the base methods and raise nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// A list that raises Added for each item added and Removed for each item removed, with the
    /// item as sender. Clear, AddRange, and Add/Remove with a flag raise them only when asked to.
    /// </summary>
    public class ListWithEvents<T> : List<T>
    {
        public event EventHandler Added;

        public event EventHandler Removed;

        public new void Add(T item)
        {
            Add(item, true);
        }

        public void Add(T item, bool raiseEvent)
        {
            base.Add(item);
            if (raiseEvent)
            {
                OnAdded(item);
            }
        }

        public new void AddRange(IEnumerable<T> collection)
        {
            AddRange(collection, true);
        }

        public void AddRange(IEnumerable<T> collection, bool raiseEvents)
        {
            // The collection is copied once, so a lazy sequence is read only one time and the
            // Added events name exactly the items that went in.
            List<T> items = collection.ToList();
            base.AddRange(items);
            if (raiseEvents)
            {
                items.ForEach(OnAdded);
            }
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            OnAdded(item);
        }

        public new bool Remove(T item)
        {
            return Remove(item, true);
        }

        public bool Remove(T item, bool raiseEvent)
        {
            // Only the first equal item is removed, so Removed fires at most once per call; a
            // missing item raises nothing and gives false.
            bool removed = base.Remove(item);
            if (removed && raiseEvent)
            {
                OnRemoved(item);
            }

            return removed;
        }

        public new void RemoveAt(int index)
        {
            // The item is read before removal, because afterwards the index holds the next item; a
            // bad index throws here, before anything changes.
            T item = this[index];
            base.RemoveAt(index);
            OnRemoved(item);
        }

        public new int RemoveAll(Predicate<T> match)
        {
            // The matches are collected before removal so they can be reported afterwards; for [1,
            // 2, 3] with an even test, items is [2] and count is 1.
            List<T> items = FindAll(match);
            int count = base.RemoveAll(match);
            items.ForEach(OnRemoved);
            return count;
        }

        public new void Clear()
        {
            Clear(true);
        }

        public void Clear(bool raiseEvents)
        {
            // The copy lets handlers see each removed item, although the list is already empty
            // when they run.
            List<T> items = new List<T>(this);
            base.Clear();
            if (raiseEvents)
            {
                items.ForEach(OnRemoved);
            }
        }

        private void OnAdded(T item)
        {
            // Handlers get the item as sender and must cast it back to T.
            Added?.Invoke(item, EventArgs.Empty);
        }

        private void OnRemoved(T item)
        {
            Removed?.Invoke(item, EventArgs.Empty);
        }
    }
}
