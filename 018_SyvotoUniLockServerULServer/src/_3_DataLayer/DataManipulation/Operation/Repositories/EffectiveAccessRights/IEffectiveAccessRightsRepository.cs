/*
 * Repository contract for effective access rights, mostly per control point: loading who has
 * access, computing changes, and persisting results. Every member returns UniLockDBResult and
 * hands data back through out parameters. CalculateEffectiveAccessRightsChanges splits its result
 * into an updated-or-added list and a deleted list. Both use the same element type taken by
 * BulkSaveChangedEffectiveAccessRights and BulkDeleteMarkEffectiveAccessRights.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.EffectiveAccessRights
{
    public interface IEffectiveAccessRightsRepository
    {
        UniLockDBResult LoadPersonAndKeyAccessForControlPoint(
            long controlPointOid,
            out List<PersonAccess> personAccess,
            out List<KeyAccess> keyAccess);

        /// <summary>
        /// The optional flag defaults to false, so callers that leave it out never pass true.
        /// </summary>
        UniLockDBResult LoadCalculatedAccessRightsForPerson(
            long personOid,
            out List<dbEffektivAdgangsRettighed> effectiveAccessRights,
            bool forceLoadInactiveRights = false);

        /// <summary>
        /// Returns dbPersonsAccessInfo, the same type the group repository uses for persons with
        /// direct access.
        /// </summary>
        UniLockDBResult LoadCalculatedPersonAccessForControlPoint(
            long controlPointOid,
            out List<dbPersonsAccessInfo> effectiveAccessRights);

        UniLockDBResult LoadCalculatedEffectiveAccessRightsForControlPoint(
            long controlPointOid,
            out List<dbEffektivAdgangsRettighed> calculatedEffectiveRights);

        UniLockDBResult CalculateEffectiveAccessRightsChanges(
            long controlPointOid,
            out List<dbEffektivAdgangsRettighed> updatedOrAddedAccessRights,
            out List<dbEffektivAdgangsRettighed> deletedAccessRights);

        UniLockDBResult LoadFutureValidityPeriodsWithControlPoints(
            out List<ValidityPeriodsChangeForControlPoint> validityPeriods);

        /// <summary>
        /// Takes a list of shared exception oids and fills a HashSet. A control point reached
        /// through several exceptions therefore appears only once.
        /// </summary>
        UniLockDBResult LoadAllPossibleControlPointsForSharedExceptions(
            List<long> sharedExceptionOidList,
            out HashSet<long> possiblyChangedControlPoints);

        UniLockDBResult BulkDeleteMarkEffectiveAccessRights(
            List<dbEffektivAdgangsRettighed> accessRights);

        UniLockDBResult BulkSaveChangedEffectiveAccessRights(
            List<dbEffektivAdgangsRettighed> accessRights);

        /// <summary>
        /// Takes a complete list for one control point. In contrast, the two bulk methods above
        /// take lists of changed or deleted rights.
        /// </summary>
        UniLockDBResult SaveAllAccessRightsForControlPoint(
            List<dbEffektivAdgangsRettighed> accessRights);
    }
}
