/*
 * Builds the Conventus group access rights table, keyed by resource id, inside a static helper,
 * because the table must exist before the generic calculator's base constructor runs.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.ConventusIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.ConventusIntegration
{
    public class GroupAccessRightsCalculatorConventus : GroupAccessRightsCalculator<string>, IGroupAccessRightsCalculator<string>
    {
        // Constructors
        public GroupAccessRightsCalculatorConventus(SortedList<uint, ImportConventusUnit> units)
            : base(GetGroupAccessRights(units))
        {
        }

        private static SortedList<string, SortedList<uint, long>> GetGroupAccessRights(SortedList<uint, ImportConventusUnit> units)
        {
            var groupAccessRights = new SortedList<string, SortedList<uint, long>>();
            // This counter runs across all units and is never reset per resource, so each index is
            // unique in the whole table: R1 with two groups and R2 with one gives R1 {0,1} and R2
            // {2}.
            uint accessRightIndex = 0;
            foreach (var unit in units)
            {
                // Units that share a resource id add to one inner list instead of replacing it; an
                // empty units list gives an empty table.
                if (!groupAccessRights.ContainsKey(unit.Value.ResourceId))
                {
                    groupAccessRights[unit.Value.ResourceId] = new SortedList<uint, long>();
                }
                foreach (var groupId in unit.Value.PersonGroups)
                {
                    groupAccessRights[unit.Value.ResourceId][accessRightIndex++] = groupId.Value.OID;
                }
            }

            return groupAccessRights;
        }
    }
}
