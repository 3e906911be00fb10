using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <summary>
    ///     Cache abstraction for the calendars.
    /// </summary>
    /// <seealso cref="IMultiKeyedCache{System.Int64, SpecialDayCalendarCacheKeys, SpecialDayCalendar}" />
    public interface ISpecialDayCalendarCache : IMultiKeyedCache<long, SpecialDayCalendarCacheKeys, SpecialDayCalendar>
    {
        /// <summary>
        ///     Tries to get.
        /// </summary>
        /// <param name="identificationField">The identification field.</param>
        /// <param name="daoUniqueField">The dao unique field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out SpecialDayCalendar value);

        /// <summary>
        ///     Tries to get.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet(Guid key, out SpecialDayCalendar value);

        /// <summary>
        /// Determines whether the specified key contains key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the specified key contains key; otherwise, <c>false</c>.</returns>
        bool Contains(Guid key);
    }
}
