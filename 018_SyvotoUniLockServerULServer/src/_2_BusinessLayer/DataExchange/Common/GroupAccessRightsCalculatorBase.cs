/*
 * Converts between stored person-group records and the priority-keyed import form of a person's
 * group access rights. The map given at construction goes from a primary object id to its group
 * OIDs keyed by priority. New uses that map to place each stored group at every priority where its
 * OID appears. Get goes the other way: it rebuilds group and validity-period records from the
 * priority list. AddGroupAccessRight and RemoveGroupAccessRight are the single-period edits that
 * derived calculators call for each priority of an object.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common
{
    public abstract class GroupAccessRightsCalculatorBase <TId>
    {
        /// <summary>
        /// Priorities in this map are the same keys used in the import rights lists. The
        /// calculators shown only read the map and never change it.
        /// </summary>
        protected readonly SortedList<TId, SortedList<UInt32, Int64>>
            m_PrimaryObjectIdAndPrioritizedPersonGroupOids;

        protected GroupAccessRightsCalculatorBase(
            SortedList<TId, SortedList<UInt32, Int64>> primaryObjectIdAndPrioritizedPersonGroupOids)
        {
            m_PrimaryObjectIdAndPrioritizedPersonGroupOids =
                primaryObjectIdAndPrioritizedPersonGroupOids;
        }

        /// <summary>
        /// A stored group whose OID appears in no object's list produces no entry. A group found at
        /// several priorities produces an entry at each of them.
        /// </summary>
        public virtual void New(
            out SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            List<dbPersonGruppe> groupAccessRights,
            List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods)
        {
            importGroupAccessRights =
                new SortedList<UInt32, ImportEditGroupAccessRight>();

            foreach (var personGroup in groupAccessRights)
            {
                CalculateGroupAccessRights(
                    importGroupAccessRights,
                    personGroup.OID,
                    groupAccessRightsValidityPeriods
                        .FirstOrDefault(v =>
                            v.PersonGroup_OID == personGroup.OID));
            }
        }

        public void Get(
            out List<dbPersonGruppe> groupAccessRights, 
            out List<dbGroupAccessRightValidityPeriods> groupAccessRightsValidityPeriods,
            long personOid,
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            dbOIDDictionary personGroups)
        {
            groupAccessRights = new List<dbPersonGruppe>();
            groupAccessRightsValidityPeriods = new List<dbGroupAccessRightValidityPeriods>();
            // index counts only the rights actually written and starts at 1 because of the
            // pre-increment. For example, with priorities {0: A, 1: B, 2: C} where B is missing
            // from personGroups, A gets index 1 and C gets index 2.
            var index = 0;
            foreach (var importGroupAccessRight in importGroupAccessRights.Values)
            {
                // Rights whose group OID is not in personGroups are skipped, because the group
                // name is looked up there.
                if(!personGroups.Elements.ContainsKey(importGroupAccessRight.GroupOid))
                    continue;
                
                groupAccessRights.Add(new dbPersonGruppe
                {
                    OID = importGroupAccessRight.GroupOid,
                    GruppeType = (byte)GroupTypeDominance.Special,
                    Navn = personGroups.Elements[importGroupAccessRight.GroupOid]
                });

                var accessRightValidityPeriods =
                    new dbGroupAccessRightValidityPeriods(
                        personOid,
                        importGroupAccessRight.GroupOid,
                        ++index,
                        importGroupAccessRight.PeriodOid);

                foreach (var importPeriod in importGroupAccessRight.Periods)
                {
                    // Periods are inserted through AddSorted, so the container's order comes from
                    // that method rather than from the order of Periods.
                    accessRightValidityPeriods.ExceptionContainer.AddSorted(
                        new dbException(importPeriod.Begin, importPeriod.End, importPeriod.Name)
                        {
                            Identification = importPeriod.Identification
                        });
                }
                groupAccessRightsValidityPeriods.Add(accessRightValidityPeriods);
            }
        }

        /// <summary>
        /// The priority is the key into importGroupAccessRights. groupOid is used only when that
        /// key has no entry yet, and an existing entry keeps its own group.
        /// </summary>
        protected void AddGroupAccessRight(
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            ImportEditPeriod importEditPeriod,
            uint groupPriority, long groupOid)
        {
            //do not import time periods which are not relevant anymore
            if (importEditPeriod.End <= DateTime.Now)
                return;

            //we also want to list groups with empty time periods
            if (!importGroupAccessRights.ContainsKey(groupPriority))
                importGroupAccessRights[groupPriority] = new ImportEditGroupAccessRight(groupOid);

            // A period with an identification replaces any earlier period that has the same
            // identification, so its old bounds do not stay alongside the new ones.
            if(!string.IsNullOrEmpty(importEditPeriod.Identification))
                importGroupAccessRights[groupPriority]
                    .Periods.RemoveAll(p => p.Identification == importEditPeriod.Identification);

            // The period is then added unless one with the same Begin and End already exists,
            // which keeps out duplicates that have no identification.
            if(!importGroupAccessRights[groupPriority].Periods
                .Any(p => p.Begin == importEditPeriod.Begin && p.End == importEditPeriod.End))
                importGroupAccessRights[groupPriority].Periods.Add(importEditPeriod);
        }

        protected void RemoveGroupAccessRight(
            SortedList<uint, ImportEditGroupAccessRight> importGroupAccessRights,
            ImportEditPeriod importEditPeriod,
            uint groupPriority)
        {
            if (!importGroupAccessRights.ContainsKey(groupPriority))
                return;

            // An unlimited period removes every unlimited period at this priority. Otherwise the
            // identification is tried first. Because of the short-circuit, that RemoveAll only
            // runs when an identification is set. Matching by exact Begin and End is the fallback
            // when the identification is empty or removed nothing.
            if (importEditPeriod.IsUnlimited())
            {
                importGroupAccessRights[groupPriority].Periods
                    .RemoveAll(p => p.IsUnlimited());
            }
            else if(string.IsNullOrEmpty(importEditPeriod.Identification) || 
                importGroupAccessRights[groupPriority].Periods
                    .RemoveAll(p => p.Identification == importEditPeriod.Identification) < 1)
            {
                importGroupAccessRights[groupPriority].Periods
                    .RemoveAll(p => p.Begin == importEditPeriod.Begin
                                    && p.End == importEditPeriod.End);
            }

            // AddGroupAccessRight keeps a group even with no periods, but removal drops the
            // priority entry once its last period is gone.
            if (!importGroupAccessRights[groupPriority].Periods.Any())
                importGroupAccessRights.Remove(groupPriority);
        }

        private void CalculateGroupAccessRights(
            SortedList<uint, ImportEditGroupAccessRight> newGroupAccessRights,
            long groupOid, dbGroupAccessRightValidityPeriods groupAccessRightValidityPeriods)
        {
            //iterate over dockets per file
            foreach (var dockets in m_PrimaryObjectIdAndPrioritizedPersonGroupOids.Values)
            {
                //iterate over all groups per file
                foreach (var pair in dockets)
                {
                    if (pair.Value != groupOid)
                        continue;

                    // Each matching priority gets a new right object, so entries at different
                    // priorities never share one period list.
                    var group = new ImportEditGroupAccessRight(groupOid);

                    if (groupAccessRightValidityPeriods != null)
                    {
                        group.PeriodOid = groupAccessRightValidityPeriods.Period_OID;
                        foreach (var exception in groupAccessRightValidityPeriods.ExceptionContainer.Elements)
                        {
                            group.Periods.Add(
                                ImportEditPeriod.Limited(
                                    exception.Identification,
                                    exception.PeriodBegin,
                                    exception.PeriodEnd,
                                    exception.PeriodName));
                        }
                    }

                    //overwrite existing entries or add new entry
                    newGroupAccessRights[pair.Key] = group;
                }
            }
        }
    }
}
