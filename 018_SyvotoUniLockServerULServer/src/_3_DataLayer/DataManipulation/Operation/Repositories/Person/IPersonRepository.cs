/*
 * Repository contract for persons. It covers direct access rights and lookups of persons tied to a
 * time table, to a control point with a time table, or to a creation time. Every member returns
 * UniLockDBResult.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.Person
{
    public interface IPersonRepository
    {
        UniLockDBResult LoadDirectAccessRights(long personOid,
            out List<dbPersonDirectAccessRight> directAccessRights);

        UniLockDBResult LoadAllDirectAccessRights(out List<dbPersonDirectAccessRight> directAccessRights);

        /// <summary>
        /// The person oid is passed apart from the list, so each call saves rights for exactly one
        /// person.
        /// </summary>
        UniLockDBResult SaveDirectAccessRights(long personOid,
            List<dbPersonDirectAccessRight> directAccessRights);

        UniLockDBResult LoadPersonsWithTimeTableRelatedToControlPoint(
            long controlPointOid,
            long timeTableOid,
            out List<dbTimetableRelatedObjects> relatedPersons);

        UniLockDBResult LoadPersonsUsingTimeTable(long timeTableOid,
            out dbOIDDictionary persons);

        /// <summary>
        /// The time bound is nullable, so callers may pass null instead of a date.
        /// </summary>
        UniLockDBResult LoadPersonsByCreatedTime(System.DateTime? maxCreatedTime,
            out dbOIDDictionary persons);
    }
}
