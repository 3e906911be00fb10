/*
 * Keeps a map from each primary object id to its person group oids keyed by priority, which
 * subclasses pass in. Add and Remove apply all groups mapped to one id to the import group access
 * rights for a period. Both return false and change nothing when the id has no entry, and true
 * otherwise.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    using System.Collections.Generic;

    public abstract class GroupAccessRightsCalculator<TId> : GroupAccessRightsCalculatorBase<TId>, IGroupAccessRightsCalculator<TId>
    {
        protected GroupAccessRightsCalculator(SortedList<TId, SortedList<uint, long>> primaryObjectIdAndPrioritizedPersonGroupOids) : base(primaryObjectIdAndPrioritizedPersonGroupOids)
        {
        }

        public bool Add(SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, TId primaryObjectId, ImportEditPeriod importEditPeriod)
        {
            // An unknown id returns false so the caller can tell the object has no mapped groups;
            // without this check the indexer below would throw KeyNotFoundException.
            if (m_PrimaryObjectIdAndPrioritizedPersonGroupOids.ContainsKey(primaryObjectId) == false)
            {
                return false;
            }

            // SortedList enumerates by key, so groups are applied in ascending priority order.
            foreach (var personGroupOid in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectId])
            {
                AddGroupAccessRight(importGroupAccessRights, importEditPeriod, personGroupOid.Key, personGroupOid.Value);
            }

            return true;
        }

        public bool Remove(SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, TId primaryObjectId, ImportEditPeriod importEditPeriod)
        {
            if (m_PrimaryObjectIdAndPrioritizedPersonGroupOids.ContainsKey(primaryObjectId) == false)
            {
                return false;
            }

            foreach (var personGroupOid in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectId])
            {
                // Removal needs only the priority key; the group oid is not passed.
                RemoveGroupAccessRight(importGroupAccessRights, importEditPeriod, personGroupOid.Key);
            }

            return true;
        }
    }
}
