using System;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Object to calculate next/previous sort ids
/// </summary>
/// <typeparam name="TSortId"></typeparam>
public class SortIdCalculator<TSortId> : ISortIdCalculator<TSortId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    /// <summary>
    /// Both functions are required; the default sort id is stored unchecked and may be any value.
    /// </summary>
    private readonly Func<TSortId, TSortId> m_CalculatePreviousSortId;
    private readonly Func<TSortId, TSortId> m_CalculateNextSortId;

    /// <summary>
    /// New instance of sort id calculator
    /// </summary>
    /// <param name="defaultSortId">Default sort id</param>
    /// <param name="calculatePreviousSortId">Calculator for the previous sort id</param>
    /// <param name="calculateNextSortId">Calculator for the next sort id</param>
    public SortIdCalculator(
        TSortId defaultSortId,
        Func<TSortId, TSortId> calculatePreviousSortId,
        Func<TSortId, TSortId> calculateNextSortId
    )
    {
        // Example: default 0 with x => x - 1 and x => x + 1 gives 0, 1, 2 for items added one
        // after another.
        this.DefaultSortId = defaultSortId;
        this.m_CalculatePreviousSortId = calculatePreviousSortId ??
            throw new ArgumentNullException(nameof(calculatePreviousSortId));
        this.m_CalculateNextSortId = calculateNextSortId ??
            throw new ArgumentNullException(nameof(calculateNextSortId));
    }

    /// <summary>
    /// Default sort id
    /// </summary>
    public TSortId DefaultSortId { get; private set; }

    /// <summary>
    /// Get the previous sort id for the current sort id given
    /// </summary>
    /// <param name="sortId">Current sort id</param>
    /// <returns></returns>
    public TSortId CalculatePreviousSortId(TSortId sortId)
    {
        // No range check: the result is whatever the function returns, e.g. -1 from 0.
        return m_CalculatePreviousSortId(sortId);
    }
    /// <summary>
    /// Get the next sort id for the current sort id given
    /// </summary>
    /// <param name="sortId">Current sort id</param>
    /// <returns></returns>
    public TSortId CalculateNextSortId(TSortId sortId)
    {
        return m_CalculateNextSortId(sortId);
    }
}
}
