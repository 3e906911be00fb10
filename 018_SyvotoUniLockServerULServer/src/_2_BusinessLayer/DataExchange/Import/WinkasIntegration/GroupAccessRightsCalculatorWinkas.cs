/*
 * Builds, from the booked resources in their sorted order, a map from resource id to that
 * resource's person group OIDs, which is handed to the base calculator at construction. One
 * counter, shared across all resources, numbers the groups, so no priority repeats.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.WinkasIntegration
{
    using Common;
    using System.Collections.Generic;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.WinkasIntegration;

    /// <summary>
    /// Maps each booked resource id to its person group OIDs, keyed by a priority that keeps the
    /// order of resources and groups.
    /// </summary>
    public class GroupAccessRightsCalculatorWinkas : GroupAccessRightsCalculator<string>
    {
        public GroupAccessRightsCalculatorWinkas(SortedList<uint, ImportWinkasResource> resources) : base(GetGroupAccessRights(resources))
        {
        }

        private static SortedList<string, SortedList<uint, long>> GetGroupAccessRights(SortedList<uint, ImportWinkasResource> resources)
        {
            var resourceIdAndPrioritizedPersonGroupOids = new SortedList<string, SortedList<uint, long>>();
            uint priority = 0;
            foreach (var resource in resources)
            {
                if (!resourceIdAndPrioritizedPersonGroupOids.ContainsKey(resource.Value.ResourceId))
                {
                    resourceIdAndPrioritizedPersonGroupOids[resource.Value.ResourceId] = new SortedList<uint, long>();
                }
                foreach (var personGroup in resource.Value.PersonGroups)
                {
                    // For example, resource A with groups g1 and g2, then resource B with g3,
                    // gives A → {0: g1, 1: g2} and B → {2: g3}; entries with the same ResourceId
                    // share one list.
                    resourceIdAndPrioritizedPersonGroupOids[resource.Value.ResourceId][priority++] = personGroup.Value.OID;
                }
            }
            return resourceIdAndPrioritizedPersonGroupOids;
        }
    }
}
