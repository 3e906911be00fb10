using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <summary>
    ///     Key can be either (2) username either (1) oid.
    ///     If key is of type long, then indexing is based on oid.
    ///     If key is of type string, then indexing is based on username.
    /// </summary>
    public interface IOperatorCache : IMultiKeyedCache<Guid, OperatorKeys, DomOperator>
    {
        /// <summary>
        ///     Tries the get.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet(long key, out DomOperator value);
        /// <summary>
        /// Tries the get.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet(string key, out DomOperator value);

        /// <summary>
        /// Looks up by oid, matching the long overload of TryGet.
        /// </summary>
        bool Contains(long key);

        /// <summary>
        /// Looks up by username, matching the string overload of TryGet.
        /// </summary>
        bool Contains(string key);
    }
}
