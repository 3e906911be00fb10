using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil
{
    public class ComboBoxItemData<TData> : ComboBoxItem, IComboBoxItemData<TData>
    {
        public ComboBoxItemData(TData data, string text) : base(text)
        {
            Data = data;
        }

        /// <summary>
        /// Key becomes Data and Value the display text, so a dictionary can be projected directly
        /// into entries.
        /// </summary>
        public ComboBoxItemData(KeyValuePair<TData, string> kvp) : this(kvp.Key, kvp.Value) { }

        /// <summary>
        /// Data is set only by the constructors, so matching by value stays stable.
        /// </summary>
        public TData Data { get; private set; }

        /// <summary>
        /// Returns an anonymous function that tells whether a given item is not <see langword="null"/> and its <see cref="Data"/> equals the specified <paramref name="data"/>.
        /// </summary>
        /// <param name="data">Data to match with.</param>
        /// <returns>A function that matches items by their data.</returns>
        public static System.Func<ComboBoxItemData<TData>, bool> GetDataMatch(TData data)
        {
            // object.Equals keeps this working for value and reference types alike and treats two
            // null Data values as equal.
            return (i) => i != null && object.Equals(i.Data, data);
        }

        public static System.Func<ComboBoxItemData<TData>, System.Predicate<ComboBoxItemData<TData>>> GetDataMatchFunction()
        {
            // Unlike GetDataMatch, this predicate does not check the candidate or the search item
            // for null, so a null entry in the list throws.
            return (searchItem) => new System.Predicate<ComboBoxItemData<TData>>((i) => object.Equals(i.Data, searchItem.Data));
        }

        /// <summary>
        /// Returns an anonymous function that extracts the <see cref="Data"/> from a given item when given to a tool such as LINQ.Select(), Array.ConvertAll.
        /// </summary>
        /// <param name="defaultData">Data returned for a <see langword="null"/> item.</param>
        public static System.Func<ComboBoxItemData<TData>, TData> GetData(TData defaultData = default)
        {
            return (i) => i != null ? i.Data : defaultData;
        }
    }
}
