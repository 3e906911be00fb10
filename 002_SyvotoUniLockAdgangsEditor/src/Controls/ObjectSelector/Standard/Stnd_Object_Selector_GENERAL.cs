/*
 * Contracts for the unsorted standard selector: the model uses a plain object container, and the
 * views hand the selected ids back as a list.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard
{
    using System.Collections.Generic;
    using Base;
    using Containers;

    public interface IObjectSelectorModel<TSortId, TId> : IObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Unlike the base Init, which takes only the available objects, this takes both available
        /// and selected objects in one call.
        /// </summary>
        void Init(IEnumerable<Containers.ObjectInfo<TId>> objectsAvailable, IEnumerable<ObjectInfoBase<TSortId, TId>> objectsSelected);

        void Populate(IEnumerable<TId> idsSelected);
    }

    public interface IObjectSelectorViewGeneral<TId> : IObjectSelectorViewBase<TId>
    {
        /// <summary>
        /// Selected ids come out as a bare List, with no names or sort ids, unlike the sortable
        /// view's Persist overloads.
        /// </summary>
        bool Persist(out List<TId> idsSelected);
    }

    /// <summary>
    /// Contract for the view of the standard object selector class.
    /// </summary>
    public interface IObjectSelectorView<TId> : IObjectSelectorViewGeneral<TId>
    {
        IList<TId> PopulatedIds { get; set; }

        /// <summary>
        /// Available objects are id/name pairs, while selected ones are bare ids.
        /// </summary>
        void Init(
            IEnumerable<KeyValuePair<TId, string>> objectsAvailable,
            IEnumerable<TId> idsSelected);

        void Populate(IEnumerable<TId> idsSelected);
    }
}
