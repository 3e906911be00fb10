/*
 * Bulk variant of the calculator. Update walks every mapped primary object id once. Ids found in
 * the given list get their groups added for the period, and every other mapped id gets its groups
 * removed. Ids in the list that have no mapping are ignored.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    using System.Collections.Generic;

    public abstract class GroupAccessRightsCalculatorBulk<TId> : GroupAccessRightsCalculatorBase<TId>
    {
        protected GroupAccessRightsCalculatorBulk(SortedList<TId, SortedList<uint, long>> primaryObjectIdAndPrioritizedPersonGroupOids) : base(primaryObjectIdAndPrioritizedPersonGroupOids)
        {
        }

        public void Update(SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, List<TId> primaryObjectIds, ImportEditPeriod importEditPeriod)
        {
            foreach (var primaryObjectIdAndPersonGroup in m_PrimaryObjectIdAndPrioritizedPersonGroupOids)
            {
                // List.Contains is a linear search, so the whole pass costs roughly the number of
                // mapped ids times the list length.
                if (primaryObjectIds.Contains(primaryObjectIdAndPersonGroup.Key))
                {
                    // Looking the id up again yields the same group list as
                    // primaryObjectIdAndPersonGroup.Value.
                    foreach (var personGroupOid in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectIdAndPersonGroup.Key])
                    {
                        AddGroupAccessRight(importGroupAccessRights, importEditPeriod, personGroupOid.Key, personGroupOid.Value);
                    }
                }
                else
                {
                    foreach (var personGroupOid in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectIdAndPersonGroup.Key])
                    {
                        RemoveGroupAccessRight(importGroupAccessRights, importEditPeriod, personGroupOid.Key);
                    }
                }
            }
        }
    }
}
