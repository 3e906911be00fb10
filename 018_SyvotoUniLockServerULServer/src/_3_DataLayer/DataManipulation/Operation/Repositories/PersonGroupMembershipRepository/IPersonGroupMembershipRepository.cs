/*
 * Repository contract for person to group memberships. Lists load by group, by person, or in full.
 * Changes are written as saves for one person, deletions, or additions. Every member returns
 * UniLockDBResult, and the loads take their out list first.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonGroupMembershipRepository
{
    public interface IPersonGroupMembershipRepository
    {
        /// <summary>
        /// Here the person oid follows the membership list, unlike the by-person load, where the
        /// oid comes last after the out list.
        /// </summary>
        UniLockDBResult SaveGroupMembershipsForPerson(
            List<PersonGroupMembership> personGroupMemberships, long personOid);

        UniLockDBResult LoadGroupMembershipsByGroupId(out List<PersonGroupMembership> personGroupMemberships,
            long groupOid);

        UniLockDBResult LoadGroupMembershipsByPerson(out List<PersonGroupMembership> personGroupMemberships,
            long personOid);

        UniLockDBResult DeletePersonGroupMemberships(
            List<PersonGroupMembership> personGroupMemberships);

        UniLockDBResult AddNewPersonsToGroup(
            List<PersonGroupMembership> personGroupMemberships);

        UniLockDBResult LoadAllGroupMemberships(
            out List<PersonGroupMembership> personGroupMemberships);
    }
}
