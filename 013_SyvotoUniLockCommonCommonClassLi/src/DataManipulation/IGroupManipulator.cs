/*
 * Declares the person group contract. A group is saved with its member person oids and its control
 * point access rights. Further members load groups, members and rights, find what uses a group,
 * and query groups by control point or timetable. Access rights can also be deleted and saved on
 * their own for a group oid.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IGroupManipulator
    {
        /// <summary>
        /// persons is a List of long, the same shape that LoadPersonsInGroup returns.
        /// limitGroupMembershipChanges defaults to false, while both log flags default to true.
        /// </summary>
        UniLockDBResult Save(dbPersonGruppe personGroup, List<long> persons,
                             List<dbGroupControlPointAccessRight> controlpointAccessRights, dbSessionInfo sessionInfo,
                             bool saveToLog = true, bool showLog = true, bool limitGroupMembershipChanges = false);

        /// <summary>
        /// Unlike in LoadUsedBy, uniqueField has no default here. Load returns the access rights in
        /// the same list type that Save takes.
        /// </summary>
        UniLockDBResult Load(out dbPersonGruppe personGroup,
                             out List<dbGroupControlPointAccessRight> controlpointAccessRights, object identificationField, DaoUniqueField uniqueField);

        UniLockDBResult LoadPersonsInGroup(long groupOid, out List<long> personIds);

        UniLockDBResult LoadAllPersonGroups(out List<dbPersonGruppe> personGroups);

        UniLockDBResult LoadAccessRights(long groupOid,
                                         out List<dbGroupControlPointAccessRight> accessRights);

        UniLockDBResult LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField = DaoUniqueField.Oid);

        /// <summary>
        /// Works per group oid, as does SaveControlPointAccessRights, which accepts any IEnumerable
        /// of rights instead of a List.
        /// </summary>
        UniLockDBResult DeleteControlPointAccessRights(long groupOid);

        UniLockDBResult SaveControlPointAccessRights(long groupOid, IEnumerable<dbGroupControlPointAccessRight> accessRights);

        UniLockDBResult LoadGroupsUsedByControlPoint(long controlPointOid, out List<dbGroupControlPointAccessRight> groupsUsingControlPoint);

        /// <summary>
        /// Returns a HashSet, so each timetable oid used by groups on the control point appears at
        /// most once.
        /// </summary>
        UniLockDBResult LoadTimeTableOidsUsedByGroups(long controlPointOid, out HashSet<long> timeTableOidsUsedByGroups);

        UniLockDBResult LoadPersonsWithDirectAccessToControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess);

        /// <summary>
        /// Narrows the result to one control point and one timetable. It returns
        /// dbTimetableRelatedObjects, the same item type used by
        /// IControlpointManipulator.GetItemsWithTimetablesRelatedToControlpoint.
        /// </summary>
        UniLockDBResult LoadGroupsWithTimeTableRelatedToControlPoint(long controlPointOid, long timeTableOid, out List<dbTimetableRelatedObjects> relatedGroups);

        UniLockDBResult LoadGroupsUsingTimeTable(long timeTableOid, out dbOIDDictionary groups);
    }
}
