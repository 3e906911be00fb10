/*
 * Repository contract for person groups. It covers their control point access rights and queries
 * finding which groups or persons relate to a control point or a time table. Every member returns
 * UniLockDBResult.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Group
{
    public interface IGroupRepository
    {
        UniLockDBResult LoadAccessRights(long groupOid,
            out List<dbGroupControlPointAccessRight> accessRights);

        UniLockDBResult DeleteAccessRights(long groupOid);

        UniLockDBResult SaveAccessRights(
            long groupOid,
            List<dbGroupControlPointAccessRight> accessRights);

        /// <summary>
        /// Returns the same dbGroupControlPointAccessRight type used by LoadAccessRights, but keyed
        /// by control point instead of by group.
        /// </summary>
        UniLockDBResult LoadGroupsUsedByControlPoint(
            long controlPointOid,
            out List<dbGroupControlPointAccessRight> groupsUsingControlPoint);

        /// <summary>
        /// Finds persons, not groups, and returns the dbPersonsAccessInfo type also used by the
        /// effective access rights repository.
        /// </summary>
        UniLockDBResult LoadPersonsWithDirectAccessToControlPoint(
            long controlPointOid,
            out List<dbPersonsAccessInfo> personsWithDirectAccess);

        /// <summary>
        /// Needs both a control point oid and a time table oid. It returns
        /// dbTimetableRelatedObjects, like the matching person repository method.
        /// </summary>
        UniLockDBResult LoadGroupsWithTimeTableRelatedToControlPoint(
            long controlPointOid,
            long timeTableOid,
            out List<dbTimetableRelatedObjects> relatedGroups);

        /// <summary>
        /// Returns a dbOIDDictionary rather than a list, like LoadPersonsUsingTimeTable in the
        /// person repository.
        /// </summary>
        UniLockDBResult LoadGroupsUsingTimeTable(
            long timeTableOid,
            out dbOIDDictionary groups);

        UniLockDBResult LoadAllPersonGroups(out List<dbPersonGruppe> list);
    }
}
