/*
 * Keeps a group access right's list of validity periods and picks the one to show for the current
 * time. The constructor seeds a single period, and SetExceptionContainer replaces the whole list.
 * PeriodBegin, PeriodEnd and StatusIcon all read the period chosen by GetCurrentPeriod, using the
 * clock at the moment of each read. The list is kept sorted, so "first" and "last" in that choice
 * follow time order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    public class GroupAccessRightInfo : ObjectInfoSort<uint, long>
    {
        #region CONSTRUCTION
        
        /// <summary>
        /// StatusIcon asks this shared icon source for an icon from the selected period's bounds.
        /// </summary>
        private readonly PeriodStatusIcons m_PeriodStatusIcons;

        public GroupAccessRightInfo(PeriodStatusIcons periodStatusIcons,
            uint sortId, long id, Image image, string name, DateTime periodBegin, DateTime periodEnd, Image editIcon)
            : base(id, image, name, sortId)
        {
            m_PeriodStatusIcons = periodStatusIcons;
            // Until SetExceptionContainer is called, this is the only period, so it is the one
            // every property reports.
            m_Periods = new List<PeriodInfo> { new PeriodInfo(periodBegin, periodEnd) };
            EditIcon = editIcon;
        }

        #endregion CONSTRUCTION

        #region PUBLIC PROPERTIES

        public Image StatusIcon
        {
            // The icon follows whichever period GetCurrentPeriod selects at read time, so it can
            // change as time passes without any call on this object.
            get { return m_PeriodStatusIcons.GetIcon(PeriodBegin, PeriodEnd, DateTime.Now); }
        }

        public DateTime PeriodBegin
        {
            get { return GetCurrentPeriod(DateTime.Now).Begin; }
        }

        public DateTime PeriodEnd
        {
            get { return GetCurrentPeriod(DateTime.Now).End; }
        }

        public Image EditIcon { get; private set; } 

        #endregion PUBLIC PROPERTIES

        #region PUBLIC METHODS

        public void SetExceptionContainer(ValidityPeriodType validityPeriodType, ExceptionPeriodsContainer exceptionPeriodsContainer)
        {
            // The list is rebuilt from scratch. With a non-inactive type and a null container it
            // stays empty, and GetCurrentPeriod then falls back to a MinValue pair.
            m_Periods = new List<PeriodInfo>(); 

            if (validityPeriodType == ValidityPeriodType.Inactive)
            {
                // Inactive ignores the container and collapses to one period spanning the whole
                // database date range.
                m_Periods.Add(new PeriodInfo(DatetimeExtensions.MinValueDB, DatetimeExtensions.MaxValueDB));
            }
            else if (exceptionPeriodsContainer != null)
            {
                foreach (dbException exception in exceptionPeriodsContainer.Elements)
                {
                    m_Periods.Add(new PeriodInfo(exception));
                }
            }

            // Sorting by begin, then end (see CompareTo), makes the selection's "first" and "last"
            // mean earliest and latest.
            m_Periods.Sort();
        }

        #endregion PUBLIC METHODS

        #region PRIVATE METHODS

        /// <summary>
        /// An Infinite period wins at once; otherwise the first Active period, then the last Past
        /// one, then the first Future one. Example: for periods over days 1–10, 20–30 and 40–50 at
        /// day 35, two are Past and one is Future, so days 20–30 are returned.
        /// </summary>
        private PeriodInfo GetCurrentPeriod(DateTime now)
        {
            PeriodInfo firstActive = null;
            PeriodInfo firstPast = null;
            PeriodInfo firtsFuture = null;

            foreach (PeriodInfo period in m_Periods)
            {
                PeriodStatus status = PeriodStatusCalculator.Get(period.Begin, period.End, now);

                if (status == PeriodStatus.Infinite)
                {
                    return period;
                }
                if (firstActive == null && status == PeriodStatus.Active)
                {
                    firstActive = period;
                }

                // Unlike the other cases there is no null check here, so each later Past period
                // overwrites the earlier one and the latest-starting one is kept.
                if (status == PeriodStatus.Past)
                {
                    firstPast = period;
                }
                if (firtsFuture == null && status == PeriodStatus.Future)
                {
                    firtsFuture = period;
                }
            }

            if (firstActive != null)
            {
                return firstActive;
            }

            if (firstPast != null)
            {
                return firstPast;
            }
            
            if (firtsFuture != null)
            {
                return firtsFuture;
            }

            // Reached when no period matched any of the four checked statuses, as with an empty
            // list.
            return new PeriodInfo(DateTime.MinValue, DateTime.MinValue);
        }

        #endregion PRIVATE METHODS

        #region PRIVATE FIELDS

        private List<PeriodInfo> m_Periods;

        #endregion PRIVATE FIELDS

        #region PERIOD INFO

        /// <summary>
        /// A begin/end pair that can't be changed from outside; it orders by Begin and breaks ties
        /// by End.
        /// </summary>
        private class PeriodInfo : IComparable
        {
            public PeriodInfo(dbException exception)
                : this(exception.PeriodBegin, exception.PeriodEnd)
            { }
            
            public PeriodInfo(DateTime begin, DateTime end)
            {
                Begin = begin;
                End = end;
            }

            public DateTime Begin { get; private set; }

            public DateTime End { get; private set; }
            
            public int CompareTo(object obj)
            {
                if (Begin < ((PeriodInfo)obj).Begin)
                {
                    return -1;
                }
                if (Begin > ((PeriodInfo)obj).Begin)
                {
                    return 1;
                }
                return End.CompareTo(((PeriodInfo)obj).End);
            }
        }

        #endregion PERIOD INFO
    }
}
