using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Object info container
/// </summary>
/// <typeparam name="TId">Type of the id</typeparam>
public class ObjectInfo<TId> : ObjectInfoBase<string, TId>
{
    /// <summary>
    /// New instance of the object info value container
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <param name="image">Image for display</param>
    /// <param name="name">Name for display</param>
    public ObjectInfo(TId id, Image image, string name) :
        base(id, image, name)
    {
        // The sort id is the name, fixed here; ObjectInfoCreator builds available objects of this
        // type.
        this.SortId = new ObjectInfoSortId(name);
    }
}
}
