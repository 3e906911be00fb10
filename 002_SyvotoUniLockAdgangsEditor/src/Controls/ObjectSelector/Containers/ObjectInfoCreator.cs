using System;
using System.Drawing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Creator for objects
/// </summary>
public class ObjectInfoCreator<TSortId, TId>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
{
    /// <summary>
    /// Builds selected objects with a TSortId sort id; it must not be null, as it is called without
    /// a check.
    /// </summary>
    private readonly Func<TId, Image, string, TSortId, ObjectInfoBase<TSortId, TId>> m_SelectedObjectCreator;
    private readonly Func<TId, Image, string, ObjectInfoBase<string, TId>> m_AvailableObjectCreator;

    /// <summary>
    /// New instance of the object info creator
    /// </summary>
    /// <param name="selectedObjectCreator">Function to create selected objects</param>
    public ObjectInfoCreator(Func<TId, Image, string, TSortId, ObjectInfoBase<TSortId, TId>> selectedObjectCreator)
    {
        this.m_SelectedObjectCreator = selectedObjectCreator;
        // Available objects are always ObjectInfo<TId>, sorted by name.
        this.m_AvailableObjectCreator =
            (id, image, name) => (new ObjectInfo<TId>(id, image, name));
    }

    /// <summary>
    /// Create a selected object with default sort id
    /// </summary>
    /// <param name="objectInfo">Base info for object to create</param>
    /// <param name="sortId">Sort id</param>
    /// <returns></returns>
    public ObjectInfoBase<TSortId, TId> GetSelectedObject(ObjectInfoBase<string, TId> objectInfo, TSortId sortId = default)
    {
        // With sortId omitted the object gets default(TSortId), e.g. 0 for int or null for string.
        return this.m_SelectedObjectCreator(objectInfo.Id, objectInfo.Image, objectInfo.Name, sortId);
    }
    /// <summary>
    /// Create a selected object with default sort id
    /// </summary>
    /// <typeparam name="TObjectInfo">Object info type to get</typeparam>
    /// <param name="objectInfo">Base info for object to create</param>
    /// <param name="sortId">Sort id</param>
    /// <returns></returns>
    public TObjectInfo GetSelectedObject<TObjectInfo>(ObjectInfoBase<string, TId> objectInfo, TSortId sortId = default)
        where TObjectInfo : ObjectInfoBase<TSortId, TId>
    {
        // Null when the creator returns another type.
        return this.GetSelectedObject(objectInfo, sortId) as TObjectInfo;
    }

    /// <summary>
    /// Create an available object
    /// </summary>
    /// <param name="objectInfo">Base info for object to create</param>
    /// <returns></returns>
    public ObjectInfoBase<string, TId> GetAvailableObject(ObjectInfoBase<TSortId, TId> objectInfo)
    {
        // Only id, image and name carry over; the sort id is dropped and the name becomes the sort
        // key.
        return this.m_AvailableObjectCreator(objectInfo.Id, objectInfo.Image, objectInfo.Name);
    }
}
}
