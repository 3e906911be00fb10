/*
 * Builds the Conventus calculator's map from units. Each unit's ResourceId becomes a primary
 * object id, and the OIDs of that unit's person groups are stored under increasing priorities. The
 * inherited Add and Remove then work against this map.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.ConventusIntegration
{
    using Common;
    using System.Collections.Generic;
    using Syvoto.UniLock.Common.Types.DataExchange.Import.ConventusIntegration;

    public class GroupAccessRightsCalculatorConventus : GroupAccessRightsCalculator<string>
    {
        public GroupAccessRightsCalculatorConventus(SortedList<uint, ImportConventusUnit> units) : base(GetGroupAccessRights(units))
        {
        }

        /// <summary>
        /// Static so it can run as the base constructor argument, before the instance exists.
        /// </summary>
        private static SortedList<string, SortedList<uint, long>> GetGroupAccessRights(SortedList<uint, ImportConventusUnit> units)
        {
            SortedList<string, SortedList<uint, long>> primaryObjectIdAndPrioritizedPersonGroupOids = new SortedList<string, SortedList<uint, long>>();

            // The counter is shared by all units and never reset per resource. For example, unit 1
            // (resource R, groups g1, g2) gives R:{0:g1, 1:g2}, and unit 2 (resource R, group g3)
            // then adds 2:g3 to R.
            uint priority = 0;

            foreach (var unit in units)
            {
                // Several units may share a resource, so the list is created only once and later
                // units append to it rather than replacing it.
                if (primaryObjectIdAndPrioritizedPersonGroupOids.ContainsKey(unit.Value.ResourceId) == false)
                {
                    primaryObjectIdAndPrioritizedPersonGroupOids[unit.Value.ResourceId] = new SortedList<uint, long>();
                }

                foreach (var personGroup in unit.Value.PersonGroups)
                {
                    primaryObjectIdAndPrioritizedPersonGroupOids[unit.Value.ResourceId][priority++] = personGroup.Value.OID;
                }
            }

            return primaryObjectIdAndPrioritizedPersonGroupOids;
        }
    }
}
