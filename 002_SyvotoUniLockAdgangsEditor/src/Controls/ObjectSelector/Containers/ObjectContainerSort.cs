using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Sorted container for objects
/// </summary>
/// <typeparam name="TSortId">Type of the sort id</typeparam>
/// <typeparam name="TId">Type of the id</typeparam>
/// <typeparam name="TObjectInfo">Type of the object info</typeparam>
public class ObjectContainerSort<TSortId, TId, TObjectInfo> :
    ObjectContainer<TSortId, TId, TObjectInfo>, IObjectContainerSort<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
    where TObjectInfo : ObjectInfoBase<TSortId, TId>
{
	/// <summary>
	/// Supplies the default, previous and next sort ids; all renumbering in this class goes through
	/// it.
	/// </summary>
	private readonly ISortIdCalculator<TSortId> m_SortIdCalculator;

	/// <summary>
	/// New instance of the sorted container
	/// </summary>
	/// <param name="sortIdCalculator">Sort id calculator for calculating min/max/default sort ids and if sort id
	/// changes should be validated</param>
	public ObjectContainerSort(ISortIdCalculator<TSortId> sortIdCalculator)
	{
	    // A calculator is required because every sort id operation below delegates to it.
	    this.m_SortIdCalculator = sortIdCalculator ?? throw new ArgumentNullException(nameof(sortIdCalculator));
	}

    /// <summary>
	/// Default sort id
	/// </summary>
	public TSortId DefaultSortId { get { return this.m_SortIdCalculator.DefaultSortId; } }

	/// <summary>
	/// Validate chosen position change
	/// </summary>
	/// <param name="objectPositionChange">Direction of the position change for a given sort id</param>
	/// <param name="sortId">Object sort id</param>
	/// <returns>true: OK, false: object is currently the first/last object and can only be moved in the direction
	/// other than given</returns>
	public bool ValidatePositionChange(ObjectPositionChange objectPositionChange, TSortId sortId)
	{
        // Compares against the current extremes, so on an empty container with a value-type sort
        // id MinSortId and MaxSortId throw.
        switch (objectPositionChange)
        {
            case ObjectPositionChange.Previous:
                // Moving up is allowed only while a smaller sort id exists.
                return Comparer<TSortId>.Default.Compare(MinSortId, sortId) < 0;

            // Any direction other than Previous is treated as Next.
            default:
                return Comparer<TSortId>.Default.Compare(sortId, MaxSortId) < 0;
        }
    }

	/// <summary>
	/// Get new sort id
	/// </summary>
	/// <returns></returns>
	public TSortId GetNewSortId()
	{
		// Any() guards the empty case, where MaxSortId would throw for value-type sort ids; e.g.
		// max 4 with a +1 calculator gives 5.
		return this.Any() ? this.m_SortIdCalculator.CalculateNextSortId(MaxSortId) : this.DefaultSortId;
	}

	/// <summary>
	/// Get next sort id
	/// </summary>
	/// <param name="objectPositionChange">Direction of the position change for a given sort id</param>
	/// <param name="sortId">Object sort id</param>
	/// <returns></returns>
	public TSortId GetNextSortId(ObjectPositionChange objectPositionChange, TSortId sortId)
	{
        switch (objectPositionChange)
        {
            case ObjectPositionChange.Previous:
                return this.m_SortIdCalculator.CalculatePreviousSortId(sortId);

            default:
                return this.m_SortIdCalculator.CalculateNextSortId(sortId);
        }
    }
    /// <summary>
    /// Ensure the sort order of the container starts with the default sort id (cleanup)
    /// This means that every sort order will be next to it's next and previous sort id alternative, e.g.
    /// int: default = 0, previous = -1, next = 1
    /// An adgang can't have a prefix, therefore the sort order starts at 0 without minus values
    /// 
    /// Example:
    /// sort order: 0
    /// 
    /// Scenario:
    /// => Add Element
    /// sort order: 0 -> 1
    ///
    /// => Add Elemnet
    /// sort order: 0 -> 1 -> 2
    ///
    /// => Remove Elemnet[2]
    /// sort order: 0 -> 1 -> 2 
    /// 
    /// => Remove Elemnet[1]
    /// sort order: 0 -> 1
    /// 
    /// => Remove Elemnet[0]
    /// sort order: 0
    /// 
    /// => Add Elemnet
    /// sort order: 0 -> 2                   ORIGINAL
    /// 
    /// => Cleanup
    /// sort order: 0 -> 1                   EXPECTED
    /// </summary>
    public void CleanupSortIds()
    {
        TSortId newSortId = DefaultSortId;
        // OrderBy buffers all items before the first step, so removing and re-adding inside the
        // loop does not disturb the enumeration.
        foreach (var objectInfo in this.OrderBy(oi => oi.SortId.Value))
        {
            // Only items with a settable sort id are renumbered, and only downwards; name-based
            // sort ids keep their value but still use up a slot. Example with default 0 and +1: 0,
            // 3, 5 become 0, 1, 2.
            if (objectInfo.SortId is ObjectInfoSortId<TSortId> &&
                Comparer<TSortId>.Default.Compare(objectInfo.SortId.Value, newSortId) > 0)
            {
                // Remove first so the old sort id key leaves the list; Add then files the item
                // under the new value.
                Remove(objectInfo);
                ((ObjectInfoSortId<TSortId>) objectInfo.SortId).SetValue(newSortId);
                Add(objectInfo);
            }

            // Advances for every item, so each position gets the next slot.
            newSortId = this.m_SortIdCalculator.CalculateNextSortId(newSortId);
        }
    }
}
}
