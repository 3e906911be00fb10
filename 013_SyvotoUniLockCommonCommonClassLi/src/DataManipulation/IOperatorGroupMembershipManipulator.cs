using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Links operators and operator groups, each identified by a Guid on one side and a list of
    /// long oids on the other. DeleteMembershipsForId returns void, so unlike the other members it
    /// cannot report failure through UniLockDBResult. It takes a single Guid without saying whether
    /// it is an operator or a group. The first LoadMembership accepts a nullable Guid. The second
    /// locates a membership from an operator Guid plus a group long oid. Save and load are
    /// symmetric per side: memberships saved for an operator are read back with
    /// LoadMembershipsForOperator, and members saved for a group with
    /// LoadMembershipsForOperatorGroup.
    /// </summary>
    public interface IOperatorGroupMembershipManipulator
    {
        /// <summary>
        /// Delete all memberships for given id.
        /// </summary>
        /// <param name="id">Id to remove memberships for</param>
        void DeleteMembershipsForId(Guid id);

        /// <summary>
        /// Save membership to opereator.
        /// </summary>
        /// <param name="operatorId">Old operator to save membership for</param>
        /// <param name="memberships">Operator group memberships</param>
        /// <returns>UniLockDBResult with result of query</returns>
        UniLockDBResult SaveMembershipsForOperator(Guid operatorId, List<long> memberships);

        /// <summary>
        /// Save memberships for operator group
        /// </summary>
        /// <param name="operatorGroupId">Old operator group to save memberships for</param>
        /// <param name="members">Operator members</param>
        /// <returns>UniLockDBResult with result of query</returns>
        UniLockDBResult SaveMembershipsForOperatorGroup(Guid operatorGroupId, List<long> members);

        /// <summary>
        /// Load membership from membershipGuid.
        /// </summary>
        /// <param name="membershipGuid">Membership guid</param>
        /// <param name="operatorGroupMembership">Operator group membership result</param>
        UniLockDBResult LoadMembership(Guid? membershipGuid, out OperatorGroupMembership operatorGroupMembership); 

        /// <summary>
        /// Load membership from operator and operator group.
        /// </summary>
        /// <param name="operatorGuid">Operator GUID</param>
        /// <param name="operatorGroupOid">Operator group OID</param>
        /// <param name="operatorGroupMembership">Operatpr group membership result</param>
        UniLockDBResult LoadMembership(Guid operatorGuid, long operatorGroupOid, out OperatorGroupMembership operatorGroupMembership);

        /// <summary>
        /// Load memberships for operator.
        /// </summary>
        /// <param name="operatorId">Operator to load for</param>
        /// <param name="memberships">Output memberships found</param>
        /// <returns>UniLockDBResult with result of query</returns>
        UniLockDBResult LoadMembershipsForOperator(Guid operatorId, out List<long> memberships);

        /// <summary>
        /// Load memberships for operator group
        /// </summary>
        /// <param name="operatorGroupId">Operator group to load memberships for</param>
        /// <param name="members">Out parameter loaded operators</param>
        /// <returns>UniLockDBResult with result of query</returns>
        UniLockDBResult LoadMembershipsForOperatorGroup(Guid operatorGroupId, out List<long> members);

    }
}
