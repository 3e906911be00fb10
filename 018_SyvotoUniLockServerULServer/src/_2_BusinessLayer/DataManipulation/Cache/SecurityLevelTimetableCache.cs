/*
 * Caches security-level timetables by OID and adds lookup keys for the Guid and the object name,
 * so one entry can be found by any of the three. The constructor registers the extra keys with the
 * base cache. The lookup methods route each request to the base's primary-key or secondary-key
 * lookup.
 */
using System;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;

public class SecurityLevelTimetableCache : MultiKeyedCache<long, SecurityLevelTimetableKeys, SecurityTimetable>,
    ISecurityLevelTimetableCache
{
    public SecurityLevelTimetableCache() : base(
        x => x.OID,
        new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(24) })
    {
        // The Guid key uses its string form; with the null-conditional, a null value gives a null
        // key instead of throwing.
        AddKeyConfig(SecurityLevelTimetableKeys.Guid, value => value?.Guid.ToString());
        AddKeyConfig(SecurityLevelTimetableKeys.Name, value => value?.ObjectName);
    }


    public bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out SecurityTimetable value)
    {
        value = null;
        var result = false;
        // A branch runs only when both the field kind and the runtime type match: a boxed int with
        // DaoUniqueField.Oid fails the long pattern, so the method returns false with value null.
        if (daoUniqueField == DaoUniqueField.Oid && identificationField is long oid)
        {
            result = TryGetByPrimaryKey(oid, out value);
        }

        if (daoUniqueField == DaoUniqueField.Guid && identificationField is Guid guid)
        {
            result = TryGet(SecurityLevelTimetableKeys.Guid, guid, out value);
        }

        if (daoUniqueField == DaoUniqueField.Name && identificationField is string name)
        {
            result = TryGet(SecurityLevelTimetableKeys.Name, name, out value);
        }

        return result;
    }

    public bool TryGet(Guid key, out SecurityTimetable value)
    {
        return TryGet(SecurityLevelTimetableKeys.Guid, key, out value);
    }

    public bool Contains(Guid key)
    {
        return Contains(SecurityLevelTimetableKeys.Guid, key);
    }
}
