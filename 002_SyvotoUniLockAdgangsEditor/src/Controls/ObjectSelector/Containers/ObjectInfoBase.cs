using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Base object for information in containers
/// This container can be selected in an entry list
/// </summary>
public class ObjectInfoBase<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    protected ObjectInfoBase(TId id, Image image, string name)
    {
        this.Id = id;
        this.Image = image;
        this.Name = name;
    }

    /// <summary>
    /// Left null here; every subclass must set it because containers read SortId.Value unchecked.
    /// </summary>
    public ObjectInfoSortIdBase<TSortId> SortId { get; protected set; }
    /// <summary>
    /// Fixed after construction, since containers key on it.
    /// </summary>
    public TId Id { get; private set; }
    public Image Image { get; set; }
    public string Name { get; set; }
}
}
