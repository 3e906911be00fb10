/*
 * Shows the exception periods of one object in a grid, where each period has a start and end
 * date-time and a name. It builds on a generic time-period view. Rows are rebuilt from the periods
 * container in the current sort order. Periods whose record carries a non-zero TaskOid are locked.
 * A period can only be added after every existing period passes validation. After a successful
 * add, the grid is repopulated, listeners are notified, the refresh timer is reset and the default
 * row is selected. The delay until the next period start or end is computed for status refreshes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.Types.DataContracts.Containers;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods
{

    public class ExceptionPeriodsView : TimePeriodsView<dbException>
    {
        public ExceptionPeriodsView(UniLockObjectType objectType, PeriodDateTimeUtils dateTimeUtils)
            : base(objectType, dateTimeUtils)
        { }

        /// <summary>
        /// Stops at the first invalid period, names it in a warning box and returns false. An empty
        /// container returns true.
        /// </summary>
        public override bool VerifyPeriodsValid()
        {
            foreach (dbException ele in PeriodsContainer.Elements)
            {
                if (!ele.IsValid())
                {
                    UMessageBox.Show(
                        string.Format(UnilockResources.DATA_MANIPULATION_INFO_PERIOD_TIMES_INVALID, GetPeriodInfo(ele)),
                        PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Add, UniLockDBResultEnums.FEJLCODE_ERROR, m_ObjectInfo),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        protected override PeriodsContainer<dbException> GetDefaultContainer()
        {
            return new ExceptionPeriodsContainer(0);
        }

        protected override void PopulateGrid()
        {
            // The flag is true only while rows are cleared and re-added, and is cleared once the
            // rebuild finishes.
            m_IsUpdating = true;
            m_Periods.Clear();

            foreach (dbException ele in GetElements())
            {
                // A locked view passes no delete icon, so rows get none. Otherwise each row gets
                // the first image of the list.
                m_Periods.Add(new ExceptionPeriodInfo(m_PeriodStatusIcons, ele, Locked ? null : m_ImageList.Images[0]));
            }

            m_IsUpdating = false;
        }

        /// <summary>
        /// Returns the time until the nearest future begin or end. For example, at 10:00 with
        /// periods 09:00–12:00 and 11:00–13:00, the candidates are 12:00, 11:00 and 13:00, so the
        /// result is one hour. Boundaries equal to now are skipped by the strict comparison. With
        /// no future boundary, the result is the span up to DateTime.MaxValue.
        /// </summary>
        protected override TimeSpan GetStatusChangeDelay()
        {
            DateTime now = DateTime.Now;
            DateTime timeToHit = DateTime.MaxValue;

            foreach (dbException element in PeriodsContainer.Elements)
            {
                if (now < element.PeriodEnd && element.PeriodEnd < timeToHit)
                    timeToHit = element.PeriodEnd;
                if (now < element.PeriodBegin && element.PeriodBegin < timeToHit)
                    timeToHit = element.PeriodBegin;
            }

            return timeToHit.Subtract(now);
        }

        protected override void UiOnPositionChanged(object sender, EventArgs e)
        {
            base.UiOnPositionChanged(sender, e);

            PeriodInfo<dbException> info = GetCurrentPeriod();
            if (info != null)
            {
                dbException ele = info.GetSource();
                // A null or zero TaskOid leaves the selected period editable.
                SetCurrentPeriodLocked(ele.TaskOid.HasValue && ele.TaskOid.Value != 0);
            }
        }

        protected override void UiOnAddClick(object sender, EventArgs e)
        {
            DateTime now = DateTimeUtils.Now;
            if (VerifyPeriodsValid())
            {
                // The new period starts and ends at the same instant and has an empty name.
                dbException ele = new dbException(now, now, string.Empty);
                AddResult result = PeriodsContainer.Add(ele);
                // Used only in the messages below. An unnamed period is shown as undescribed.
                string description = string.IsNullOrEmpty(ele.PeriodName) ? UnilockResources.UNDESCRIBED : ele.PeriodName;

                // Any result other than these three falls through to the refresh steps below.
                switch (result)
                {
                    case AddResult.Null:
                        UMessageBox.Show(
                            UnilockResources.UNABLE_TO_ADD_PERIOD_NULL,
                            PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Add, UniLockDBResultEnums.FEJLCODE_ERROR, m_ObjectInfo),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;

                    case AddResult.Exists:
                        UMessageBox.Show(
                            string.Format(
                                UnilockResources.UNABLE_TO_ADD_PERIOD_EXISTING.DefaultEscapeSequences(),
                                string.Format(UnilockResources.PERIOD_INFO, ele.PeriodBegin, ele.PeriodEnd, description)),
                            PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Add, UniLockDBResultEnums.FEJLCODE_ERROR, m_ObjectInfo),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;

                    case AddResult.Full:
                        UMessageBox.Show(
                            string.Format(
                                UnilockResources.UNABLE_TO_ADD_PERIOD_FULL.DefaultEscapeSequences(),
                                string.Format(UnilockResources.PERIOD_INFO, ele.PeriodBegin, ele.PeriodEnd, description)),
                            PersistenceMessageFactory.GetPersistenceCaption(PersistenceAction.Add, UniLockDBResultEnums.FEJLCODE_ERROR, m_ObjectInfo),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // The grid is rebuilt before the current row is set, because the added period has
                // no row until PopulateGrid runs.
                PopulateGrid();
                NotifyRefreshed();
                NotifyUpdated();
                ResetRefreshTimer();
                ULXceedGridUtils.SetCurrentRow(PeriodsUlXceedGrid, GetDefaultPosition());

                NotifyAdded();
            }
        }

        #region Private members

        private IEnumerable<dbException> GetElements()
        {
            // Works on a copy, so reversing it leaves the container's own order untouched.
            List<dbException> list = new List<dbException>(PeriodsContainer.Elements);

            if (SortOrder == SortOrder.Descending)
                list.Reverse();

            return list;
        }

        private static string GetPeriodInfo(dbException element)
        {
            // The date and time are separated by two spaces, and the name is shown as stored, even
            // when empty.
            return string.Format(UnilockResources.PERIOD_INFO, element.PeriodBegin.ToString("yyyy-MM-dd  HH:mm"), element.PeriodEnd.ToString("yyyy-MM-dd  HH:mm"), element.PeriodName);
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Row adapter that exposes a period's name, begin and end to the grid. Setting a property
        /// writes straight into the wrapped dbException.
        /// </summary>
        private class ExceptionPeriodInfo : PeriodInfo<dbException>
        {
            public ExceptionPeriodInfo(PeriodStatusIcons periodStatusIcons, dbException source, Image deleteIcon)
                : this(source ?? new dbException(), deleteIcon, periodStatusIcons)
            { }

            private ExceptionPeriodInfo(dbException source, Image deleteIcon, PeriodStatusIcons periodStatusIcons)
                : base(source, deleteIcon, periodStatusIcons, source.PeriodBegin > DatetimeExtensions.MinValueDB, source.PeriodBegin, source.PeriodEnd < DatetimeExtensions.MaxValueDB, source.PeriodEnd)
            { }

            public override string Description { get { return m_Source.PeriodName; } set { m_Source.PeriodName = value; } }
            protected override DateTime Begin { get { return m_Source.PeriodBegin; } set { m_Source.PeriodBegin = value; } }
            protected override DateTime End { get { return m_Source.PeriodEnd; } set { m_Source.PeriodEnd = value; } }
        }

        #endregion

    }

}
