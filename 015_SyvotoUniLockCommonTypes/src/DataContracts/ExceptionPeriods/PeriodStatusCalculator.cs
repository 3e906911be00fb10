/*
 * Rates time periods against a given time as Active, Invalid, Expired, Pending or Unknown. The
 * single-period Get checks those cases in a fixed priority. The overloads for dbException and
 * dbGyldighedsPeriode reduce each item to a begin/end pair, so both kinds follow the same rules.
 * The sequence overloads return Active as soon as one element is active. Otherwise they report
 * Pending if any element was pending, else Expired, else Invalid, else Unknown, so an empty
 * sequence gives Unknown. AnyActive runs only the containment test.
 */
using System;
using System.Collections.Generic;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods {
    public static class PeriodStatusCalculator {
        /// <summary>
        /// The order matters. Active is tested first, so begin = end = time is Active rather than
        /// Invalid. Invalid comes before Expired, so with begin 10:00, end 09:00 and time 12:00 the
        /// result is Invalid, not Expired.
        /// </summary>
        public static PeriodStatus Get(DateTime periodBegin, DateTime periodEnd, DateTime time) {
            if (IsActive(periodBegin, periodEnd, time)) {
                return PeriodStatus.Active;
            }

            if (IsInvalid(periodBegin, periodEnd)) {
                return PeriodStatus.Invalid;
            }

            if (IsExpired(periodEnd, time)) {
                return PeriodStatus.Expired;
            }

            if (IsPending(periodBegin, time)) {
                return PeriodStatus.Pending;
            }

            return PeriodStatus.Unknown;
        }

        public static PeriodStatus Get(dbException exception, DateTime time) {
            return Get(exception.PeriodBegin, exception.PeriodEnd, time);
        }

        public static PeriodStatus Get(IEnumerable<dbException> exceptions, DateTime time) {
            var pending = false;
            var expired = false;
            var invalid = false;

            // Stops at the first active element without looking at the rest. Elements that come
            // back Unknown only affect the result when nothing else was seen.
            foreach (var exception in exceptions) {
                var status = Get(exception, time);
                if (status == PeriodStatus.Active) {
                    return status;
                }

                switch (status) {
                    case PeriodStatus.Pending:
                        pending = true;
                        break;

                    case PeriodStatus.Expired:
                        expired = true;
                        break;

                    case PeriodStatus.Invalid:
                        invalid = true;
                        break;
                }
            }

            // Not active - pending if any pending else expired if any expired else invalid if any invalid else unknown.
            if (pending) {
                return PeriodStatus.Pending;
            }

            if (expired) {
                return PeriodStatus.Expired;
            }

            if (invalid) {
                return PeriodStatus.Invalid;
            }

            
            return PeriodStatus.Unknown;
        }

        /// <summary>
        /// Only the inclusive containment test is used, so inverted or unset periods never count as
        /// active unless the time falls inside them.
        /// </summary>
        public static bool AnyActive(IEnumerable<dbException> exceptions, DateTime time) {
            foreach (var exception in exceptions) {
                if (IsActive(exception.PeriodBegin, exception.PeriodEnd, time)) {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// FromDateTime and ToDateTime take the roles of begin and end.
        /// </summary>
        public static PeriodStatus Get(dbGyldighedsPeriode validityPeriod, DateTime time) {
            return Get(validityPeriod.FromDateTime, validityPeriod.ToDateTime, time);
        }

        /// <summary>
        /// Combines statuses the same way as the dbException overload. The first active validity
        /// period wins, and an empty sequence gives Unknown.
        /// </summary>
        public static PeriodStatus Get(IEnumerable<dbGyldighedsPeriode> validityPeriods, DateTime time) {
            var pending = false;
            var expired = false;
            var invalid = false;

            foreach (var validityPeriod in validityPeriods) {
                var status = Get(validityPeriod, time);
                if (status == PeriodStatus.Active) {
                    return status;
                }

                switch (status) {
                    case PeriodStatus.Pending:
                        pending = true;
                        break;

                    case PeriodStatus.Expired:
                        expired = true;
                        break;

                    case PeriodStatus.Invalid:
                        invalid = true;
                        break;
                }
            }

            // Not active - pending if any pending else expired if any expired else invalid if any invalid else unknown.
            if (pending) {
                return PeriodStatus.Pending;
            }

            if (expired) {
                return PeriodStatus.Expired;
            }

            if (invalid) {
                return PeriodStatus.Invalid;
            }


            return PeriodStatus.Unknown;
        }



        #region Helper functions

        private static bool IsInvalid(DateTime periodBegin, DateTime periodEnd) {
            // A begin at or below DatetimeExtensions.MinValueDB is never invalid. Otherwise begin
            // must be strictly before end, so 10:00 to 10:00 counts as invalid unless IsActive has
            // already matched it at exactly 10:00.
            return periodBegin > DatetimeExtensions.MinValueDB && periodBegin >= periodEnd;
        }

        private static bool IsActive(DateTime periodBegin, DateTime periodEnd, DateTime time) {
            // Both bounds are inclusive, so the time equal to the begin or to the end is active.
            var result = periodBegin <= time && time <= periodEnd;
            return result;
        }

        private static bool IsExpired(DateTime periodEnd, DateTime time) {
            // The test is strict: at the end time the period is still Active, not Expired.
            var result = time > periodEnd;
            return result;
        }

        private static bool IsPending(DateTime periodBegin, DateTime time) {
            // The test is strict: at the begin time the period is already Active, not Pending.
            var result = time < periodBegin;
            return result;
        }

        #endregion
    }
}
