/*
 * Caches DomOperatorGroup values by Guid with an extra lookup by OID, each entry expiring after 24
 * hours without access.
 */
using System;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public class OperatorGroupCache : MultiKeyedCache<Guid, OperatorGroupKeys, DomOperatorGroup>, IOperatorGroupCache
    {
        public OperatorGroupCache() : base(x => x.Guid,
                                           new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(24) })
        {
            AddKeyConfig(OperatorGroupKeys.Oid, value => value?.OID.ToString());
        }

        public DomOperatorGroup Remove(long operatorgroupId)
        {
            // An unknown id gives null, and Remove(null) returns null, so removing a group that is
            // not cached changes nothing.
            DomOperatorGroup domOperatorGroup = Get(OperatorGroupKeys.Oid, operatorgroupId);
            return Remove(domOperatorGroup);
        }
    }
}
