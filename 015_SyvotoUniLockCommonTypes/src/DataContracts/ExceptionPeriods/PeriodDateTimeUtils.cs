/*
 * Returns the current local time after passing a configured list of TimePart values to the
 * ResetTimeElement extension. Each of the three static factories builds a new instance on every
 * read. All three use the same four parts, hours through milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods
{
    public class PeriodDateTimeUtils
    {
        public static PeriodDateTimeUtils ForSharedExceptionPeriods
        {
            get { return new PeriodDateTimeUtils(new List<TimePart>() {TimePart.Hours, TimePart.Minutes, TimePart.Seconds, TimePart.Milliseconds}); }
        }

        public static PeriodDateTimeUtils ForGroupAccessRightsValidityPeriods
        {
            get { return new PeriodDateTimeUtils(new List<TimePart>() { TimePart.Hours, TimePart.Minutes, TimePart.Seconds, TimePart.Milliseconds }); }
        }

        public static PeriodDateTimeUtils ForPersonValidityPeriods
        {
            get { return new PeriodDateTimeUtils(new List<TimePart>() { TimePart.Hours, TimePart.Minutes, TimePart.Seconds, TimePart.Milliseconds }); }
        }

        /// <summary>
        /// The list is kept by reference, not copied, so later edits by the caller change what Now
        /// passes on.
        /// </summary>
        public PeriodDateTimeUtils(IList<TimePart> resetTimeParts)
        {
            ResetTimeParts = resetTimeParts;
        }

        public IList<TimePart> ResetTimeParts { get; private set; }

        public DateTime Now
        {
            get { return DateTime.Now.ResetTimeElement(this.ResetTimeParts.ToArray()); }
        }
    }
}
