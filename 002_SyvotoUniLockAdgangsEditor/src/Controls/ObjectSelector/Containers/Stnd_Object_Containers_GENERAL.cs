namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using EventArguments;

    /// <summary>
    /// General base contract for the container with groups of objects.
    /// </summary>
    public interface IObjectContainer
    {
        /// <summary>
        /// Gets a BindingSource filled with objects in the container.
        /// </summary>
        BindingSource Source { get; }

        /// <summary>
        /// Gets the number of objects in the container.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Gets the number of highlighted objects in the container.
        /// </summary>
        int HighlightedCount { get; }

        /// <summary>
        /// Clears all objects in the container.
        /// </summary>
        void Clear();

        /// <summary>
        /// Removes highlighted ids that are no longer in the container, keeping the rest.
        /// </summary>
        void CleanupHighlightedObjects();

        /// <summary>
        /// Removes all highlighting.
        /// </summary>
        void ClearHighlightedObjects();
    }

    /// <summary>
    /// Contract for container for a group of objects where only the sortIds needs to be validated/updated.
    /// </summary>
    public interface IObjectContainerSort<TSortId, TId> : IObjectContainer<TSortId, TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Gets the default sort position.
        /// </summary>
        TSortId DefaultSortId { get; }

        /// <summary>
        /// Validates if a position change is valid.
        /// </summary>
        bool ValidatePositionChange(ObjectPositionChange objectPositionChange, TSortId sortId);

        /// <summary>
        /// Gets a new sortId.
        /// </summary>
        TSortId GetNewSortId();

        /// <summary>
        /// Gets next sortId, which also adjust other sortIds.
        /// </summary>
        TSortId GetNextSortId(ObjectPositionChange objectPositionChange, TSortId sortId);

        /// <summary>
        /// Renumbers sortIds so they stay consistent after inserts and removals.
        /// </summary>
        void CleanupSortIds();
    }

    /// <summary>
    /// Contract for container for a group of objects containing only Id's.
    /// </summary>
    public interface IObjectContainer<TId> : IObjectContainer
    {
        /// <summary>
        /// Id of the object at the binding position; default(TId) when there is no current object.
        /// </summary>
        TId CurrentId { get; }

        /// <summary>
        /// Live set of highlighted ids, used where a set lookup is needed.
        /// </summary>
        System.Collections.Generic.HashSet<TId> HighlightedIds { get; }

        TId FirstHighlightedId { get; }

        /// <summary>
        /// Id scrolled to the top, kept so the scroll position can be restored after a rebind.
        /// </summary>
        TId FirstVisibleId { get; set; }

        bool Contains(TId id);

        void Remove(TId id);

        /// <summary>
        /// Returns ids in container order.
        /// </summary>
        System.Collections.Generic.List<TId> GetIds();

        void SetHighlightedObjects(System.Collections.Generic.HashSet<TId> ids);

        /// <summary>
        /// Used to disable moving up past the first object or down past the last.
        /// </summary>
        bool IsFirst(TId id);

        bool IsLast(TId id);
    }

    /// <summary>
    /// Contract for container for a group of objects.
    /// </summary>
    public interface IObjectContainer<TSortId, TId> : IObjectContainer<TId>, IEnumerable<ObjectInfoBase<TSortId, TId>>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Lowest and highest sortId among the objects held.
        /// </summary>
        TSortId MinSortId { get; }

        TSortId MaxSortId { get; }

        /// <summary>
        /// Replaces the whole content, whereas Add appends.
        /// </summary>
        void Init(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos);

        /// <summary>
        /// Add an object to the container.
        /// </summary>
        void Add(ObjectInfoBase<TSortId, TId> objectInfo);

        /// <summary>
        /// Add multiple objects to the container.
        /// </summary>
        void Add(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos);

        /// <summary>
        /// Removes an object from the container.
        /// </summary>
        void Remove(ObjectInfoBase<TSortId, TId> objectInfo);

        /// <summary>
        /// Removes multiple objects from the container.
        /// </summary>
        void Remove(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos);

        /// <summary>
        /// Try-pattern lookup: returns false and sets objectInfo to null when the id is absent.
        /// </summary>
        bool Find(out ObjectInfoBase<TSortId, TId> objectInfo, TId id);

        ObjectInfoBase<TSortId, TId> GetObjectFromId(TId id);

        /// <summary>
        /// Casts to the derived info type the caller expects.
        /// </summary>
        TObjectInfoOut GetObjectFromId<TObjectInfoOut>(TId id) where TObjectInfoOut : ObjectInfoBase<TSortId, TId>;

        ObjectInfoBase<TSortId, TId> GetObjectFromSortId(TSortId sortId);

        System.Collections.Generic.IList<ObjectInfoBase<TSortId, TId>> GetObjects();

        ObjectInfoBase<TSortId, TId> GetCurrentObject();

        TObjectInfoOut GetCurrentObject<TObjectInfoOut>() where TObjectInfoOut : ObjectInfoBase<TSortId, TId>;

        void SetCurrentObject(ObjectInfoBase<TSortId, TId> objectInfo);

        IEnumerable<ObjectInfoBase<TSortId, TId>> GetHighlightedObjects();

        void SetHighlightedObjects(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos);
    }

    /// <summary>
    /// Computes the neighbouring sortId in either direction, so sort keys are generated by their
    /// type.
    /// </summary>
    public interface ISortIdCalculator<TSortId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Gets the default sort position.
        /// </summary>
        TSortId DefaultSortId { get; }

        TSortId CalculatePreviousSortId(TSortId sortId);

        TSortId CalculateNextSortId(TSortId sortId);
    }

    /// <summary>
    /// Holds one container per SubObjectList key, whatever the sortId and id types.
    /// </summary>
    public interface ISubObjectsContainer
    {
        /// <summary>
        /// Overload with string sort ids, the type used by unsorted containers.
        /// </summary>
        void Set<TSubId>(SubObjectList objectList, IObjectContainer<string, TSubId> objectContainer);

        void Set<TSubSortId, TSubId>(SubObjectList objectList, IObjectContainer<TSubSortId, TSubId> objectContainer)
            where TSubSortId : System.IComparable, System.IComparable<TSubSortId>, System.IConvertible, System.IEquatable<TSubSortId>;

        /// <summary>
        /// Returns false when no container is stored for the key or it is not TObjectContainer.
        /// </summary>
        bool TryGet<TObjectContainer>(out TObjectContainer objectContainer, SubObjectList objectList) where TObjectContainer : IObjectContainer;

        bool Contains(SubObjectList objectList);

        /// <summary>
        /// Number of objects in the container for that key.
        /// </summary>
        int Count(SubObjectList objectList);

        void Clear();

        void ClearHighlighting();

        void CleanupHighlighting();
    }
}
