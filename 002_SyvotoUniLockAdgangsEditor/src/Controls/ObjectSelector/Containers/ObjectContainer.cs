using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;

// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers
{
/// <summary>
/// Container for objects, kept in the order of their sort ids
/// </summary>
/// <typeparam name="TSortId">Type of the sort id</typeparam>
/// <typeparam name="TId">Type of the id</typeparam>
/// <typeparam name="TObjectInfo">Type of the object info</typeparam>
public class ObjectContainer<TSortId, TId, TObjectInfo> :
    IObjectContainer<TSortId, TId>, IEnumerable<ObjectInfoBase<TSortId, TId>>
    where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
    where TObjectInfo : ObjectInfoBase<TSortId, TId>
{
    /// <summary>
    /// Keyed by id, so highlighting survives renumbering but can hold ids no longer in the
    /// container until CleanupHighlightedObjects runs.
    /// </summary>
    private readonly Dictionary<TId, ObjectInfoBase<TSortId, TId>> m_HighlightedObjects;
    /// <summary>
    /// Maps id to sort id and must stay in step with m_Objects, which is keyed by sort id, so sort
    /// ids must be unique.
    /// </summary>
    private Dictionary<TId, TSortId> m_SortIds;
    private SortedBindingList<TSortId, TObjectInfo> m_Objects;
    /// <summary>
    /// Null means no current object.
    /// </summary>
    private ObjectInfoBase<TSortId, TId> m_CurrentObject;

    /// <summary>
    /// New instance of an empty object container
    /// </summary>
    public ObjectContainer()
    {
        // Also creates Source, so a binding exists before any data is loaded.
        this.Init(new Dictionary<TId, TSortId>(), new SortedBindingList<TSortId, TObjectInfo>());
        this.m_HighlightedObjects = new Dictionary<TId, ObjectInfoBase<TSortId, TId>>();
        this.m_CurrentObject = null;
    }

    /// <summary>
    /// Binding source of the objects
    /// </summary>
    public BindingSource Source { get; private set; }

    /// <summary>
    /// Count of objects
    /// </summary>
    public int Count { get { return this.m_Objects.Count; } }

    /// <summary>
    /// Smallest sort id in the container
    /// </summary>
    public TSortId MinSortId { get { return this.m_SortIds.Min(si => si.Value); } }

    /// <summary>
    /// Largest sort id in the container
    /// </summary>
    public TSortId MaxSortId { get { return this.m_SortIds.Max(si => si.Value); } }

    /// <summary>
    /// Id of the current object or default
    /// </summary>
    public TId CurrentId
    {
        // default(TId) is returned when nothing is current.
        get { return this.m_CurrentObject != null ? this.m_CurrentObject.Id : default(TId); }
    }

    /// <summary>
    /// Count of highlighted objects
    /// </summary>
    public int HighlightedCount { get { return this.m_HighlightedObjects.Count; } }

    /// <summary>
    /// Ids of the highlighted objects
    /// </summary>
    public HashSet<TId> HighlightedIds
    {
        // Returns a copy; changing it does not change the highlighting.
        get { return new HashSet<TId>(this.m_HighlightedObjects.Keys); }
    }

    /// <summary>
    /// Id of the first highlighted object or default
    /// </summary>
    public TId FirstHighlightedId
    {
        get
        {
            // "First" follows the dictionary's enumeration order, not the sort order.
            var highlightedObjects = this.GetHighlightedObjects().ToList();
            var firstObject = highlightedObjects.Any() ? highlightedObjects.First() : null;

            return firstObject == null ? default(TId) : firstObject.Id;
        }
    }

    /// <summary>
    /// Id of the first visible object
    /// </summary>
    public TId FirstVisibleId { get; set; }

    /// <summary>
    /// Initialize the container with the given objects
    /// </summary>
    /// <param name="objectInfos">Objects to hold</param>
    public void Init(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
    {
        // A list is reused as is, so the two ToDictionary passes do not enumerate a lazy source
        // twice.
        var objectInfoList = objectInfos as IList<ObjectInfoBase<TSortId, TId>> ?? objectInfos.ToList();

        try
        {
            // ToDictionary throws ArgumentException on a duplicate id or a duplicate sort id; the
            // old contents are then kept because nothing has been replaced yet.
            var sortIds = objectInfoList.ToDictionary(oi => oi.Id, oi => oi.SortId.Value);
            var objects = objectInfoList.ToDictionary(oi => oi.SortId.Value, oi => (TObjectInfo) oi);

            this.Init(new Dictionary<TId, TSortId>(sortIds), new SortedBindingList<TSortId, TObjectInfo>(objects));
        }
        catch (ArgumentException ex)
        {
            // Only ArgumentException is traced; a failed cast to TObjectInfo passes through
            // untraced.
            SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            throw;
        }

        // Highlighting and the current object refer to the previous contents, so they are reset
        // only after a successful load.
        this.ClearHighlightedObjects();
        this.m_CurrentObject = null;
    }

    /// <summary>
    /// Remove all objects
    /// </summary>
    public void Clear()
    {
        // Highlighting and the current object are left as they are.
        this.m_SortIds.Clear();
        this.m_Objects.Clear();
    }

    /// <summary>
    /// Check if an object with the given id is in the container
    /// </summary>
    /// <param name="id">Id to check</param>
    /// <returns></returns>
    public bool Contains(TId id)
    {
        // The null check keeps ContainsKey from throwing on a null id.
        return id != null && this.m_SortIds.ContainsKey(id);
    }

    /// <summary>
    /// Add an object
    /// </summary>
    /// <param name="objectInfo">Object to add</param>
    public void Add(ObjectInfoBase<TSortId, TId> objectInfo)
    {
        // The cast below throws InvalidCastException for an object info that is not a TObjectInfo.
        TSortId sortId = objectInfo.SortId.Value;

        // The indexer overwrites an existing id's entry; when an item's sort id changes, remove it
        // first, as CleanupSortIds does.
        this.m_SortIds[objectInfo.Id] = sortId;
        this.m_Objects.Add(sortId, (TObjectInfo) objectInfo);
    }

    /// <summary>
    /// Add objects
    /// </summary>
    /// <param name="objectInfos">Objects to add</param>
    public void Add(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
    {
        foreach (var objectInfo in objectInfos)
            this.Add(objectInfo);
    }

    /// <summary>
    /// Remove the object with the given id
    /// </summary>
    /// <param name="id">Id of the object to remove</param>
    public void Remove(TId id)
    {
        // Unknown or null ids are ignored.
        if (!this.Contains(id))
            return;

        // The stored sort id is read before the id entry is dropped; swapping these two lines
        // loses the key for m_Objects.
        this.m_Objects.Remove(this.m_SortIds[id]);
        this.m_SortIds.Remove(id);
    }

    /// <summary>
    /// Remove an object
    /// </summary>
    /// <param name="objectInfo">Object to remove</param>
    public void Remove(ObjectInfoBase<TSortId, TId> objectInfo)
    {
        this.Remove(objectInfo.Id);
    }

    /// <summary>
    /// Remove objects
    /// </summary>
    /// <param name="objectInfos">Objects to remove</param>
    public void Remove(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
    {
        foreach (var objectInfo in objectInfos)
            this.Remove(objectInfo);
    }

    /// <summary>
    /// Find the object with the given id
    /// </summary>
    /// <param name="objectInfo">Object found or null</param>
    /// <param name="id">Id of the object to find</param>
    /// <returns>true: object found, false: otherwise</returns>
    public bool Find(out ObjectInfoBase<TSortId, TId> objectInfo, TId id)
    {
        // Stays null when the id is unknown.
        objectInfo = null;

        if (this.Contains(id))
            objectInfo = this.m_Objects[this.m_SortIds[id]];

        return objectInfo != null;
    }

    /// <summary>
    /// Get the ids of all objects
    /// </summary>
    /// <returns></returns>
    public List<TId> GetIds()
    {
        // A copy in dictionary order, not sort order.
        return this.m_SortIds.Keys.ToList();
    }

    /// <summary>
    /// Get the object with the given id or null
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <returns></returns>
    public ObjectInfoBase<TSortId, TId> GetObjectFromId(TId id)
    {
        if (!this.Contains(id))
            return null;

        return this.m_Objects[this.m_SortIds[id]];
    }

    /// <summary>
    /// Get the object with the given id as the given type or null
    /// </summary>
    /// <typeparam name="TObjectInfoOut">Object info type to get</typeparam>
    /// <param name="id">Id of the object</param>
    /// <returns></returns>
    public TObjectInfoOut GetObjectFromId<TObjectInfoOut>(TId id)
        where TObjectInfoOut : ObjectInfoBase<TSortId, TId>
    {
        return this.GetObjectFromId(id) as TObjectInfoOut;
    }

    /// <summary>
    /// Get the object with the given sort id or null
    /// </summary>
    /// <param name="sortId">Sort id of the object</param>
    /// <returns></returns>
    public ObjectInfoBase<TSortId, TId> GetObjectFromSortId(TSortId sortId)
    {
        // Guarded so an unknown sort id gives null instead of an exception.
        if (!this.m_Objects.ContainsKey(sortId))
            return null;

        return this.m_Objects[sortId];
    }

    /// <summary>
    /// Get all objects
    /// </summary>
    /// <returns></returns>
    public IList<ObjectInfoBase<TSortId, TId>> GetObjects()
    {
        // A copy; changes to it do not affect the container.
        return new List<ObjectInfoBase<TSortId, TId>>(this.m_Objects.Values.Cast<ObjectInfoBase<TSortId, TId>>());
    }

    /// <summary>
    /// Get the current object
    /// </summary>
    /// <returns></returns>
    public ObjectInfoBase<TSortId, TId> GetCurrentObject()
    {
        return this.m_CurrentObject;
    }

    /// <summary>
    /// Get the current object as the given type or null
    /// </summary>
    /// <typeparam name="TObjectInfoOut">Object info type to get</typeparam>
    /// <returns></returns>
    public TObjectInfoOut GetCurrentObject<TObjectInfoOut>()
        where TObjectInfoOut : ObjectInfoBase<TSortId, TId>
    {
        return this.m_CurrentObject as TObjectInfoOut;
    }

    /// <summary>
    /// Set the current object
    /// </summary>
    /// <param name="objectInfo">Object to set as current</param>
    public void SetCurrentObject(ObjectInfoBase<TSortId, TId> objectInfo)
    {
        this.m_CurrentObject = objectInfo;
    }

    /// <summary>
    /// Get the highlighted objects
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ObjectInfoBase<TSortId, TId>> GetHighlightedObjects()
    {
        return this.m_HighlightedObjects.Values;
    }

    /// <summary>
    /// Replace the highlighted objects
    /// </summary>
    /// <param name="objectInfos">Objects to highlight</param>
    public void SetHighlightedObjects(IEnumerable<ObjectInfoBase<TSortId, TId>> objectInfos)
    {
        // Ids must be unique: a duplicate throws from Add after the previous highlighting has
        // already been cleared.
        this.m_HighlightedObjects.Clear();

        foreach (var objectInfo in objectInfos)
            this.m_HighlightedObjects.Add(objectInfo.Id, objectInfo);
    }

    /// <summary>
    /// Replace the highlighted objects by the objects with the given ids
    /// </summary>
    /// <param name="ids">Ids of the objects to highlight</param>
    public void SetHighlightedObjects(HashSet<TId> ids)
    {
        // Ids not in the container are skipped.
        this.SetHighlightedObjects(this.m_Objects.Values
            .Where(oi => ids.Contains(oi.Id))
            .Cast<ObjectInfoBase<TSortId, TId>>()
            .ToList());
    }

    /// <summary>
    /// Remove highlighted objects that are no longer in the container
    /// </summary>
    public void CleanupHighlightedObjects()
    {
        // ToList is needed because the source is the highlight dictionary itself, which the call
        // clears before a lazy sequence would be read.
        this.SetHighlightedObjects(this.GetHighlightedObjects().Where(oi => this.Contains(oi.Id)).ToList());
    }

    /// <summary>
    /// Remove all highlighting
    /// </summary>
    public void ClearHighlightedObjects()
    {
        this.m_HighlightedObjects.Clear();
    }

    /// <summary>
    /// Check if the object with the given id holds the smallest sort id
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <returns></returns>
    public bool IsFirst(TId id)
    {
        // Contains runs first, so MinSortId is never taken on an empty container here.
        return this.Contains(id) && EqualityComparer<TSortId>.Default.Equals(this.m_SortIds[id], this.MinSortId);
    }

    /// <summary>
    /// Check if the object with the given id holds the largest sort id
    /// </summary>
    /// <param name="id">Id of the object</param>
    /// <returns></returns>
    public bool IsLast(TId id)
    {
        return this.Contains(id) && EqualityComparer<TSortId>.Default.Equals(this.m_SortIds[id], this.MaxSortId);
    }

    /// <summary>
    /// Enumerate the objects ordered by their sort id
    /// </summary>
    /// <returns></returns>
    public IEnumerator<ObjectInfoBase<TSortId, TId>> GetEnumerator()
    {
        // Orders by each item's current SortId value rather than by the list's keys.
        return this.m_Objects.Values
            .OrderBy(oi => oi.SortId.Value)
            .Cast<ObjectInfoBase<TSortId, TId>>()
            .GetEnumerator();
    }

    /// <summary>
    /// Lets non-generic consumers enumerate in the same sort order.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }

    private void Init(Dictionary<TId, TSortId> sortIds, SortedBindingList<TSortId, TObjectInfo> objects)
    {
        this.m_SortIds = sortIds;
        this.m_Objects = objects;
        // A new BindingSource is made each time, so controls bound to an earlier Source keep
        // showing the old list.
        this.Source = new BindingSource { DataSource = objects };
    }
}
}
