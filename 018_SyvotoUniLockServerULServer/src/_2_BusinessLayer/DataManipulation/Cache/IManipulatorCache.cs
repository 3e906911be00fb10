using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <summary>
    /// A keyed cache a manipulator keeps of its objects; CacheChanged is raised when its content changes.
    /// </summary>
    public interface IManipulatorCache<TKey, TValue>
    {
        event Action CacheChanged;

        void InitCache(Dictionary<TKey, TValue> cache);

        void AddOrUpdateElement(TKey key, TValue value);

        bool RemoveElement(TKey key);

        int GetItemCount();

        bool ContainsKey(TKey key);

        bool ContainsValue(TValue value);

        IEnumerable<TKey> GetKeys();

        IEnumerable<TValue> GetValues();

        bool TryGetValue(TKey key, out TValue value);
    }
}
