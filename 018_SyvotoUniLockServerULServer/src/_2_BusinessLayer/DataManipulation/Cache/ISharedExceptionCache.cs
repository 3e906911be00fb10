using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <seealso cref="IMultiKeyedCache{System.Int64, SharedExceptionCacheKeys, dbSharedExceptionPeriod}" />
    public interface ISharedExceptionCache : IMultiKeyedCache<long, SharedExceptionCacheKeys, dbSharedExceptionPeriod>
    {
        /// <summary>
        /// Tries the get.
        /// </summary>
        /// <param name="identificationField">The identification field.</param>
        /// <param name="daoUniqueField">The dao unique field.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool TryGet(object identificationField, DaoUniqueField daoUniqueField, out dbSharedExceptionPeriod value);
    }
}
