/*
 * Multi-keyed cache of Timetable values, with long primary keys and TimetableCacheKeys secondary
 * key types, plus lookup by a Guid or by a field named through DaoUniqueField.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public interface ITimetableCache : IMultiKeyedCache<long, TimetableCacheKeys, Timetable>
    {
        bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out Timetable value);
        bool TryGet(Guid key, out Timetable value);

        bool Contains(Guid key);
    }
}
