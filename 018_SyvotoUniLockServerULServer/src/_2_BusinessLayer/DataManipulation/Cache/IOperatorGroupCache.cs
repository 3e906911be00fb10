/*
 * Specializes the multi-keyed cache for DomOperatorGroup values, with Guid primary keys and
 * OperatorGroupKeys secondary key types, and adds removal by a long group id.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public interface IOperatorGroupCache : IMultiKeyedCache<Guid, OperatorGroupKeys, DomOperatorGroup>
    {
        /// <summary>
        /// Removes the by oid.
        /// </summary>
        /// <param name="operatorgroupId">The oid.</param>
        /// <returns></returns>
        DomOperatorGroup Remove(long operatorgroupId);
    }
}
