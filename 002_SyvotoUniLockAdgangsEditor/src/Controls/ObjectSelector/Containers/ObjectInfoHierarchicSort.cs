using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Object information holding sorted sub object containers
/// </summary>
/// <typeparam name="TSortId">Type of the sort id</typeparam>
/// <typeparam name="TId">Type of the id</typeparam>
public class ObjectInfoHierarchicSort<TSortId, TId> : ObjectInfoHierarchicBase<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    public ObjectInfoHierarchicSort(TId id, Image image, string name, TSortId sortId) : base(id, image, name)
    {
        // Settable sort id, so unlike ObjectInfoHierarchic this object can be renumbered by
        // CleanupSortIds.
        this.SortId = new ObjectInfoSortId<TSortId>(sortId);
    }
}
}
