using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Sorted object information container
/// </summary>
/// <typeparam name="TSortId">Type of the sort id</typeparam>
/// <typeparam name="TId">Type of the id</typeparam>
public class ObjectInfoSort<TSortId, TId> : ObjectInfoBase<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    public ObjectInfoSort(TId id, Image image, string name, TSortId sortId) : base(id, image, name)
    {
        // Uses the settable sort id type, so CleanupSortIds can renumber this object.
        this.SortId = new ObjectInfoSortId<TSortId>(sortId);
    }
}
}
