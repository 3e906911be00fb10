using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Sorted object info containing a value
/// </summary>
/// <typeparam name="TSortId">Type of the sort id</typeparam>
/// <typeparam name="TId">Type of the id</typeparam>
/// <typeparam name="TValue">Type of the value</typeparam>
public class ObjectInfoVal<TSortId, TId, TValue> : ObjectInfoSort<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    /// <summary>
    /// New instance of the object info value container
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <param name="image">Image for display</param>
    /// <param name="name">Name for display</param>
    /// <param name="sortId">Sort id</param>
    /// <param name="value">Value to store</param>
    public ObjectInfoVal(TId id, Image image, string name, TSortId sortId, TValue value) :
        base(id, image, name, sortId)
    {
        // Value takes no part in sorting or lookup and can change while the object sits in a
        // container; the shorter constructor stores default(TValue), e.g. null for reference
        // types.
        this.Value = value;
    }
    /// <summary>
    /// Alternative constructor without value argument
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <param name="image">Image for display</param>
    /// <param name="name">Name for display</param>
    /// <param name="sortId">Sort id</param>
    public ObjectInfoVal(TId id, Image image, string name, TSortId sortId) :
        this(id, image, name, sortId, default(TValue))
    {
    }

    /// <summary>
    /// Access to the value
    /// </summary>
    public TValue Value { get; set; }
}
}
