/*
 * Declares how a selected hierarchic object gets its sub-object lists changed; every member names
 * the affected list through a SubObjectList value and works on the selected
 * ObjectInfoHierarchicBase.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic
{
    using System.Collections.Generic;
    using Containers;

    /// <summary>
    /// Contract for the updater of the hierarchic object selector classes.
    /// </summary>
    public interface IObjectInfoHierarchicUpdater<TSortId, TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Selected sub-object ids arrive as a plain sequence with no sort ids, alongside the
        /// container of available sub-objects.
        /// </summary>
        void UpdateSubObjects<TSubId>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected,
                                      SubObjectList subObjectList,
                                      ISubObjectsContainer subObjectsAvailable,
                                      IEnumerable<TSubId> subObjectsSelectedId);

        /// <summary>
        /// Sorted variant where the selected ids arrive keyed by their sub sort id, which carries
        /// the same comparison constraints as TSortId.
        /// </summary>
        void UpdateSubObjectsSorted<TSubSortId, TSubId>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected,
                                      SubObjectList subObjectList,
                                      ISubObjectsContainer subObjectsAvailable,
                                      IDictionary<TSubSortId, TSubId> subObjectsSelectedIdSorted)
                                      where TSubSortId : System.IComparable, System.IComparable<TSubSortId>, System.IConvertible, System.IEquatable<TSubSortId>;

        /// <summary>
        /// Sets one value on a single sub-object and, unlike the two members above, takes no
        /// container of available sub-objects.
        /// </summary>
        void UpdateSubObjectValue<TSubId, TSubValue>(ObjectInfoHierarchicBase<TSortId, TId> objectSelected,
                                      SubObjectList subObjectList, TSubId subObjectId, TSubValue subObjectValue);
    }
}
