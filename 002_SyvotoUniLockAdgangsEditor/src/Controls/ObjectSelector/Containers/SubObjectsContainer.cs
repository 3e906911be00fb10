using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Holding object containers
/// </summary>
public class SubObjectsContainer : ISubObjectsContainer
{
    /// <summary>
    /// Stored non-generic so containers of different id and sort id types can share one dictionary.
    /// </summary>
    private readonly IDictionary<SubObjectList, IObjectContainer> m_ObjectContainers;

    /// <summary>
    /// New instance of the object container holder
    /// </summary>
    public SubObjectsContainer()
    {
        this.m_ObjectContainers = new Dictionary<SubObjectList, IObjectContainer>();
    }

    /// <summary>
    /// Set objects for a given object list
    /// </summary>
    /// <typeparam name="TSubId">Type of object id to set</typeparam>
    /// <param name="objectList">Object list to set</param>
    /// <param name="objectContainer">IObjectContainer to set for object list</param>
    public void Set<TSubId>(SubObjectList objectList, IObjectContainer<string, TSubId> objectContainer)
    {
        // The cast throws InvalidCastException if the container does not also implement
        // IObjectContainer; null is stored as is. Setting a list again replaces its container.
        this.m_ObjectContainers[objectList] = objectContainer;
    }

    /// <summary>
    /// Set objects for a given object list
    /// </summary>
    /// <typeparam name="TSubSortId">Type of sub sort id to get</typeparam>
    /// <typeparam name="TSubId">Type of object id to set</typeparam>
    /// <param name="objectList">Object list to set</param>
    /// <param name="objectContainer">IObjectContainer to set for object list</param>
    public void Set<TSubSortId, TSubId>(SubObjectList objectList, IObjectContainer<TSubSortId, TSubId> objectContainer)
        where TSubSortId : IComparable, IComparable<TSubSortId>, IConvertible, IEquatable<TSubSortId>
    {
        this.m_ObjectContainers[objectList] = objectContainer;
    }

    /// <summary>
    /// Try to get an IObjectContainer for a given object list
    /// </summary>
    /// <typeparam name="TObjectContainer">Type of the object container to get</typeparam>
    /// <param name="objectContainer">IObjectContainer or null</param>
    /// <param name="objectList">Object list to get</param>
    /// <returns>true: OK, objectContainer holds the object container of the object list, false: otherwise</returns>
    public bool TryGet<TObjectContainer>(out TObjectContainer objectContainer, SubObjectList objectList)
        where TObjectContainer : IObjectContainer
    {
        bool ret = this.Contains(objectList) && this.m_ObjectContainers[objectList] is TObjectContainer;

        // A stored container that is not a TObjectContainer gives false; on false the out value
        // is default.
        objectContainer = ret ? (TObjectContainer) this.m_ObjectContainers[objectList] : default;

        return ret;
    }

    /// <summary>
    /// Check if object list has an object container (not null)
    /// </summary>
    /// <param name="objectList">Object list to check</param>
    /// <returns></returns>
    public bool Contains(SubObjectList objectList)
    {
        // A null entry counts as missing.
        return this.m_ObjectContainers.ContainsKey(objectList) && this.m_ObjectContainers[objectList] != null;
    }
    /// <summary>
    /// Get count of object container
    /// </summary>
    /// <param name="objectList">Object list to check</param>
    /// <returns></returns>
    public int Count(SubObjectList objectList)
    {
        // Missing or null entries count as 0.
        return !this.Contains(objectList) ? 0 : this.m_ObjectContainers[objectList].Count;
    }
    /// <summary>
    /// Clear all sub object containers
    /// </summary>
    public void Clear()
    {
        // Containers stay registered and are only emptied; a null entry would throw here, unlike
        // in Contains and Count.
        foreach (var oc in this.m_ObjectContainers.Values)
            oc.Clear();
    }
    /// <summary>
    /// Clear highlighting of sub object containers
    /// </summary>
    public void ClearHighlighting()
    {
        // Same null rule as Clear.
        foreach (var oc in this.m_ObjectContainers.Values)
            oc.ClearHighlightedObjects();
    }
    /// <summary>
    /// Cleanup highlighted objects of sub object containers
    /// </summary>
    public void CleanupHighlighting()
    {
        foreach (var oc in this.m_ObjectContainers.Values)
            oc.CleanupHighlightedObjects();
    }
}
}
