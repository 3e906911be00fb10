/*
 * Converts between stored group memberships and an editable SortedList keyed by uint. New builds
 * the editable list from memberships, and Get turns it back into memberships for a person oid
 * using person groups. The generic variants add, remove or bulk-update rights for objects
 * identified by TId over an import period.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public interface IGroupAccessRightsCalculator
    {
        void New(
            out SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            List<PersonGroupMembership> groupAccessRights);

        void Get(
            out List<PersonGroupMembership> groupAccessRights,
            long personOid,
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            dbOIDDictionary personGroups);
    }

    public interface IGroupAccessRightsCalculator<in TId> : IGroupAccessRightsCalculator
    {
        /// <summary>
        /// Add access rights for person.
        /// </summary>
        /// <returns>True if any group access rights was found, false otherwise.</returns>
        bool Add(
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            TId primaryObjectId,
            ImportEditPeriod importEditPeriod);

        /// <summary>
        /// Mirror of Add with the same parameters. TId is contravariant here, while the bulk
        /// interface takes a List of ids and declares TId invariant.
        /// </summary>
        bool Remove(
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            TId primaryObjectId,
            ImportEditPeriod importEditPeriod);
    }

    public interface IGroupAccessRightsCalculatorBulk<TId> : IGroupAccessRightsCalculator
    {
        void Update(
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            List<TId> primaryObjectIds,
            ImportEditPeriod importEditPeriod);
    }
}
