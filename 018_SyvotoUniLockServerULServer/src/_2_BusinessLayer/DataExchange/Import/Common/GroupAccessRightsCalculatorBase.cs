/*
 * Turns a person's stored group memberships into an editable set of group access rights keyed by
 * priority, lets import code add or remove periods on it, and turns it back into memberships. The
 * constructor's map decides which priority slot each group takes. New builds the set from that
 * map, subclasses edit it through AddGroupAccessRight and RemoveGroupAccessRight, and Get emits
 * the result in ascending key order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public abstract class GroupAccessRightsCalculatorBase<TId>
    {
        /// <summary>
        /// For each primary object id, a priority-to-group-oid list. A group oid may appear under
        /// several ids or priorities, and each occurrence becomes its own slot in New.
        /// </summary>
        protected readonly SortedList<TId, SortedList<uint, long>> m_PrimaryObjectIdAndPrioritizedPersonGroupOids;

        protected GroupAccessRightsCalculatorBase(SortedList<TId, SortedList<uint, long>> primaryObjectIdAndPrioritizedPersonGroupOids)
        {
            m_PrimaryObjectIdAndPrioritizedPersonGroupOids = primaryObjectIdAndPrioritizedPersonGroupOids;
        }

        /// <summary>
        /// Starts from an empty set, so memberships whose group oid is nowhere in the map are
        /// dropped. If two matches land on the same priority, the later one wins.
        /// </summary>
        public virtual void New(out SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, List<PersonGroupMembership> groupAccessRights)
        {
            importGroupAccessRights = new SortedList<uint, ImportEditGroupAccessRight>();

            foreach (var groupAccessRight in groupAccessRights)
            {
                CalculateGroupAccessRights(importGroupAccessRights, groupAccessRight);
            }
        }

        /// <summary>
        /// Emitted priorities are renumbered 0, 1, 2 in key order, which closes gaps: keys 3, 7 and
        /// 10 become priorities 0, 1 and 2. A group missing from personGroups is skipped and takes
        /// no number.
        /// </summary>
        public void Get(out List<PersonGroupMembership> groupAccessRights, long personOid, SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, dbOIDDictionary personGroups)
        {
            groupAccessRights = new List<PersonGroupMembership>();

            int priority = 0;
            foreach (var importGroupAccessRight in importGroupAccessRights.Values)
            {
                if (!personGroups.Elements.ContainsKey(importGroupAccessRight.GroupOid))
                    continue;

                var accessRight = new PersonGroupMembership()
                {
                    GroupOid = importGroupAccessRight.GroupOid,
                    GroupName = personGroups.Elements[importGroupAccessRight.GroupOid],
                    Priority = priority++
                };

                // Only entries with periods get OtherValidityPeriods and exceptions. An entry with
                // no periods keeps the membership's default period type.
                if (importGroupAccessRight.Periods.Any())
                {
                    accessRight.ValidityPeriodType = ValidityPeriodType.OtherValidityPeriods;

                    foreach (var period in importGroupAccessRight.Periods)
                    {
                        accessRight.ExceptionContainer.AddSorted(new dbException(period.Begin, period.End, period.Name) { Identification = period.Identification });
                    }
                }

                groupAccessRights.Add(accessRight);
            }
        }

        /// <summary>
        /// Periods that ended at or before now are ignored, so they neither create a slot nor
        /// replace a period.
        /// </summary>
        protected void AddGroupAccessRight(SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, ImportEditPeriod importEditPeriod, uint groupPriority, long groupOid)
        {
            if (importEditPeriod.End <= DateTime.Now)
                return;

            // An existing slot keeps its own group oid; groupOid only matters for a new slot.
            if (!importGroupAccessRights.ContainsKey(groupPriority))
            {
                importGroupAccessRights[groupPriority] = new ImportEditGroupAccessRight(groupOid);
            }

            // A period with an Identification replaces any earlier one with the same
            // Identification instead of adding a duplicate.
            if (!string.IsNullOrEmpty(importEditPeriod.Identification))
            {
                importGroupAccessRights[groupPriority].Periods.RemoveAll(p => p.Identification == importEditPeriod.Identification);
            }

            if (!importGroupAccessRights[groupPriority].Periods.Any(p => p.Begin == importEditPeriod.Begin && p.End == importEditPeriod.End))
            {
                importGroupAccessRights[groupPriority].Periods.Add(importEditPeriod);
            }
        }

        /// <summary>
        /// An unlimited period removes every unlimited period. Otherwise periods are matched by
        /// Identification, falling back to an exact begin/end match when there is no Identification
        /// or nothing matched it.
        /// </summary>
        protected void RemoveGroupAccessRight(SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights, ImportEditPeriod importEditPeriod, uint groupPriority)
        {
            if (!importGroupAccessRights.ContainsKey(groupPriority))
                return;

            if (importEditPeriod.IsUnlimited())
            {
                importGroupAccessRights[groupPriority].Periods.RemoveAll(p => p.IsUnlimited());
            }
            else if (string.IsNullOrEmpty(importEditPeriod.Identification) || importGroupAccessRights[groupPriority].Periods.RemoveAll(p => p.Identification == importEditPeriod.Identification) < 1)
            {
                importGroupAccessRights[groupPriority].Periods.RemoveAll(p => p.Begin == importEditPeriod.Begin && p.End == importEditPeriod.End);
            }

            // A slot left with no periods is dropped, so Get will not emit that group.
            if (!importGroupAccessRights[groupPriority].Periods.Any())
            {
                importGroupAccessRights.Remove(groupPriority);
            }
        }

        /// <summary>
        /// Each match in any priority list copies the membership's exceptions as limited periods
        /// and carries SharedExceptionPeriodId as PeriodOid.
        /// </summary>
        private void CalculateGroupAccessRights(SortedList<uint, ImportEditGroupAccessRight> newGroupAccessRights, PersonGroupMembership personGroupMembership)
        {
            foreach (var currentGroupAccessRights in m_PrimaryObjectIdAndPrioritizedPersonGroupOids.Values)
            {
                foreach (var groupAccess in currentGroupAccessRights)
                {
                    if (groupAccess.Value != personGroupMembership.GroupOid)
                        continue;

                    var groupAccessRight = new ImportEditGroupAccessRight(personGroupMembership.GroupOid) { PeriodOid = personGroupMembership.SharedExceptionPeriodId };

                    foreach (var exception in personGroupMembership.ExceptionContainer.Elements)
                    {
                        groupAccessRight.Periods.Add(ImportEditPeriod.Limited(exception.Identification, exception.PeriodBegin, exception.PeriodEnd, exception.PeriodName));
                    }

                    newGroupAccessRights[groupAccess.Key] = groupAccessRight;
                }
            }
        }
    }
}
