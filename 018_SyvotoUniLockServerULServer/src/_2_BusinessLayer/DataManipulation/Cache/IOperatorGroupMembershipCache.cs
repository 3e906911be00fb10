using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    /// <seealso cref="Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache.Base.ITypedObjectCache{System.Guid, OperatorGroupMembership}" />
    internal interface IOperatorGroupMembershipCache : ITypedObjectCache<Guid, OperatorGroupMembership>
    {
        /// <summary>
        /// Gets the memberships by operator.
        /// </summary>
        /// <param name="operatorGuid">The operator guid.</param>
        /// <returns></returns>
        IEnumerable<OperatorGroupMembership> GetMembershipsByOperator(Guid operatorGuid);

        /// <summary>
        /// Gets the memberships by operator group.
        /// </summary>
        /// <param name="operatorGroupGuid">The operator group guid.</param>
        /// <returns></returns>
        IEnumerable<OperatorGroupMembership> GetMembershipsByOperatorGroup(Guid operatorGroupGuid);
        
        /// <summary>
        /// Checks whether one operator belongs to one group. Both Guids must match a single
        /// membership, so a false result means only that this pair is not cached.
        /// </summary>
        bool TryGetMembership(Guid operatorGuid, Guid operatorGroupGuid, out OperatorGroupMembership membership);
    }
}
