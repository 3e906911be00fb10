/*
 * Extends the typed object selector model with a container of available sub-objects that is filled
 * one list at a time.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic
{
    using System.Collections.Generic;
    using Containers;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;

    public interface IObjectSelectorModelHierarchic<TSortId, TId, out TObjectContainer> : IObjectSelectorModelBase<TSortId, TId, TObjectContainer>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
        where TObjectContainer : class, IObjectContainer<TSortId, TId>
    {
        ISubObjectsContainer SubObjectsAvailable { get; }

        /// <summary>
        /// Loads the available sub-objects for one list; fireUpdate defaults to true, as in the
        /// base Init.
        /// </summary>
        void InitSub<TSubId>(SubObjectList subObjectList, IEnumerable<Containers.ObjectInfo<TSubId>> subObjectsAvailable, bool fireUpdate = true);
    }
}
