using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base
{
    /// <summary>
    ///     Base interface representing all cache objects that cache data using multiple keys.
    ///     When implementing this interface, ensure thread safety against concurrent reads/writes.
    /// </summary>
    public interface IMultiKeyedCache<TPrimaryKey, TSecondaryKeyEnum, TValue>
        where TSecondaryKeyEnum : struct, IConvertible
        where TValue : class
    {
        /// <summary>
        ///     Gets or sets the <see cref="TValue" /> with the specified primary key.
        /// </summary>
        /// <value>
        ///     The <see cref="TValue" />.
        /// </value>
        /// <param name="primaryKey">The primary key.</param>
        /// <returns>The <see cref="TValue" /></returns>
        TValue this[TPrimaryKey primaryKey] { get; set; }

        /// <summary>
        ///     Gets or sets the value with the specified secondary key and its corresponding type.
        /// </summary>
        /// <value>
        ///     The value with the specified secondary key.
        /// </value>
        /// <param name="keyType">Type of the secondary key.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        TValue this[TSecondaryKeyEnum keyType, string key] { get; set; }

        /// <summary>
        /// Gets or sets the primary key extractor.
        /// </summary>
        /// <value>
        /// The primary key extractor.
        /// </value>
        Func<TValue, TPrimaryKey> PrimaryKeyExtractor { get; set; }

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
        /// Gets the key configurations.
        /// </summary>
        /// <value>
        /// The key configurations.
        /// </value>
        IDictionary<TSecondaryKeyEnum, MultiKeyedCache<TPrimaryKey, TSecondaryKeyEnum, TValue>.CacheKeyConfiguration> KeyConfigurations { get; }

        /// <summary>
        /// Clears this instance and all sub caches.
        /// </summary>
        void Clear();

        /// <summary>
        /// Tries the get.
        /// </summary>
        /// <param name="keyType">Type of the key.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet<TKey>(TSecondaryKeyEnum keyType, TKey key, out TValue value);

        /// <summary>
        /// Tries to get by primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGetByPrimaryKey(TPrimaryKey primaryKey, out TValue value);

        /// <summary>
        /// Gets the value by the specified key and its corresponding type.
        /// </summary>
        /// <param name="keyType">Type of the key.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        TValue Get<TKey>(TSecondaryKeyEnum keyType, TKey key);

        /// <summary>
        /// Gets the value by its primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <returns></returns>
        TValue GetByPrimaryKey(TPrimaryKey primaryKey);

        /// <summary>
        /// Adds or updates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        void AddOrUpdate(TValue value);

        /// <summary>
        /// Removes the value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        TValue Remove(TValue value);

        /// <summary>
        /// Removes the value by its primary key.
        /// </summary>
        /// <param name="primaryKey">The primary key.</param>
        /// <returns></returns>
        TValue RemoveByPrimaryKey(TPrimaryKey primaryKey);

        /// <summary>
        /// Determines whether the specified key contains key.
        /// </summary>
        /// <param name="primaryKey">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified key contains key; otherwise, <c>false</c>.
        /// </returns>
        bool ContainsPrimaryKey(TPrimaryKey primaryKey);

        /// <summary>
        /// Determines whether the specified key type contains key.
        /// </summary>
        /// <param name="keyType">Type of the key.</param>
        /// <param name="key">The key.</param>
        bool Contains<TKey>(TSecondaryKeyEnum keyType, TKey key);

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns></returns>
        IList<TValue> GetValues();
    }
}
