/*
 * Caches shared exception periods by OID with a 24-hour sliding expiration, and registers extra
 * lookup keys by Guid text and object name; TryGet picks the lookup by the requested unique field.
 */
using System;
using System.Runtime.Caching;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
	public class SharedExceptionCache : MultiKeyedCache<long, SharedExceptionCacheKeys, dbSharedExceptionPeriod>, ISharedExceptionCache
	{
		public SharedExceptionCache()
			: base(
				x => x.OID,
				new CacheItemPolicy { SlidingExpiration = TimeSpan.FromHours(24) })
		{
			// The null-conditional lets a null value produce a null key instead of throwing.
			AddKeyConfig(SharedExceptionCacheKeys.Guid, value => value?.Guid.ToString());
			AddKeyConfig(SharedExceptionCacheKeys.Name, value => value?.ObjectName);
		}

		public bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out dbSharedExceptionPeriod value)
		{
			value = null;
			// Stays false, with value null, when the field kind and the runtime type of
			// identificationField do not match, e.g. OID with a string.
			var result = false;

			if (daoUniqueField == DaoUniqueField.OID && identificationField is long)
			{
				long key = (long) identificationField;
				result = TryGetByPrimaryKey(key, out value);
			}

			if (daoUniqueField == DaoUniqueField.Guid && identificationField is Guid)
			{
				var key = (Guid) identificationField;
				result = TryGet(SharedExceptionCacheKeys.Guid, key, out value);
			}

			if (daoUniqueField == DaoUniqueField.Name)
			{
				if (identificationField is string key)
				{
					result = TryGet(SharedExceptionCacheKeys.Name, key, out value);
				}
			}

			return result;
		}
	}
}
