/*
 * Keeps operator-to-operator-group memberships in a cache that mirrors the whole repository table,
 * and answers membership queries from it. Callers work in OIDs while memberships are keyed by
 * Guid, so the save and list methods translate through the lazily resolved object identifier
 * cache. The save and load methods call EnsureFullyLoaded first, which reloads the whole table
 * after construction, after the cache reports a clear, or after a failed save. A save replaces the
 * complete membership set of one operator or one group: the set is built, written to the
 * repository, then reconciled into the cache. Only DataException is converted into a
 * UniLockDBResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorGroupMembershipRepository;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    internal class OperatorGroupMembershipManipulator : IOperatorGroupMembershipManipulator
    {
        private readonly IOperatorGroupMembershipRepository m_Repository;
        private readonly IOperatorGroupMembershipCache m_MembershipCache;
        /// <summary>
        /// Resolved only on the first OID/Guid translation, not at construction.
        /// </summary>
        private readonly Lazy<IObjectIdentifierCache> m_ObjectIdentifierCache;
        /// <summary>
        /// Builds the error UniLockDBResult from a caught DataException.
        /// </summary>
        private readonly PersistenceFactories m_PersistFactories;
        /// <summary>
        /// Set by EnsureFullyLoaded and cleared again whenever the cache reports it was cleared or a
        /// save fails, so the next call reloads everything.
        /// </summary>
        private bool m_CacheIsFullyLoaded;

        public OperatorGroupMembershipManipulator(IOperatorGroupMembershipRepository repository, IOperatorGroupMembershipCache membershipCache,
            Lazy<IObjectIdentifierCache> objectIdentifierCache)
        {
            m_Repository = repository;
            m_MembershipCache = membershipCache;
            m_ObjectIdentifierCache = objectIdentifierCache;
            m_PersistFactories = new PersistenceFactories();

            m_MembershipCache.CacheCleared += () => m_CacheIsFullyLoaded = false; // lazy loading should be the default behaviour again
        }

        /// <summary>
        /// Touches only the cache, never the repository, and does not call EnsureFullyLoaded, so it
        /// removes just what the cache currently holds. The id is matched both as an operator and
        /// as an operator group, and a membership found both ways is removed once.
        /// </summary>
        public void DeleteMembershipsForId(Guid id)
        {
            //Remove from cache
            var listToRemoveFromCache = new HashSet<Guid>(m_MembershipCache.GetMembershipsByOperator(id).Select(om => om.Guid));

            foreach (Guid membership in listToRemoveFromCache.Union(m_MembershipCache.GetMembershipsByOperatorGroup(id).Select(gm => gm.Guid)).Distinct())
            {
                m_MembershipCache.Remove(membership);
            }
        }
        /// <summary>
        /// Replaces all group memberships of one operator. Example: the cache holds G1 and G2 for
        /// the operator and memberships holds the OIDs of G2 and G3. G2's entry is reused, G3 gets
        /// a new Guid, the repository receives {G2, G3}, and UpdateCache drops G1. An OID that
        /// translates to Guid.Empty is skipped. An empty list passes an empty set to the repository
        /// and removes every cached membership of the operator.
        /// </summary>
        public UniLockDBResult SaveMembershipsForOperator(Guid operatorId, List<Int64> memberships)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            try
            {
                EnsureFullyLoaded();

                List<OperatorGroupMembership> membershipsToSave = new List<OperatorGroupMembership>();

                Guid operatorGuid = operatorId;

                // Taken before the loop, because FillMembershipsToSaveList adds new entries to the
                // cache and a later snapshot would include them.
                List<OperatorGroupMembership> existingMembership = m_MembershipCache.GetMembershipsByOperator(operatorGuid).ToList(); // Need memberships already in use to clear if neccesary

                foreach (var membership in memberships)
                {
                    Guid operatorGroupGuid = m_ObjectIdentifierCache.Value.FromOidToGuid(membership, UniLockObjectType.OperatorGroupUL);
                    FillMembershipsToSaveList(operatorGuid, operatorGroupGuid, membershipsToSave);
                }

                m_Repository.SaveMembershipForOperator(operatorGuid, membershipsToSave);

                UpdateCache(existingMembership, membershipsToSave);
            }
            catch (DataException e)
            {
                // Forces a full reload on the next call, since the cache may already hold entries
                // from a save that did not complete.
                m_CacheIsFullyLoaded = false;
                dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
            }

            return dbResult;
        }

        /// <summary>
        /// Mirrors SaveMembershipsForOperator with the roles swapped: the group is fixed and each
        /// OID in members is translated as an operator.
        /// </summary>
        public UniLockDBResult SaveMembershipsForOperatorGroup(Guid operatorGroupId, List<Int64> members)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            try
            {
                EnsureFullyLoaded();

                List<OperatorGroupMembership> membershipsToSave = new List<OperatorGroupMembership>();

                Guid operatorGroupGuid = operatorGroupId;

                List<OperatorGroupMembership> existingMembership = m_MembershipCache.GetMembershipsByOperatorGroup(operatorGroupGuid).ToList(); // Need memberships already in use to clear if neccesary

                foreach (var member in members)
                {
                    Guid operatorGuid = m_ObjectIdentifierCache.Value.FromOidToGuid(member, UniLockObjectType.OperatorUL);
                    FillMembershipsToSaveList(operatorGuid, operatorGroupGuid, membershipsToSave);
                }

                m_Repository.SaveMembershipsForOperatorGroup(operatorGroupGuid, membershipsToSave);

                UpdateCache(existingMembership, membershipsToSave);
            }
            catch (DataException e)
            {
                m_CacheIsFullyLoaded = false;
                dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Save, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
            }
            return dbResult;
        }

        /// <summary>
        /// Adds or refreshes every saved membership, then removes earlier ones whose Guid is not in
        /// the saved list. For example, with existing {A, B} and new {B, C}, B and C are written
        /// and A is removed. Matching is by Guid only, which is why a reused membership keeps its
        /// old Guid.
        /// </summary>
        private void UpdateCache(List<OperatorGroupMembership> existingMembershipList, List<OperatorGroupMembership> newMembershipList)
        {
            foreach (OperatorGroupMembership newMembership in newMembershipList)
            {
                m_MembershipCache.AddOrUpdate(newMembership.Guid, newMembership); //Update cache
            }

            foreach (OperatorGroupMembership existing in existingMembershipList.Where(existing => newMembershipList.All(newMember => existing.Guid != newMember.Guid)).ToList()) //find ones that are not in use anymore
            {
                m_MembershipCache.Remove(existing.Guid);
            }
        }

        /// <summary>
        /// A null Guid skips all lookups and yields EmptyResultSet, as does a Guid that matches
        /// nothing in the cache or the repository. OK is returned only together with a non-null
        /// membership.
        /// </summary>
        public UniLockDBResult LoadMembership(Guid? membershipGuid, out OperatorGroupMembership operatorGroupMembership)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            operatorGroupMembership = null;

            if (membershipGuid != null)
            {
                try
                {
                    EnsureFullyLoaded();

                    operatorGroupMembership = LoadOperatorGroupMembership(membershipGuid.Value);
                }
                catch (DataException e)
                {
                    dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                    SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
                    return dbResult;
                }
            }

            if (operatorGroupMembership != null)
                return dbResult;

            return UniLockDBResult.EmptyResultSet;
        }

        /// <summary>
        /// Unlike the Guid overload, this returns OK with a null membership when the pair is not
        /// found. Only a DataException changes the result.
        /// </summary>
        public UniLockDBResult LoadMembership(Guid operatorGuid, Int64 operatorGroupOid, out OperatorGroupMembership operatorGroupMembership)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            operatorGroupMembership = null;

            try
            {
                EnsureFullyLoaded();

                operatorGroupMembership = LoadOperatorGroupMembership(operatorGuid, m_ObjectIdentifierCache.Value.FromOidToGuid(operatorGroupOid, UniLockObjectType.OperatorGroupUL));
            }
            catch (DataException e)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
            }
            return dbResult;
        }


        public UniLockDBResult LoadMembershipsForOperator(Guid operatorId, out List<Int64> memberships)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            // Assigned before the try, so a caller gets an empty list rather than null when
            // loading fails.
            memberships = new List<Int64>();

            try
            {
                EnsureFullyLoaded();

                // Maps each cached membership of the operator to its group's OID, in the order the
                // cache enumerates them.
                memberships = m_MembershipCache.GetMembershipsByOperator(operatorId).Select(x => m_ObjectIdentifierCache.Value.FromGuidToOid(x.OperatorGroupGuid, UniLockObjectType.OperatorGroupUL)).ToList();
            }
            catch (DataException e)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
            }

            return dbResult;
        }

        public UniLockDBResult LoadMembershipsForOperatorGroup(Guid operatorGroupId, out List<Int64> members)
        {
            UniLockDBResult dbResult = UniLockDBResult.OK;
            members = new List<Int64>();

            try
            {
                EnsureFullyLoaded();

                // Same mapping as LoadMembershipsForOperator, but from each membership's operator
                // Guid to an operator OID.
                members = m_MembershipCache.GetMembershipsByOperatorGroup(operatorGroupId).Select(x => m_ObjectIdentifierCache.Value.FromGuidToOid(x.OperatorGuid, UniLockObjectType.OperatorUL)).ToList();
            }
            catch (DataException e)
            {
                dbResult = m_PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.DBException, PersistenceInfo.PersistenceAction.Load, m_PersistFactories.ObjectInfo.Get(typeof(OperatorGroupMembership).Name));
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(String.Format("{0} {1}", e.GetType().Name, e));
            }
            return dbResult;
        }

        /// <summary>
        /// Clears and refills the cache from the repository whenever the flag is false. If the
        /// repository throws partway through, the flag stays false and the next call starts over.
        /// </summary>
        private void EnsureFullyLoaded() // Memberships are cached in their entirety
        {
            if (!m_CacheIsFullyLoaded)
            {
                m_MembershipCache.Clear();

                foreach (var membership in m_Repository.LoadAllOperatorGroupMemberships())
                {
                    m_MembershipCache.AddOrUpdate(membership.Guid, membership);
                }
                // Set last, so a CacheCleared raised while the cache was being cleared cannot
                // leave the flag false after a completed reload.
                m_CacheIsFullyLoaded = true;
            }
        }

        /// <summary>
        /// Appends at most one membership per operator/group pair. An existing membership from the
        /// cache or the repository is reused; otherwise one is created with a new Guid. Pairs with
        /// an empty Guid on either side are ignored. For input [5, 5], the second call finds the
        /// pair already queued and adds nothing.
        /// </summary>
        private void FillMembershipsToSaveList(Guid operatorGuid, Guid operatorGroupGuid, List<OperatorGroupMembership> membershipsToSave)
        {
            if (operatorGuid != Guid.Empty && operatorGroupGuid != Guid.Empty)
            {
                var operatorGroupMembership = LoadOperatorGroupMembership(operatorGuid, operatorGroupGuid);

                if (operatorGroupMembership == null && !membershipsToSave.Exists(x => x.OperatorGroupGuid == operatorGroupGuid && x.OperatorGuid == operatorGuid))
                    operatorGroupMembership = new OperatorGroupMembership
                    {
                        Guid = Guid.NewGuid(),  // We need to assign Guid if it's null so that it's updated in cache
                        OperatorGuid = operatorGuid,
                        OperatorGroupGuid = operatorGroupGuid
                    };

                if (operatorGroupMembership != null && !membershipsToSave.Exists(x => x.OperatorGroupGuid == operatorGroupGuid && x.OperatorGuid == operatorGuid))
                {
                    // The cache is updated before the repository save, so a failed save leaves
                    // these entries in the cache until the next full reload.
                    m_MembershipCache.AddOrUpdate(operatorGroupMembership.Guid, operatorGroupMembership);
                    membershipsToSave.Add(operatorGroupMembership);
                }
            }
        }

        /// <summary>
        /// Looks up the pair in the cache first and asks the repository only on a miss. A row found
        /// there is cached, so the next lookup stays in memory. Returns null when neither source
        /// has the pair.
        /// </summary>
        private OperatorGroupMembership LoadOperatorGroupMembership(Guid operatorGuid, Guid operatorGroupGuid)
        {
            OperatorGroupMembership operatorGroupMembership;

            if (m_MembershipCache.TryGetMembership(operatorGuid, operatorGroupGuid, out operatorGroupMembership))
                return operatorGroupMembership;

            operatorGroupMembership = m_Repository.LoadMembership(operatorGuid, operatorGroupGuid);

            if (operatorGroupMembership != null)
                m_MembershipCache.AddOrUpdate(operatorGroupMembership.Guid, operatorGroupMembership);

            return operatorGroupMembership;
        }

        /// <summary>
        /// Same cache-then-repository lookup as the pair overload, keyed by the membership's own
        /// Guid.
        /// </summary>
        private OperatorGroupMembership LoadOperatorGroupMembership(Guid guid)
        {
            OperatorGroupMembership operatorGroupMembership;

            if (m_MembershipCache.TryGet(guid, out operatorGroupMembership))
                return operatorGroupMembership;

            operatorGroupMembership = m_Repository.LoadMembership(guid);

            if (operatorGroupMembership != null)
                m_MembershipCache.AddOrUpdate(operatorGroupMembership.Guid, operatorGroupMembership);

            return operatorGroupMembership;
        }
    }
}
