/*
 * Caches timetables by OID with extra lookups by Guid and object name, set up like the
 * security-level timetable cache, and hands a 24-hour sliding-expiration policy to the base.
 */
using System;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;

public class TimetableCache : MultiKeyedCache<long, TimetableCacheKeys, Timetable>, ITimetableCache
{
    public TimetableCache() : base(
        x => x.OID,
        new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(24) })
    {
        AddKeyConfig(TimetableCacheKeys.Guid, value => value?.Guid.ToString());
        AddKeyConfig(TimetableCacheKeys.Name, value => value?.ObjectName);
    }


    public bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out Timetable value)
    {
        // Starting from null and false means a call with no matching branch ends with no match.
        // That covers an unknown field kind, or a value of the wrong type such as a Guid passed as
        // a string.
        value = null;
        var result = false;
        if (daoUniqueField == DaoUniqueField.Oid && identificationField is long oid)
        {
            result = TryGetByPrimaryKey(oid, out value);
        }

        if (daoUniqueField == DaoUniqueField.Guid && identificationField is Guid guid)
        {
            result = TryGet(TimetableCacheKeys.Guid, guid, out value);
        }

        if (daoUniqueField == DaoUniqueField.Name && identificationField is string name)
        {
            result = TryGet(TimetableCacheKeys.Name, name, out value);
        }

        return result;
    }

    /// <summary>
    /// Shortcut for Guid lookups: it gives the same result as the general TryGet called with
    /// DaoUniqueField.Guid and a Guid value.
    /// </summary>
    public bool TryGet(Guid key, out Timetable value)
    {
        return TryGet(TimetableCacheKeys.Guid, key, out value);
    }

    public bool Contains(Guid key)
    {
        return Contains(TimetableCacheKeys.Guid, key);
    }
}
