/*
 * Adds a typed, shallow self-copy to List and an extension that builds such a list from any
 * sequence.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    public class CloneableList<T> : List<T>, ICloneable
    {
        public CloneableList()
        {
        }

        public CloneableList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// The copy is shallow: the new list holds the same element references, so changing a
        /// reference-type item shows in both lists.
        /// </summary>
        public object Clone()
        {
            CloneableList<T> clonedList = new CloneableList<T>();
            this.ForEach(item => clonedList.Add(item));

            return clonedList;
        }

        #endregion

        public CloneableList<T> Copy()
        {
            return (CloneableList<T>)Clone();
        }
    }

    public static class CloneableListExtensions
    {
        /// <summary>
        /// Enumerates the source once, adding items in order; an empty source gives an empty list.
        /// </summary>
        public static CloneableList<T> ToCloneableList<T>(this IEnumerable<T> enumerable)
        {
            var list = new CloneableList<T>();

            foreach (var item in enumerable)
                list.Add(item);
            
            return list;
        }
    }
}
