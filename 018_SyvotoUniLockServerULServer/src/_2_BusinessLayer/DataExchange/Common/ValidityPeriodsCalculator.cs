/*
 * Converts validity periods to tuples and back, and reduces a set of periods to a short list of
 * current periods that do not overlap. GetFiltered drops periods that have already ended and
 * merges each remaining period with any it overlaps or touches. It then keeps the
 * MaxValidityPeriodCount periods that start earliest. The tuple overload wraps the tuples as
 * periods and delegates to it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Import;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Common
{
    public class ValidityPeriodsCalculator : IValidityPeriodsCalculator
    {
        //parameter for most recent valid dates count 
        public int MaxValidityPeriodCount { get; private set; }

        public ValidityPeriodsCalculator(int maxValidityPeriodCount)
        {
            MaxValidityPeriodCount = maxValidityPeriodCount;
        }

        public bool IsValidityPeriodContainingDateTime(
            dbGyldighedsPeriode validityPeriod,
            DateTime dateTime)
        {
            // Both bounds are inclusive, so periods that only share an end point, such as [1..3]
            // and [3..5], count as overlapping and are merged.
            return (validityPeriod.FromDateTime <= dateTime)
                   && (dateTime <= validityPeriod.ToDateTime);
        }

        public void New(out List<Tuple<DateTime, DateTime, String>> fromToDateTimes,
            IEnumerable<dbGyldighedsPeriode> validityPeriods)
        {
            // The tuples keep the input's order and count, with no filtering by date.
            fromToDateTimes = validityPeriods
                .Select(validityPeriod =>
                    new Tuple<DateTime, DateTime, String>(
                        validityPeriod.FromDateTime,
                        validityPeriod.ToDateTime,
                        validityPeriod.Description))
                .ToList();
        }

        public bool AnyValid(List<dbGyldighedsPeriode> validityPeriods)
        {
            // Empty input gives false, and a period ending exactly now does not count as valid.
            return validityPeriods.Any(v => v.ToDateTime > DateTime.Now);
        }

        public List<dbGyldighedsPeriode> GetFiltered(
            IEnumerable<Tuple<DateTime, DateTime, String>> fromToDateTimes)
        {
            return GetFiltered(fromToDateTimes
                .Select(t =>
                    new dbGyldighedsPeriode(
                        identification: 0,
                        fromDateTime: t.Item1,
                        toDateTime: t.Item2,
                        description: t.Item3)));
        }

        public List<dbGyldighedsPeriode> GetFiltered(
            IEnumerable<dbGyldighedsPeriode> sourceValidityPeriods)
        {
            var newValidityPeriods = new List<dbGyldighedsPeriode>();

            // Only periods ending after now are processed. The list is built from that filtered
            // sequence before the loop runs.
            foreach (var validityPeriod in
                new List<dbGyldighedsPeriode>(
                    sourceValidityPeriods.Where(v => v.ToDateTime > DateTime.Now)))
            {
                if (!newValidityPeriods.Any())
                {
                    newValidityPeriods.Add(
                        new dbGyldighedsPeriode(
                            identification: 0,
                            fromDateTime: validityPeriod.FromDateTime,
                            toDateTime: validityPeriod.ToDateTime,
                            description: validityPeriod.Description));

                    continue;
                }

                // Each pass compares the incoming period with the kept ones. On overlap, the
                // incoming period's own bounds are widened to cover both, the kept period is
                // removed, and setting i to -1 restarts the scan at 0, because the widened period
                // may now overlap periods already passed. Example: kept [1..5], incoming [3..8]. 3
                // lies in [1..5], so From becomes 1; 5 lies in [1..8]; [1..5] is removed and
                // [1..8] is added.
                for (var i = 0; i < newValidityPeriods.Count; i++)
                {
                    var newValidityPeriod = newValidityPeriods[i];

                    var containedBy = false;

                    if (IsValidityPeriodContainingDateTime(validityPeriod, newValidityPeriod.FromDateTime))
                    {
                        containedBy = true;
                    }
                    else if (IsValidityPeriodContainingDateTime(newValidityPeriod, validityPeriod.FromDateTime))
                    {
                        containedBy = true;

                        validityPeriod.FromDateTime = newValidityPeriod.FromDateTime;
                    }

                    if (IsValidityPeriodContainingDateTime(validityPeriod, newValidityPeriod.ToDateTime))
                    {
                        containedBy = true;
                    }
                    else if (IsValidityPeriodContainingDateTime(newValidityPeriod, validityPeriod.ToDateTime))
                    {
                        containedBy = true;

                        validityPeriod.ToDateTime = newValidityPeriod.ToDateTime;
                    }

                    if (!containedBy)
                    {
                        continue;
                    }

                    newValidityPeriods.Remove(newValidityPeriod);

                    i = -1;
                }

                // Every output period gets identification 0, whether it was merged or not.
                newValidityPeriods.Add(
                    new dbGyldighedsPeriode(
                        identification: 0,
                        fromDateTime: validityPeriod.FromDateTime,
                        toDateTime: validityPeriod.ToDateTime,
                        description: validityPeriod.Description));
            }

            // OrderBy followed by Take keeps the periods with the earliest start. A count of zero
            // or less gives an empty list.
            return newValidityPeriods
                .OrderBy(v => v.FromDateTime)
                .Take(MaxValidityPeriodCount)
                .ToList();
        }
    }
}
