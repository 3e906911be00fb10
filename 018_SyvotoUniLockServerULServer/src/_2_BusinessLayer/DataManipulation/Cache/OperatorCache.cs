/*
 * Caches DomOperator values by Guid, with extra lookups by OID and by login name, and each entry
 * expires after 24 hours without access. The long overloads go through the OID map and the string
 * overloads through the username map, both matched case-insensitively by their text.
 */
using System;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public class OperatorCache : MultiKeyedCache<Guid, OperatorKeys, DomOperator>, IOperatorCache
    {
        public OperatorCache() : base(x => x.Guid,
                                      new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(24) })
        {
            AddKeyConfig(OperatorKeys.Oid, value => value?.OID.ToString());
            // An operator without a login name yields null and gets no username mapping.
            AddKeyConfig(OperatorKeys.Username, value => value?.LoginName);
        }

        public bool TryGet(long key, out DomOperator value)
        {
            return TryGet(OperatorKeys.Oid, key, out value);
        }

        public bool TryGet(string key, out DomOperator value)
        {
            return TryGet(OperatorKeys.Username, key, out value);
        }

        public bool Contains(long key)
        {
            return Contains(OperatorKeys.Oid, key);
        }

        public bool Contains(string key)
        {
            return Contains(OperatorKeys.Username, key);
        }
    }
}
