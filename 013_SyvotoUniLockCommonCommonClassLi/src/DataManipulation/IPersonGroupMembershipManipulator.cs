/*
 * Declares loading, saving, deleting and adding of person group memberships, with lookups for
 * every membership, for one person or for one group.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPersonGroupMembershipManipulator
    {
        UniLockDBResult LoadAll(out List<PersonGroupMembership> personGroupMemberships);
        UniLockDBResult Load(out List<PersonGroupMembership> personGroupMemberships, long personOid);
        /// <summary>
        /// Filters by group through elementId, while Load filters by personOid.
        /// </summary>
        UniLockDBResult LoadByGroupId(out List<PersonGroupMembership> personGroupMemberships, long elementId);
        /// <summary>
        /// The person is passed as personOid beside the list, so the memberships are saved for that
        /// person.
        /// </summary>
        UniLockDBResult SaveGroupMembershipsForPerson(List<PersonGroupMembership> personGroupMembership, long personOid);
        UniLockDBResult DeletePersonGroupMemberships(List<PersonGroupMembership> personGroupMemberships);
        UniLockDBResult AddNewPersonsToGroup(List<PersonGroupMembership> personGroupMemberships);
    }

}
