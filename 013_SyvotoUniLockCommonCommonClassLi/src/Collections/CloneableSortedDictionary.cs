using System;
using System.Collections.Generic;

namespace Syvoto.SharedLibrary.Collections
{
    /// <summary>
    /// A sorted dictionary whose Clone gives a shallow copy, as CloneableList does for lists.
    /// </summary>
    public class CloneableSortedDictionary<TKey, TValue> : SortedDictionary<TKey, TValue>, ICloneable
    {
        public CloneableSortedDictionary()
        {
        }

        public CloneableSortedDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
        }

        public object Clone()
        {
            return new CloneableSortedDictionary<TKey, TValue>(this);
        }
    }
}
