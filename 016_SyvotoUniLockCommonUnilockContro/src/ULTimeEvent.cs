/*
 * Models one time slot in a day or week schedule, bounded by a start and a stop ULTimeEventMark.
 * It answers the questions a schedule needs: which days the slot touches, and whether it overlaps,
 * contains or would be split by another slot. It also says where its bounds move when another slot
 * is merged into it or cut out of it. A slot whose marks are both week marks and whose start is
 * later than its stop wraps past the end of the week, and nearly every query branches on that
 * IsBiWeek flag for one or both slots. Mark changes made through the constructors, SetMarks and
 * the day/hour/minute setters pass through Swap. StartX and StopX map a mark's time of day onto a
 * pixel position.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    public class ULTimeEvent : IComparable
    {
        #region private members
            /// <summary>
            /// Width in pixels of the drawing area that StartX and StopX scale into; the default of
            /// 97 gives positions from 0 to 96.
            /// </summary>
            private Int32 m_PixelWidth;
            /// <summary>
            /// CompareTo orders events by this timestamp, not by their marks.
            /// </summary>
            private DateTime m_CreateTime;
            private ULTimeEventMark m_StartMark;
            private ULTimeEventMark m_StopMark;
            private TimeEventType m_EventType;
        #endregion

        #region constructor
        public ULTimeEvent()
        {
            Index = -1; 
            m_PixelWidth = 97;
            m_CreateTime = DateTime.Now;
            EventAttribute = TimeEventAttribute.Other; 
            m_StopMark = m_StartMark = new ULTimeEventMark();
            m_EventType = TimeEventType.Daily;
        }

        /// <summary>
        /// SetStartStop rejects marks whose IsWeek flags differ by throwing ArgumentException, and
        /// for AllTime it resets the times to 0:00 and 24:00 before Swap runs.
        /// </summary>
        internal ULTimeEvent(ULTimeEventMark startMark, ULTimeEventMark stopMark, TimeEventType eventType)
        {
            Index = -1;
            m_PixelWidth = 97;
            m_CreateTime = DateTime.Now;
            EventAttribute = TimeEventAttribute.Other;
            m_StartMark = startMark;
            m_StopMark = stopMark;
            m_EventType = eventType;
            if (!SetStartStop(m_StartMark, m_StopMark))
            {
                throw new ArgumentException("Day types mismatch in ULTimeEvent");
            }
            Swap();
        }

        /// <summary>
        /// New mark objects are built from the source's marks, so later in-place edits to one
        /// event's marks do not reach the other; the same validation and Swap as the internal
        /// constructor follow.
        /// </summary>
        public ULTimeEvent(ULTimeEvent timeEvent)
        {
            Index = timeEvent.Index;
            m_PixelWidth = timeEvent.PixelWidth;
            m_CreateTime = timeEvent.CreateTime;
            EventAttribute = timeEvent.EventAttribute;
            m_StartMark = new ULTimeEventMark(timeEvent.StartMark);
            m_StopMark = new ULTimeEventMark(timeEvent.StopMark);
            m_EventType = timeEvent.EventType;
            if (!SetStartStop(m_StartMark, m_StopMark))
            {
                throw new ArgumentException("Day types mismatch in ULTimeEvent");
            }
            Swap();
        }
        #endregion

        #region public properties
        public Int32 Index { get; set; }
        public Int32 PixelWidth { get { return m_PixelWidth; } set { m_PixelWidth = value; } }
        public DateTime CreateTime { get { return m_CreateTime; } set { m_CreateTime = value; } }
        public TimeEventType EventType { get { return m_EventType; } private set { m_EventType = value; } }
        public TimeEventAttribute EventAttribute { get; set; }
        #endregion

        #region public member functions
        internal ULTimeEventMark StartMark { get { return m_StartMark; } }
        /// <summary>
        /// Each day, hour and minute setter edits the mark in place and then calls Swap, so the
        /// marks are renormalized after every single change.
        /// </summary>
        public Int32 StartDay { get { return m_StartMark.Day; } set { m_StartMark.Day = value; Swap(); } }
        public Int32 StartHour { get { return m_StartMark.Hour; } set { m_StartMark.Hour = value; Swap(); } }
        public Int32 StartMinute { get { return m_StartMark.Minute; } set { m_StartMark.Minute = value; Swap(); } }

        internal ULTimeEventMark StopMark { get { return m_StopMark; } }
        public Int32 StopDay { get { return m_StopMark.Day; } set { m_StopMark.Day = value; Swap(); } }
        public Int32 StopHour { get { return m_StopMark.Hour; } set { m_StopMark.Hour = value; Swap(); } }
        public Int32 StopMinute { get { return m_StopMark.Minute; } set { m_StopMark.Minute = value; Swap(); } }

        public Boolean IsWeek { get { return m_StartMark.IsWeek && m_StopMark.IsWeek; } }
        /// <summary>
        /// A week slot whose start mark is later than its stop mark, for example one starting on
        /// SUNDAY and stopping on MONDAY, wraps from the end of the week back to its start.
        /// </summary>
        public Boolean IsBiWeek { get { return IsWeek && m_StartMark > m_StopMark; } }
        #endregion

        #region operators
        /// <summary>
        /// Sorting uses CreateTime only: the earlier event compares as smaller, and events created
        /// at the same instant compare equal whatever their marks; any other object type throws
        /// ArgumentException.
        /// </summary>
        public Int32 CompareTo(object obj)
        {
            if (obj is ULTimeEvent)
            {
                ULTimeEvent timeEvent = (ULTimeEvent)obj;
                if (m_CreateTime != timeEvent.CreateTime)
                {
                    return (m_CreateTime > timeEvent.CreateTime) ? 1 : -1;
                }
                return 0;
            }
            throw new ArgumentException("object is not a ULTimeEvent");
        }

        public static Boolean Equals(ULTimeEvent ute1, ULTimeEvent ute2)
        {
            // Casting one side to object makes these reference comparisons, so the overloaded ==
            // below is not re-entered.
            if (ute1 == (object)ute2) return true;

            if (((object)ute1 == null) || ((object)ute2 == null))
                return false;

            return ute1.Equals(ute2);
        }

        /// <summary>
        /// Only the start and stop marks decide equality; Index, CreateTime, PixelWidth, EventType
        /// and EventAttribute are ignored.
        /// </summary>
        public Boolean Equals(ULTimeEvent other)
        {
            if ((object)other == null) return false;
            
            if (ReferenceEquals(this, other)) return true;

            if (!Object.Equals(m_StartMark, other.StartMark)) return false;
            if (!Object.Equals(m_StopMark, other.StopMark)) return false;

            return true;
        }

        public override Boolean Equals(object obj)
        {
            return Equals(obj as ULTimeEvent);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion

        #region public member functions
        /// <summary>
        /// Scales the time of day onto PixelWidth - 1 pixels with integer division, so fractions
        /// are truncated. With the default width of 97, 12:30 gives (12*96 + 30*96/60)/24 = (1152 +
        /// 48)/24 = 50, and 24:00 gives 96; the day of the mark plays no part.
        /// </summary>
        public Int32 StartX()
        {
            return (StartMark.Hour * (m_PixelWidth - 1) + StartMark.Minute * (m_PixelWidth - 1) / 60) / 24;
        }

        public Int32 StopX()
        {
            return (StopMark.Hour * (m_PixelWidth - 1) + StopMark.Minute * (m_PixelWidth - 1) / 60) / 24;
        }

        /// <summary>
        /// Ends are included. A wrapping slot covers its start day through SUNDAY plus MONDAY
        /// through its stop day, while any other slot covers the plain range from start day to stop
        /// day, which relies on CalendarPeriodType ordering MONDAY before SUNDAY.
        /// </summary>
        public Boolean IsIncluded(CalendarPeriodType dayType)
        {
            if (this.IsBiWeek)
            {
                if (this.StartMark.DayType <= dayType && dayType <= CalendarPeriodType.SUNDAY)
                    return true;
                if (CalendarPeriodType.MONDAY <= dayType && dayType <= this.StopMark.DayType)
                    return true;
            }
            else // one or none
            {
                if ((this.StartMark.DayType <= dayType) && (dayType <= this.StopMark.DayType))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only days strictly after the start day count here, plus, for a wrapping slot, days up to
        /// its stop day, since those follow the start across the week boundary.
        /// </summary>
        public Boolean IsAfterStartMark(CalendarPeriodType dayType)
        {
            if (m_StartMark.DayType < dayType)
                return true;
            if (IsBiWeek && dayType <= m_StopMark.DayType)
                return true;
            return false;
        }

        /// <summary>
        /// Only days strictly before the stop day count here, plus, for a wrapping slot, days from
        /// its start day on, which precede the stop across the week boundary.
        /// </summary>
        public Boolean IsBeforeStopMark(CalendarPeriodType dayType)
        {
            if (dayType < m_StopMark.DayType)
                return true;
            if (IsBiWeek && m_StartMark.DayType <= dayType)
                return true;
            return false;
        }

        public Boolean IsOverlaping(ULTimeEvent timeEvent)
        {
            // Two wrapping slots both contain the week boundary, so they always overlap.
            if (IsBiWeek && timeEvent.IsBiWeek)
                return true;
            if ((IsBiWeek && timeEvent.IsWeek) || (IsWeek && timeEvent.IsBiWeek))
            {
                if (m_StartMark <= timeEvent.StopMark || m_StopMark >= timeEvent.StartMark) return true;
            }
            else // isDaily or isWeek
            {
                // Bounds are inclusive, so slots that merely touch, one stopping at 10:00 and the
                // next starting at 10:00, count as overlapping.
                if (m_StartMark <= timeEvent.StopMark && m_StopMark >= timeEvent.StartMark)
                    return true;
                // A slot starting at the very start of the week and another ending at the very end
                // meet across the week boundary and are treated as overlapping too.
                if (m_StartMark.IsWeekStart)
                {
                    if (timeEvent.StopMark.IsWeekEnd)
                        return true;
                }
                if (timeEvent.StartMark.IsWeekStart)
                {
                    if (m_StopMark.IsWeekEnd)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tells whether this slot fully contains timeEvent, with bounds inclusive.
        /// </summary>
        public Boolean IsIncluded(ULTimeEvent timeEvent)
        {
            if (IsBiWeek && timeEvent.IsBiWeek)
            {
                if ((m_StartMark <= timeEvent.StartMark) && (timeEvent.StopMark <= m_StopMark))
                    return true;
            }
            else if (IsBiWeek && !timeEvent.IsBiWeek)
            {
                // For a wrapping slot, the other lies inside if it falls in the tail after this
                // start or in the head before this stop.
                if ((m_StartMark <= timeEvent.StartMark) || (timeEvent.StopMark <= m_StopMark))
                    return true;
            }
            else if (!IsBiWeek && timeEvent.IsBiWeek)
            {
                // A non-wrapping slot can only contain a wrapping one if it runs from MONDAY 0:00
                // to SUNDAY 24:00.
                if (m_StartMark.IsWeekStart && m_StopMark.IsWeekEnd)
                    return true;
            }
            else // !IsBiWeek && !timeEvent.IsBiWeek
            {
                if ((m_StartMark <= timeEvent.StartMark) && (timeEvent.StopMark <= m_StopMark))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True when timeEvent lies strictly inside this slot, so removing it would leave a piece
        /// on both sides. Equal bounds do not count, and a non-wrapping slot is never split by a
        /// wrapping one.
        /// </summary>
        public Boolean Split(ULTimeEvent timeEvent)
        {
            if (IsBiWeek && timeEvent.IsBiWeek)
            {
                if ((m_StartMark < timeEvent.StartMark) && (timeEvent.StopMark < m_StopMark))
                    return true;
            }
            else if (!IsBiWeek && timeEvent.IsBiWeek)
            {
                return false;
            }
            else if (IsBiWeek && !timeEvent.IsBiWeek)
            {
                if ((m_StartMark < timeEvent.StartMark) || (timeEvent.StopMark < m_StopMark))
                    return true;
            }
            else // neither is bi week
            {
                if ((m_StartMark < timeEvent.StartMark) && (timeEvent.StopMark < m_StopMark))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Replaces both marks without SetStartStop's IsWeek check, then renormalizes them with
        /// Swap.
        /// </summary>
        internal void SetMarks(ULTimeEventMark startMark, ULTimeEventMark stopMark)
        {
            m_StartMark = startMark;
            m_StopMark = stopMark;
            Swap();
        }

        /// <summary>
        /// Gives the start this slot should have after timeEvent is merged in (subtract false) or
        /// cut out (subtract true). Without overlap, or when no case applies, the current start
        /// comes back; returned marks may be the other event's own instances.
        /// </summary>
        internal ULTimeEventMark NewStartMark(ULTimeEvent timeEvent, Boolean subtract)
        {
            if (IsOverlaping(timeEvent))
            {
                if (!subtract)
                {
                    if (IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StartMark > timeEvent.StartMark)
                            return timeEvent.StartMark;
                    }
                    else if (IsBiWeek && !timeEvent.IsBiWeek)
                    {
                        // A wrapping and a non-wrapping slot that overlap at both ends together
                        // cover the whole week, so the start becomes MONDAY 0:00, and NewStopMark
                        // gives SUNDAY 24:00.
                        if (m_StartMark <= timeEvent.StopMark && m_StopMark >= timeEvent.StartMark)
                            return new ULTimeEventMark(CalendarPeriodType.MONDAY, 0, 0);

                        if (m_StartMark <= timeEvent.StopMark && m_StartMark > timeEvent.StartMark)
                            return timeEvent.StartMark;
                    }
                    else if (!IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StartMark <= timeEvent.StopMark && m_StopMark >= timeEvent.StartMark)
                            return new ULTimeEventMark(CalendarPeriodType.MONDAY, 0, 0);
                        
                        if (m_StartMark <= timeEvent.StopMark)
                            return timeEvent.StartMark;
                        
                        if (m_StartMark > timeEvent.StartMark)
                            return timeEvent.StartMark;
                    }
                    else
                    {
                        // Slots touching across the week boundary: the one ending at week end
                        // comes first, so its start becomes the merged start.
                        if (m_StartMark.IsWeekStart)
                        {
                            if (timeEvent.StopMark.IsWeekEnd)
                                return timeEvent.StartMark;
                        }
                        if (timeEvent.StartMark.IsWeekStart)
                        {
                            if (m_StopMark.IsWeekEnd)
                                return m_StartMark;
                        }

                        // Otherwise the earlier of the two starts wins.
                        if (m_StartMark > timeEvent.StartMark)
                            return timeEvent.StartMark;
                    }
                }
                else //subtract
                {
                    if (IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StartMark > timeEvent.StartMark)
                            return timeEvent.StopMark;
                    }
                    else if (IsBiWeek && !timeEvent.IsBiWeek)
                    {
                        if (m_StartMark < timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                    else if (!IsBiWeek && timeEvent.IsBiWeek) 
                    {
                        if (m_StartMark < timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                    else
                    {
                        // Example: for this slot 08:00–17:00 with 06:00–10:00 removed, the start
                        // lies inside the removed slot and moves to 10:00, while the stop stays
                        // 17:00.
                        if (timeEvent.StartMark <= m_StartMark && m_StartMark <= timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                }
            }
            return m_StartMark;
        }

        /// <summary>
        /// Counterpart of NewStartMark for the stop. Merging keeps the later stop, or SUNDAY 24:00
        /// when the union covers the whole week; subtracting pulls the stop back to the removed
        /// slot's start when that slot reaches over it.
        /// </summary>
        internal ULTimeEventMark NewStopMark(ULTimeEvent timeEvent, Boolean subtract)
        {
            if (IsOverlaping(timeEvent))
            {
                if (!subtract)
                {
                    if (IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StopMark < timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                    else if (IsBiWeek && !timeEvent.IsBiWeek)
                    {
                        if (m_StartMark <= timeEvent.StopMark && m_StopMark >= timeEvent.StartMark)
                            return new ULTimeEventMark(CalendarPeriodType.SUNDAY, 24, 00);

                        if (m_StartMark <= timeEvent.StopMark)
                            return m_StopMark;
                        
                        if (m_StopMark < timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                    else if (!IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StartMark <= timeEvent.StopMark && m_StopMark >= timeEvent.StartMark)
                            return new ULTimeEventMark(CalendarPeriodType.SUNDAY, 24, 00);

                        if (m_StartMark <= timeEvent.StopMark)
                        {
                            if (m_StopMark < timeEvent.StopMark)
                                return timeEvent.StopMark;
                        }
                        else
                        {
                            return timeEvent.StopMark;
                        }
                    }
                    else
                    {
                        // Slots touching across the week boundary: the one starting at week start
                        // comes last, so its stop becomes the merged stop.
                        if (m_StartMark.IsWeekStart)
                        {
                            if (timeEvent.StopMark.IsWeekEnd)
                                return m_StopMark;
                        }
                        if (timeEvent.StartMark.IsWeekStart)
                        {
                            if (m_StopMark.IsWeekEnd)
                                return timeEvent.StopMark;
                        }

                        // Otherwise the later of the two stops wins.
                        if (m_StopMark < timeEvent.StopMark)
                            return timeEvent.StopMark;
                    }
                }
                else //subtract
                {
                    if (IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StopMark <= timeEvent.StopMark)
                            return timeEvent.StartMark;
                    }
                    else if (IsBiWeek && !timeEvent.IsBiWeek)
                    {
                        // The removed slot reaches into the part before this slot's stop, also
                        // when it cuts the part after its start as well.
                        if (m_StopMark > timeEvent.StartMark)
                            return timeEvent.StartMark;
                    }
                    else if (!IsBiWeek && timeEvent.IsBiWeek)
                    {
                        if (m_StartMark > timeEvent.StopMark)
                            return timeEvent.StartMark;
                    }
                    else
                    {
                        // Example: for this slot 08:00–17:00 with 15:00–18:00 removed, the stop
                        // lies inside the removed slot and becomes 15:00.
                        if (timeEvent.StartMark <= m_StopMark && m_StopMark <= timeEvent.StopMark)
                            return timeEvent.StartMark;
                    }
                }
            }
            return m_StopMark;
        }
        #endregion


        #region private member functions
        /// <summary>
        /// Replaces the start with its GetNextMidnight form and the stop with its
        /// GetPreviousMidnight form.
        /// </summary>
        private void Swap()
        {
            m_StartMark = m_StartMark.GetNextMidnight;
            m_StopMark = m_StopMark.GetPreviousMidnight;
        }

        /// <summary>
        /// Returns false without changing any field when one mark is a week mark and the other is
        /// not. For AllTime only hour and minute are written, so the days stay; those writes go
        /// through the fields, which the constructors have already pointed at the given marks.
        /// </summary>
        private bool SetStartStop(ULTimeEventMark startMark, ULTimeEventMark stopMark)
        {
            if (startMark.IsWeek != stopMark.IsWeek)
            {
                return false;
            }

            if (m_EventType == TimeEventType.AllTime)
            {
                // assign extremes: 0:00 to 24:00
                m_StartMark.Hour = m_StartMark.Minute = 0;
                m_StopMark.Hour = 24;
                m_StopMark.Minute = 0;
            }
            else
            {
                m_StartMark = startMark;
                m_StopMark = stopMark;
            }
            return true;
        }
        #endregion

        #region public static functions
        /// <summary>
        /// Keeps only hour and minute on the fixed date 1 January of year 1, dropping seconds and
        /// the original date, so such values compare by time of day alone.
        /// </summary>
        public static DateTime CopyTime(DateTime source)
        {
            return new DateTime(1, 1, 1, source.Hour, source.Minute, 0);
        }

        /// <summary>
        /// Places the time on the given day of January in year 1; DateTime's constructor throws
        /// ArgumentOutOfRangeException for a day outside 1 to 31.
        /// </summary>
        public static DateTime SetDay(DateTime time, Int32 day)
        {
            return new DateTime(1, 1, day, time.Hour, time.Minute, 0);
        }
        #endregion

        #region operators
        /// <summary>
        /// Routes to the static Equals, so == compares marks, with null handling, instead of
        /// references.
        /// </summary>
        public static Boolean operator ==(ULTimeEvent ute1, ULTimeEvent ute2)
        {
            return Equals(ute1, ute2);
        }

        public static Boolean operator !=(ULTimeEvent ute1, ULTimeEvent ute2)
        {
            return !Equals(ute1, ute2);
        }
        #endregion
    }
}
