/*
 * Reads and replaces operator group memberships, the link rows between operators and operator
 * groups. Each method opens its own data context from the factory and uses the one mapper created
 * in the constructor. The two save methods do the same reconciliation from opposite sides, one
 * scoped to a group and one to an operator. Rows in scope whose GUID is missing from the supplied
 * list are deleted, and supplied items with no matching row are inserted. Matches are left as
 * stored, and all of it is committed by one SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository
{
    internal class OperatorGroupMembershipRepository : IOperatorGroupMembershipRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;
        private readonly IOperatorGroupMembershipMapper m_ObjectMapper;

        public OperatorGroupMembershipRepository(IDataLayerOperationFactory databaseProvider)
        {
            // A null provider fails here rather than on the first query.
            m_DatabaseProvider = databaseProvider ?? throw new ArgumentNullException("databaseProvider");
            m_ObjectMapper = new OperatorGroupMembershipMapper();
        }

        public IEnumerable<Common.Types.DataContracts.DAO.OperatorGroupMembership> LoadAllOperatorGroupMemberships()
        {
            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                // ToList runs the query while the context is open. The mapping Select is lazy but
                // works on that in-memory list, so enumerating the result after the context is
                // disposed still works.
                return dc.OperatorGroupMembership.ToList().Select(m_ObjectMapper.MapToDomainObject);
            }
        }

        public Common.Types.DataContracts.DAO.OperatorGroupMembership LoadMembership(Guid guid)
        {
            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                // Returns null when no row has this GUID, since the mapper turns a missing entity
                // into null.
                var efMembership = dc.OperatorGroupMembership.FirstOrDefault(x => x.Guid == guid);

                return m_ObjectMapper.MapToDomainObject(efMembership);
            }
        }

        public Common.Types.DataContracts.DAO.OperatorGroupMembership LoadMembership(Guid operatorGuid,
            Guid operatorGroupGuid)
        {
            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                // With several rows for the same operator and group, whichever the database
                // returns first is used; with none, the result is null.
                var efMembership = dc.OperatorGroupMembership.FirstOrDefault(efMemberShip => 
                                                               efMemberShip.Operator_Guid == operatorGuid &&
                                                               efMemberShip.OperatorGroup_Guid == operatorGroupGuid);

                return m_ObjectMapper.MapToDomainObject(efMembership);
            }
        }

        public IList<Common.Types.DataContracts.DAO.OperatorGroupMembership> LoadMembershipsByOperatorGroup(Guid operatorGroupGuid)
        {
            var result = new List<Common.Types.DataContracts.DAO.OperatorGroupMembership>();

            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efMemberships = dc.OperatorGroupMembership.Where(x =>
                    x.OperatorGroup_Guid == operatorGroupGuid).ToList();
                result.AddRange(efMemberships.Select(m_ObjectMapper.MapToDomainObject));
            }

            return result;
        }

        public void SaveMembershipsForOperatorGroup(Guid operatorGroupGuid,
            IList<Common.Types.DataContracts.DAO.OperatorGroupMembership> operatorGroupMemberships)
        {
            // An empty list is accepted and removes every membership of the group; only null is
            // rejected.
            if (operatorGroupMemberships == null)
            {
                throw new ArgumentNullException("operatorGroupMemberships");
            }

            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efMemberships =
                    dc.OperatorGroupMembership.Where(x => x.OperatorGroup_Guid == operatorGroupGuid).ToList();

                // Rows in this group whose GUID matches no supplied item are marked for removal.
                // Example: with A and B stored and B and C supplied, A is removed, B stays as
                // stored and C is inserted below.
                var efMembershipsDeleted = efMemberships.Where(efMembership => 
                                                           operatorGroupMemberships.All(membership =>
                                                               membership.Guid != efMembership.Guid)).ToList();

                efMemberships = efMemberships.Except(efMembershipsDeleted).ToList();

                dc.OperatorGroupMembership.RemoveRange(efMembershipsDeleted);

                foreach (var membership in operatorGroupMemberships)
                {
                    // Supplied items that match a kept row are not re-mapped, so changed fields on
                    // them are not saved. Items with Guid.Empty match no row written by the
                    // mapper, so they are inserted with a new GUID. Each item's group GUID is
                    // mapped as given and not checked against operatorGroupGuid.
                    if (!efMemberships.Exists(efMembership => efMembership.Guid == membership.Guid))
                    {
                        var efMembership = new efOperatorGroupMembership();

                        // The entity is added before it is filled. This order is harmless because
                        // nothing is sent until SaveChanges.
                        dc.OperatorGroupMembership.Add(efMembership);

                        m_ObjectMapper.MapToEntityObject(membership, efMembership);
                    }
                }

                // Removals and inserts are committed together in this one call.
                dc.SaveChanges();
            }
        }

        public IList<Common.Types.DataContracts.DAO.OperatorGroupMembership> LoadMembershipsByOperator(Guid operatorGuid)
        {
            var result = new List<Common.Types.DataContracts.DAO.OperatorGroupMembership>();

            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efMemberships = dc.OperatorGroupMembership.Where(x =>
                    x.Operator_Guid == operatorGuid).ToList();
                result.AddRange(efMemberships.Select(m_ObjectMapper.MapToDomainObject));
            }

            return result;
        }

        public void SaveMembershipForOperator(Guid operatorGuid,
            IList<Common.Types.DataContracts.DAO.OperatorGroupMembership> operatorMemberships)
        {
            // This has the same contract as the group variant, scoped by operator: an empty list
            // removes all of the operator's memberships.
            if (operatorMemberships == null)
            {
                throw new ArgumentNullException("operatorMemberships");
            }

            using (var dc = m_DatabaseProvider.GetUniLockDataContext())
            {
                var efMemberships =
                    dc.OperatorGroupMembership.Where(x => x.Operator_Guid == operatorGuid).ToList();

                // The reconciliation follows SaveMembershipsForOperatorGroup but is keyed on the
                // operator. The operator GUID on each supplied item is not checked against
                // operatorGuid.
                var efMembershipsDeleted = efMemberships.Where(efMembership =>
                    operatorMemberships.All(membership =>
                        membership.Guid != efMembership.Guid)).ToList();

                efMemberships = efMemberships.Except(efMembershipsDeleted).ToList();

                dc.OperatorGroupMembership.RemoveRange(efMembershipsDeleted);

                foreach (var membership in operatorMemberships)
                {
                    if (!efMemberships.Exists(efMembership => efMembership.Guid == membership.Guid))
                    {
                        var efMembership = new efOperatorGroupMembership();

                        dc.OperatorGroupMembership.Add(efMembership);

                        m_ObjectMapper.MapToEntityObject(membership, efMembership);
                    }
                }

                dc.SaveChanges();
            }
        }
    }
}
