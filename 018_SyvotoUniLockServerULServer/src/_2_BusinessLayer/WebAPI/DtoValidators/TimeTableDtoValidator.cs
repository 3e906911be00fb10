/*
 * Validates a timetable DTO by comparing every time period with every other one to find overlaps,
 * and runs child validators on each period and each exception. A sorted copy of the periods is
 * scanned, and ValidPeriod is checked for each item against all the others. Each overlapping pair
 * is collected once in a MultiValueDictionary. Only after the scan are the pairs turned into
 * failures, which carry the PeriodOverlap code and the indexes of both periods in the list as
 * received.
 */
using FluentValidation;
using FluentValidation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.InternalTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators 
{
    public class TimeTableDtoValidator : WebAPIValidator<ITimeTableDto>
    {
        public TimeTableDtoValidator()
        {
            this.RuleFor(x => x.TimePeriods).Custom(
                (dtoList, context) =>
                {
                    // A missing list adds no overlap failures here.
                    if (dtoList == null) return;

                    List<TimePeriodDto> timePeriodDtoList = dtoList.ToList();
                    // Only a copy is sorted, so the order in which pairs are found follows the
                    // sort, and that decides which period of a pair is printed first. Every period
                    // is still compared with every other one.
                    timePeriodDtoList.Sort(SortbyStartDayTypeAndStartTime());

                    MultiValueDictionary<ITimePeriodDto, ITimePeriodDto> registeredConflicts = new MultiValueDictionary<ITimePeriodDto, ITimePeriodDto>();

                    foreach (var item in timePeriodDtoList)
                    {
                        IEnumerable<ITimePeriodDto> conflicts;
                        // Except removes the item from the periods it is compared with, so a
                        // period is not checked against itself.
                        if (!IsValid(item, timePeriodDtoList.Except(new[] { item }), out conflicts))
                        {
                            foreach (var conflict in conflicts)
                            {
                                // ValidPeriod is not symmetric, and a pair can be found from both
                                // sides, as (a, b) and later as (b, a). This check records it
                                // once.
                                if (registeredConflicts.ContainsKeyValue(item, conflict) || registeredConflicts.ContainsKeyValue(conflict, item))
                                    continue;

                                registeredConflicts.Add(item, conflict);
                            }
                        }
                    }

                    // The unsorted dtoList is passed so that the indexes in the messages match the
                    // order in which the client sent the periods.
                    AddValidationFailures(context, dtoList, registeredConflicts);
                });

            // Each period is also checked on its own, apart from the overlap check above.
            this.RuleForEach(x => x.TimePeriods).SetValidator(new TimePeriodDtoValidator());
            this.RuleForEach(x => x.Exceptions).SetValidator(new TimeTableExceptionDtoValidator());
        }

        /// <summary>
        /// Returns true when i and n do not overlap. Times that touch count as an overlap: for i
        /// Mon 08:00–10:00 and n Mon 10:00–12:00, 10:00 &lt; 10:00 is false and 08:00 &gt; 12:00 is
        /// false, so the result is false. When n lies strictly inside i's days, the first test
        /// catches it only with i as the wider period. IsValid compares in both directions, so the
        /// pair is still found.
        /// </summary>
        public bool ValidPeriod(ITimePeriodDto i, ITimePeriodDto n)
        {
            // One period's day range strictly crosses the start or end day of the other, or both
            // span the same several days.
            if (
                (i.StartDay < n.StartDay && i.EndDay > n.StartDay) ||
                (i.StartDay < n.EndDay && i.EndDay > n.EndDay) ||
                (i.StartDay == n.StartDay && i.EndDay == n.EndDay && i.StartDay != i.EndDay)
            )
            {
                return false;
            }

            // Two periods on the same single day are fine in either order, as long as one ends
            // strictly before the other starts.
            if (i.StartDay == i.EndDay && n.StartDay == n.EndDay)
            {
                if (i.EndDay == n.StartDay)
                {
                    return IsLessThan(i.Enddata, n.Startdata) || IsGreaterThan(i.Startdata, n.Enddata);
                }
            }

            // i ends on n's start day, so i must end strictly before n starts.
            if (i.EndDay == n.StartDay)
            {
                return IsLessThan(i.Enddata, n.Startdata);
            }

            // i starts on n's end day, so i must start strictly after n ends.
            if (i.StartDay == n.EndDay)
            {
                return IsGreaterThan(i.Startdata, n.Enddata);
            }

            return true;
        }

        /// <summary>
        /// Builds the period text used in overlap messages, and number is the period's index as a
        /// string.
        /// </summary>
        internal string printTimeperiod(ITimePeriodDto item, string number = "")
        {
            return
                "Period[" + number + "]: " +
                print("Startdata", item.Startdata) + ", " +
                print("StartDay", item.StartDay) + " - " +
                print("Enddata", item.Enddata) + ", " +
                print("EndDay", item.EndDay);
        }

        #region Private Methods

        /// <summary>
        /// Orders periods by StartDay, then by Startdata. Equal day and time give 0.
        /// </summary>
        private Comparison<TimePeriodDto> SortbyStartDayTypeAndStartTime()
        {
            return delegate (TimePeriodDto current, TimePeriodDto next)
            {
                int result;
                if (current.StartDay > next.StartDay)
                {
                    result = 1;
                }
                else if (current.StartDay == next.StartDay)
                {
                    result = 0;
                }
                else
                {
                    result = -1;
                }

                if (result != 0)
                {
                    return result;
                }

                return TimeSpan.Compare(current.Startdata, next.Startdata);
            };
        }

        /// <summary>
        /// Adds one failure for each recorded pair, under the rule's property name. The error code
        /// goes in CustomState, and IndexOf finds each period's position in the received list.
        /// </summary>
        private void AddValidationFailures(CustomContext context, IList<TimePeriodDto> TimePeriodList, MultiValueDictionary<ITimePeriodDto, ITimePeriodDto> registeredConflicts)
        {
            foreach (var kvp in registeredConflicts)
            {
                foreach (var Dto in kvp.Value)
                {
                    context.AddFailure(new FluentValidation.Results.ValidationFailure(context.PropertyName, "Overlap between Periods are not allowed. Recieved: " + printTimeperiod(kvp.Key, $"{TimePeriodList.IndexOf(kvp.Key as TimePeriodDto)}") + " | " + printTimeperiod(Dto, $"{TimePeriodList.IndexOf(Dto as TimePeriodDto)}"))
                    {
                        CustomState = ErrorCodes.PeriodOverlap
                    });
                }
            }
        }

        /// <summary>
        /// The conflicts list holds every other period that ValidPeriod rejects, and an empty list
        /// means the item is valid.
        /// </summary>
        private bool IsValid(ITimePeriodDto item, IEnumerable<ITimePeriodDto> collection, out IEnumerable<ITimePeriodDto> conflicts)
        {
            List<ITimePeriodDto> others = collection.ToList();

            conflicts = others
                .Where(compareTo => (!ValidPeriod(item, compareTo)))
                .ToList();

            return (!conflicts.Any());
        }

        private bool IsGreaterThan(TimeSpan item, TimeSpan compareTo)
        {
            // TimeSpan.Compare returns exactly 1 when item is later, so equal times are not
            // greater.
            return (TimeSpan.Compare(item, compareTo) == 1);
        }

        private bool IsLessThan(TimeSpan item, TimeSpan compareTo)
        {
            // Returns true only when item is strictly earlier, so equal times are not less.
            return (TimeSpan.Compare(item, compareTo) == -1);
        }
        #endregion
    }
}
