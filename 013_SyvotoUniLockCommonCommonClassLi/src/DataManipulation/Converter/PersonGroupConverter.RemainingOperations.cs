/*
 * Completes PersonGroupConverter's explicit IGroupManipulator implementation, in which every
 * member shown throws the exception returned by ClientConverter.NotAvailable. No call reaches a
 * data service, loads or saves anything, or returns a UniLockDBResult. Callers working through
 * IGroupManipulator on this converter must expect an exception from any of these operations.
 */
using System.Collections.Generic;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class PersonGroupConverter
    {
        /// <summary>
        /// Throws whatever identificationField and uniqueField hold, so neither value is checked.
        /// </summary>
        UniLockDBResult IGroupManipulator.Load(out dbPersonGruppe personGroup, out List<dbGroupControlPointAccessRight> controlpointAccessRights, object identificationField, DaoUniqueField uniqueField) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadPersonsInGroup(long groupOid, out List<long> personIds) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadAllPersonGroups(out List<dbPersonGruppe> personGroups) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadAccessRights(long groupOid, out List<dbGroupControlPointAccessRight> accessRights) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadUsedBy(out UsedByObjects usedByObjects, object identificationField, DaoUniqueField uniqueField) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Throws before anything is removed, so this call leaves no group partly changed.
        /// </summary>
        UniLockDBResult IGroupManipulator.DeleteControlPointAccessRights(long groupOid) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// The accessRights sequence is never enumerated, because the call throws first.
        /// </summary>
        UniLockDBResult IGroupManipulator.SaveControlPointAccessRights(long groupOid, IEnumerable<dbGroupControlPointAccessRight> accessRights) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadGroupsUsedByControlPoint(long controlPointOid, out List<dbGroupControlPointAccessRight> groupsUsingControlPoint) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// No HashSet is returned; the exception takes the place of the whole result.
        /// </summary>
        UniLockDBResult IGroupManipulator.LoadTimeTableOidsUsedByGroups(long controlPointOid, out HashSet<long> timeTableOidsUsedByGroups) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadPersonsWithDirectAccessToControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> personsWithDirectAccess) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGroupManipulator.LoadGroupsWithTimeTableRelatedToControlPoint(long controlPointOid, long timeTableOid, out List<dbTimetableRelatedObjects> relatedGroups) => throw ClientConverter.NotAvailable();
        /// <summary>
        /// Like the other timetable lookups here, it throws rather than returning an empty
        /// dbOIDDictionary.
        /// </summary>
        UniLockDBResult IGroupManipulator.LoadGroupsUsingTimeTable(long timeTableOid, out dbOIDDictionary groups) => throw ClientConverter.NotAvailable();
    }
}
