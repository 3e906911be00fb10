using System.ComponentModel;
using System.Linq.Expressions;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    /// <summary>
    /// A binding list that shows only the items its filter lets through, while it keeps them all.
    /// </summary>
    public interface IAdvancedFiltering
    {
        /// <summary>
        /// A predicate on the list's items (an Expression&lt;Func&lt;TItem, bool&gt;&gt;); null shows
        /// every item.
        /// </summary>
        LambdaExpression AdvancedFilter { get; set; }

        /// <summary>
        /// The number of items, filtered out ones included.
        /// </summary>
        int CountUnfiltered { get; }

        /// <summary>
        /// Raised when an item is added or removed, whether the filter shows it or not.
        /// </summary>
        event ListChangedEventHandler UnfilteredListChanged;
    }
}
