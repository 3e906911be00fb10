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
public class ObjectInfoHierarchicBase<TSortId, TId> : ObjectInfoBase<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    /// <summary>
    /// Does not set SortId; subclasses must.
    /// </summary>
    public ObjectInfoHierarchicBase(TId id, Image image, string name) : base(id, image, name)
    {
        // Each object gets its own sub-object container, empty at first.
        this.SubObjects = new SubObjectsContainer();
    }

    public ISubObjectsContainer SubObjects { get; private set; }
}
}
