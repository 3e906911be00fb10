/*
 * Applies one import period to a person's group access rights, which are held as a list keyed by
 * priority. Each calculator is built with a map from a primary object id to that object's list of
 * group OIDs keyed by priority. The per-object variant adds or removes the period at the
 * priorities of a single object. The bulk variant walks every object in the map: it adds the
 * period for listed objects and removes it for the others. The default variant starts from an
 * empty map and builds the initial rights directly from stored group records.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common
{
    public abstract class GroupAccessRightsCalculator<TId>
        : GroupAccessRightsCalculatorBase<TId>
    {
        protected GroupAccessRightsCalculator(SortedList<TId, SortedList<UInt32, Int64>> primaryObjectIdAndPrioritizedPersonGroupOids)
            : base(primaryObjectIdAndPrioritizedPersonGroupOids) { }

        /// <summary>
        /// An object id missing from the map returns false and changes nothing. Otherwise the
        /// period is added at every priority the object lists, using that priority's group OID, and
        /// the method returns true.
        /// </summary>
        public bool Add(
            SortedList<UInt32, ImportEditGroupAccessRight> importGroupAccessRights,
            TId primaryObjectId,
            ImportEditPeriod importEditPeriod)
        {
            if (!m_PrimaryObjectIdAndPrioritizedPersonGroupOids.ContainsKey(primaryObjectId))
                return false;

            foreach (var group in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectId])
                AddGroupAccessRight(importGroupAccessRights, importEditPeriod, group.Key, group.Value);

            return true;
        }

        /// <summary>
        /// This mirrors Add. An unknown object id returns false. Otherwise the period is removed at
        /// each of the object's priorities, and a priority left without periods is dropped.
        /// </summary>
        public bool Remove(
            SortedList<UInt32, ImportEditGroupAccessRight> importGroupAccessRights,
            TId primaryObjectId,
            ImportEditPeriod importEditPeriod)
        {
            if (!m_PrimaryObjectIdAndPrioritizedPersonGroupOids.ContainsKey(primaryObjectId))
                return false;

            foreach (var group in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[primaryObjectId])
                RemoveGroupAccessRight(importGroupAccessRights, importEditPeriod, group.Key);

            return true;
        }
    }

    public abstract class GroupAccessRightsCalculatorBulk <TId>
        : GroupAccessRightsCalculatorBase<TId>
    {
        protected GroupAccessRightsCalculatorBulk(
            SortedList<TId, SortedList<UInt32, Int64>> primaryObjectIdAndPrioritizedPersonGroupOids)
            : base(primaryObjectIdAndPrioritizedPersonGroupOids) { }

        /// <summary>
        /// Objects are processed in ascending TId order, and both branches act on the shared
        /// priority keys. When two objects list the same priority, the later object's add or remove
        /// is applied last. List.Contains scans primaryObjectIds linearly for each object.
        /// </summary>
        public void Update(
            SortedList<UInt32, ImportEditGroupAccessRight> importGroupAccessRights,
            List<TId> primaryObjectIds,
            ImportEditPeriod importEditPeriod)
        {
            foreach (var docket in m_PrimaryObjectIdAndPrioritizedPersonGroupOids)
            {
                //check if docket is involved in updated docket oids
                if (primaryObjectIds.Contains(docket.Key))
                {
                    foreach (var group in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[docket.Key])
                        AddGroupAccessRight(importGroupAccessRights, importEditPeriod, group.Key, group.Value);
                }
                else
                {
                    foreach (var group in m_PrimaryObjectIdAndPrioritizedPersonGroupOids[docket.Key])
                        RemoveGroupAccessRight(importGroupAccessRights, importEditPeriod, group.Key);
                }
            }
        }
    }

    public class GroupAccessRightsCalculatorDefault<TId>
        : GroupAccessRightsCalculatorBulk<TId>,
          IGroupAccessRightsCalculatorBulk<TId>,
          IGroupAccessRightsCalculator
    {
        /// <summary>
        /// Because the base gets an empty map, the map-driven Update finds no objects and changes
        /// nothing. New is overridden below so that it does not depend on the map.
        /// </summary>
        public GroupAccessRightsCalculatorDefault()
            : base(new SortedList<TId, SortedList<uint, Int64>>()) { }

        public override void New(
            out SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            List<dbPersonGruppe> groupAccessRights,
            List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods)
        {
            importGroupAccessRights =
                new SortedList<UInt32, ImportEditGroupAccessRight>();

            // Priorities are assigned 0, 1, 2 and so on, in the order of groupAccessRights. For
            // example, groups [A, B] become {0: A, 1: B}, and a group OID listed twice gets two
            // priorities.
            UInt32 importGroupPriority = 0;
            foreach (var personGroup in groupAccessRights)
            {
                var newAccessRight =
                    new ImportEditGroupAccessRight(personGroup.OID);

                //get first entry (returns null when no periods are set)
                var validityPeriods =
                    groupAccessRightsValidityPeriods
                        .FirstOrDefault(g => g.PersonGroup_OID == personGroup.OID);

                // Without a matching record, the right keeps an empty period list and its default
                // PeriodOid. With one, each exception is copied as a limited period with its
                // identification, bounds and name.
                if (validityPeriods != null)
                {
                    newAccessRight.PeriodOid = validityPeriods.Period_OID;
                    foreach (var exception in validityPeriods.ExceptionContainer.Elements)
                    {
                        newAccessRight.Periods.Add(
                            ImportEditPeriod.Limited(
                                exception.Identification,
                                exception.PeriodBegin,
                                exception.PeriodEnd,
                                exception.PeriodName));
                    }
                }

                importGroupAccessRights[importGroupPriority++] =
                    newAccessRight;
            }
        }
    }
}
