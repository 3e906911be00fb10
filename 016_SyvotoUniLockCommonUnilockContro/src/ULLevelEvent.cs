/*
 * Holds one security-level interval: start and stop time marks, a SecurityLevelType, an index, an
 * event attribute and a pixel width. CompareTo and Equals look only at the start mark, stop mark
 * and level. StartX and StopX turn the hour and minute of a mark into an x offset within
 * PixelWidth, and EventYPos turns a level into a y offset within a given height. The default and
 * internal constructors give both marks the same initial value; the copy constructor builds each
 * mark anew from the source's marks.
 */
using System;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    //  ULLevelEvent represents a LevelEvent (from SecurityA4Day) with an index to its place
    //  in the Font that it corresponds to and its size and extact times.
    public class ULLevelEvent : IComparable
    {
        ULTimeEventMark m_StartMark, m_StopMark;

        public int Index { get; set; }
        private int m_PixelWidth;
        public TimeEventAttribute EventAttribute { get; set; }
        private SecurityLevelType m_SecurityLevel;

        // Creates an empty ULLevelEvent
        public ULLevelEvent()
        {
            Index = -1;
            // Default width; StartX and StopX map a day onto PixelWidth - 1 pixels, which is 96
            // here.
            m_PixelWidth = 97;
            EventAttribute = TimeEventAttribute.None;
            m_SecurityLevel = 0;
            m_StopMark = m_StartMark = new ULTimeEventMark();
        }

        // Creates a ULLevelEvent out of a given ULTimeEvent and level
        internal ULLevelEvent(ULTimeEventMark startMark, SecurityLevelType level)
        {
            Index = -1;
            m_PixelWidth = 97;
            EventAttribute = TimeEventAttribute.None;
            m_SecurityLevel = level;
            m_StartMark = m_StopMark = startMark;
        }

        public ULLevelEvent(ULLevelEvent levelEvent)
        {
            // Copies every field, including Index, PixelWidth and EventAttribute, even though
            // equality ignores them.
            Index = levelEvent.Index;
            m_PixelWidth = levelEvent.PixelWidth;
            EventAttribute = levelEvent.EventAttribute;
            m_SecurityLevel = levelEvent.SecurityLevel;
            m_StartMark = new ULTimeEventMark(levelEvent.StartMark);
            m_StopMark = new ULTimeEventMark(levelEvent.StopMark);
        }

        public int PixelWidth
        {
            get { return m_PixelWidth; }
            set { m_PixelWidth = value; }
        }

        public SecurityLevelType SecurityLevel
        {
            get { return m_SecurityLevel; }
            set { m_SecurityLevel = value; }
        }

        internal ULTimeEventMark StartMark
        {
            get { return m_StartMark; }
            set { m_StartMark = value; }
        }

        public int StartDay
        {
            get { return m_StartMark.Day; }
            set { m_StartMark.Day = value; }
        }

        public int StartHour
        {
            get { return m_StartMark.Hour; }
            set { m_StartMark.Hour = value; }
        }

        public int StartMinute
        {
            get { return m_StartMark.Minute; }
            set { m_StartMark.Minute = value; }
        }

        internal ULTimeEventMark StopMark
        {
            get { return m_StopMark; }
            set { m_StopMark = value; }
        }

        public int StopDay
        {
            get { return m_StopMark.Day; }
            set { m_StopMark.Day = value; }
        }

        public int StopHour
        {
            get { return m_StopMark.Hour; }
            set { m_StopMark.Hour = value; }
        }

        public int StopMinute
        {
            get { return m_StopMark.Minute; }
            set { m_StopMark.Minute = value; }
        }

        /// <summary>
        /// Taken from the start mark only.
        /// </summary>
        public bool IsWeek { get { return m_StartMark.IsWeek; } }

        /// <summary>
        /// Orders by start mark, then stop mark, then level. Returns 1 if this event comes later,
        /// -1 if it comes earlier, and 0 if all three match.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Any other type, including null, makes this throw ArgumentException instead of
            // returning a value.
            if (obj is ULLevelEvent)
            {
                ULLevelEvent ule = (ULLevelEvent)obj;
                if (m_StartMark > ule.StartMark)
                {
                    return 1;
                }
                if (m_StartMark < ule.StartMark)
                {
                    return -1;
                }
                if (m_StopMark > ule.StopMark)
                {
                    return 1;
                }
                if (m_StopMark < ule.StopMark)
                {
                    return -1;
                }
                if (m_SecurityLevel > ule.SecurityLevel)
                {
                    return 1;
                }
                if (m_SecurityLevel < ule.SecurityLevel)
                {
                    return -1;
                }
                return 0;
            }
            throw new ArgumentException("object is not a ULLevelEvent");
        }

        /// <summary>
        /// Hides object.Equals(object, object). Two nulls are equal, and a null first argument with
        /// a non-null second is not; ReferenceEquals keeps the == operator from calling itself.
        /// </summary>
        public static new bool Equals(ULLevelEvent ule1, ULLevelEvent ule2)
        {
            return ReferenceEquals(ule1, ule2) || (!ReferenceEquals(ule1, null) && ule1.Equals(ule2));
        }

        public bool Equals(ULLevelEvent other)
        {
            if (ReferenceEquals(other, null))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // These calls resolve to the static object.Equals, so mark comparison uses
            // ULTimeEventMark's own Equals.
            if (!Equals(m_StartMark, other.StartMark))
                return false;

            if (!Equals(m_StopMark, other.StopMark))
                return false;

            if (!Equals(m_SecurityLevel, other.SecurityLevel))
                return false;

            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ULLevelEvent);
        }

        public override int GetHashCode()
        {
            // Uses only the level, which equal events always share; events that differ only in
            // their marks get the same hash.
            return m_SecurityLevel.GetHashCode();
        }

        public int StartX()
        {
            // Integer arithmetic, and Day is ignored. Example with width 97: 06:30 gives (6*96 +
            // 30*96/60)/24 = (576 + 48)/24 = 26, and 23:59 gives (2208 + 94)/24 = 95.
            return (m_StartMark.Hour * (m_PixelWidth - 1) + m_StartMark.Minute * (m_PixelWidth - 1) / 60) / 24;
        }

        public int StopX()
        {
            // Same formula as StartX, applied to the stop mark; a stop on a later day maps into
            // the same 0 to 95 range.
            return (m_StopMark.Hour * (m_PixelWidth - 1) + m_StopMark.Minute * (m_PixelWidth - 1) / 60) / 24;
        }

        internal void SetMarks(ULTimeEventMark startMark, ULTimeEventMark stopMark)
        {
            m_StartMark = startMark;
            m_StopMark = stopMark;
        }

        public static DateTime CopyTime(DateTime source)
        {
            // Keeps only the hour and minute on the date 1 January of year 1, with seconds
            // dropped, so times compare by time of day only.
            return new DateTime(1, 1, 1, source.Hour, source.Minute, 0);
        }

        public static DateTime SetDay(DateTime time, int day)
        {
            // The date is January of year 1, so a day outside 1 to 31 makes the DateTime
            // constructor throw ArgumentOutOfRangeException.
            return new DateTime(1, 1, day, time.Hour, time.Minute, 0);
        }

        /// <summary>
        /// Finds the right place on the y axis in the level field depending on the SecurityLevelType.
        /// </summary>
        /// <param name="securityLevel"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public static int EventYPos(SecurityLevelType securityLevel, int height)
        {
            int span;
            switch (securityLevel)
            {
                case SecurityLevelType.DoNotProcess:
                    span = 16;
                    break;
                case SecurityLevelType.NotProcessed:
                    span = 14;
                    break;
                case SecurityLevelType.NoLock:
                    span = 13;
                    break;
                case SecurityLevelType.NoLockHomePosition:
                    span = 12;
                    break;
                case SecurityLevelType.UnLock:
                    span = 10;
                    break;
                case SecurityLevelType.UnLockHomePosition:
                    span = 9;
                    break;
                case SecurityLevelType.UnLockHomePositionOpenOnly:
                    span = 8;
                    break;
                case SecurityLevelType.LockAlarm:
                    span = 6;
                    break;
                case SecurityLevelType.LockAlarmNoLockHomePosition:
                    span = 5;
                    break;
                case SecurityLevelType.LockAlarmOpenOnly:
                    span = 4;
                    break;
                case SecurityLevelType.DisArmed:
                    span = 2;
                    break;
                case SecurityLevelType.DisArmedOpenOnly:
                    span = 1;
                    break;
                default:
                    span = 17;
                    break;
            }
            // The span is scaled against 18 steps of height - 2, plus one pixel. Example with
            // height 20: DoNotProcess gives 16*18/18 + 1 = 17, DisArmedOpenOnly gives 2, and any
            // unlisted level gives 18.
            return (span * (height - 2) / 18) + 1;
        }

        public static bool operator ==(ULLevelEvent ule1, ULLevelEvent ule2)
        {
            // Goes through the static Equals above, so comparing with null is allowed and never
            // throws.
            return Equals(ule1, ule2);
        }

        public static bool operator !=(ULLevelEvent ule1, ULLevelEvent ule2)
        {
            return !Equals(ule1, ule2);
        }
    }
}
