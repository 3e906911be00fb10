namespace Syvoto.UniLock.Common.CommonClassLib.BindingSources
{
    /// <summary>
    /// Values in the order of their keys, with no limit on their number, as a binding list that
    /// shows the values its filter lets through. Setting a key adds the value or replaces the one
    /// stored under it.
    /// </summary>
    public class SortedFilterableBindingList<TKey, TValue> : LimitedSizeSortedFilterableBindingList<TKey, TValue>
    {
        public SortedFilterableBindingList() : base(int.MaxValue)
        {
        }

        public TValue this[TKey key]
        {
            set { Add(key, value); }
        }
    }
}
