using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base
{
    /// <summary>
    ///     Base interface for all cache.
    /// </summary>
    /// <typeparam name="TKey">Type of the key</typeparam>
    /// <typeparam name="TValue">Type of the value.</typeparam>
    public interface ITypedObjectCache<in TKey, TValue>
        where TValue : class
    {
        /// <summary>
        /// Raised when cache contents change, so that listeners can keep their own views in sync.
        /// </summary>
        event Action CacheChanged;

        /// <summary>
        /// Raised separately from CacheChanged when the whole cache is emptied.
        /// </summary>
        event Action CacheCleared;

        /// <summary>
        ///     Gets or sets the <see cref="TValue" /> with the specified key.
        /// </summary>
        /// <value>
        ///     The <see cref="TValue" />.
        /// </value>
        /// <param name="key">The key.</param>
        /// <returns>The actual value</returns>
        TValue this[TKey key] { get; set; }

        /// <summary>
        ///     Gets the count.
        /// </summary>
        /// <value>
        ///     The count.
        /// </value>
        long Count { get; }

        /// <summary>
        /// Gives the cache a name, which callers can set.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Holds the System.Runtime.Caching policy applied to entries, which sets how they expire
        /// and are evicted.
        /// </summary>
        CacheItemPolicy CacheItemPolicy { get; }

        /// <summary>
        ///     Determines whether the specified key contains key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///     <c>true</c> if the specified key contains key; otherwise, <c>false</c>.
        /// </returns>
        bool Contains(TKey key);

        /// <summary>
        ///     Adds or updates the value with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void AddOrUpdate(TKey key, TValue value);

        /// <summary>
        ///     Gets the value with the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>The element based on the supplied key.</returns>
        TValue Get(TKey key);

        /// <summary>
        ///     Gets the safely.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns>Boolean indicating whether the value could be read or not.</returns>
        bool TryGet(TKey key, out TValue value);

        /// <summary>
        /// Returns the removed value.
        /// </summary>
        TValue Remove(TKey key);

        /// <summary>
        /// Returns false instead of a value when the key cannot be removed.
        /// </summary>
        bool TryRemove(TKey key);

        /// <summary>
        ///     Gets the values.
        /// </summary>
        /// <returns></returns>
        IList<TValue> GetValues();

        /// <summary>
        /// Empties the cache, which is the case signalled by CacheCleared.
        /// </summary>
        void Clear();
    }
}
