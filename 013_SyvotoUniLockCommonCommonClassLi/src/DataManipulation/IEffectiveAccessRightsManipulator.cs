/*
 * Declares read-only queries over effective access rights. The queries run per person, per control
 * point and over future validity periods and shared exceptions. Results come back through out
 * parameters next to a UniLockDBResult.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IEffectiveAccessRightsManipulator
    {
        UniLockDBResult LoadPersonAndKeyAccessForControlPoint(long controlPointOid, out List<PersonAccess> personAccess, out List<KeyAccess> keyAccess);

        /// <summary>
        /// Callers that omit forceLoadInactiveRights pass false.
        /// </summary>
        UniLockDBResult LoadCalculatedRightsForPerson(long personOid, out List<dbEffektivAdgangsRettighed> effectiveAccessRights, bool forceLoadInactiveRights = false);

        UniLockDBResult LoadCalculatedPersonAccessForControlPoint(long controlPointOid, out List<dbPersonsAccessInfo> effectiveAccessRights);

        UniLockDBResult LoadFromControlpointOID(out List<dbEffektivAdgangsRettighed> effectiveAccessRights, long controlpointOid);

        UniLockDBResult LoadFutureValidityPeriodsWithControlPoints(out List<ValidityPeriodsChangeForControlPoint> validityPeriods);

        /// <summary>
        /// Takes a list of shared exception oids and returns a HashSet of control point oids, so
        /// each control point appears at most once even when several exceptions share it.
        /// </summary>
        UniLockDBResult LoadAllPossibleControlPointsForSharedExceptions(List<long> sharedExceptionOids, out HashSet<long> possiblyChangedControlPoints);
    }
}
