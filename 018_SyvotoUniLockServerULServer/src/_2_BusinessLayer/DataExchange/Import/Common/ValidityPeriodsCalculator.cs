/*
 * Converts stored validity periods to and from (from, to, description) tuples. It also reduces a
 * set of periods to a list sorted by start, with no overlaps and nothing that has already ended,
 * holding at most MaxValidityPeriodCount entries. GetFiltered does the merging, and its tuple
 * overload builds periods with OID 0 and forwards to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import.Common
{
    public class ValidityPeriodsCalculator : IValidityPeriodsCalculator
    {
        public ValidityPeriodsCalculator(int maxValidityPeriodCount)
        {
            this.MaxValidityPeriodCount = maxValidityPeriodCount;
        }

        public int MaxValidityPeriodCount { get; private set; }

        /// <summary>
        /// Both ends are inclusive, so two periods sharing one instant count as overlapping.
        /// </summary>
        public bool IsValidityPeriodContainingDateTime(dbGyldighedsPeriode validityPeriod, DateTime dateTime)
        {
            return validityPeriod.FromDateTime <= dateTime && dateTime <= validityPeriod.ToDateTime;
        }

        public void New(out List<Tuple<DateTime, DateTime, string>> fromToDateTimes, IEnumerable<dbGyldighedsPeriode> validityPeriods)
        {
            fromToDateTimes = validityPeriods.Select(validityPeriod => new Tuple<DateTime, DateTime, string>(validityPeriod.FromDateTime, validityPeriod.ToDateTime, validityPeriod.Description)).ToList();
        }

        public bool AnyValid(List<dbGyldighedsPeriode> validityPeriods)
        {
            // Periods that start in the future still count, as long as they have not ended.
            return validityPeriods.Any(v => v.ToDateTime > DateTime.Now);
        }

        public List<dbGyldighedsPeriode> GetFiltered(IEnumerable<Tuple<DateTime, DateTime, string>> fromToDateTimes)
        {
            return GetFiltered(fromToDateTimes.Select(t => new dbGyldighedsPeriode(0, t.Item1, t.Item2, t.Item3)));
        }

        /// <summary>
        /// Each period that has not ended is compared with the merged list. On overlap it is
        /// widened to cover the existing entry, which is removed, so one period can absorb several.
        /// Example: existing 1–10 Mar, incoming 5–20 Mar. The incoming start lies inside the
        /// existing period, so the start becomes 1 Mar. One period, 1–20 Mar, remains and keeps the
        /// incoming description.
        /// </summary>
        public List<dbGyldighedsPeriode> GetFiltered(IEnumerable<dbGyldighedsPeriode> sourceValidityPeriods)
        {
            var unsortedValidityPeriods = new List<dbGyldighedsPeriode>();

            foreach (var validityPeriod in sourceValidityPeriods.Where(v => v.ToDateTime > DateTime.Now).ToList())
            {
                if (!unsortedValidityPeriods.Any())
                {
                    unsortedValidityPeriods.Add(new dbGyldighedsPeriode(0, validityPeriod.FromDateTime, validityPeriod.ToDateTime, validityPeriod.Description));
                    continue;
                }

                for (int i = 0; i < unsortedValidityPeriods.Count; ++i)
                {
                    var unsortedValidityPeriod = unsortedValidityPeriods[i];
                    bool overlapping = false;

                    if (IsValidityPeriodContainingDateTime(validityPeriod, unsortedValidityPeriod.FromDateTime))
                    {
                        overlapping = true;
                    }
                    else if (IsValidityPeriodContainingDateTime(unsortedValidityPeriod, validityPeriod.FromDateTime))
                    {
                        overlapping = true;
                        validityPeriod.FromDateTime = unsortedValidityPeriod.FromDateTime;
                    }

                    if (IsValidityPeriodContainingDateTime(validityPeriod, unsortedValidityPeriod.ToDateTime))
                    {
                        overlapping = true;
                    }
                    else if (IsValidityPeriodContainingDateTime(unsortedValidityPeriod, validityPeriod.ToDateTime))
                    {
                        overlapping = true;
                        validityPeriod.ToDateTime = unsortedValidityPeriod.ToDateTime;
                    }

                    if (!overlapping)
                        continue;

                    unsortedValidityPeriods.Remove(unsortedValidityPeriod);
                    // -1 turns into 0 after ++i. This restarts the scan, because the widened
                    // period may now overlap entries that were already checked.
                    i = -1;
                }

                unsortedValidityPeriods.Add(new dbGyldighedsPeriode(0, validityPeriod.FromDateTime, validityPeriod.ToDateTime, validityPeriod.Description));
            }

            // Sorting by start comes before the cap, so the latest-starting periods are the ones
            // cut.
            return unsortedValidityPeriods.OrderBy(v => v.FromDateTime).Take(MaxValidityPeriodCount).ToList();
        }
    }
}
