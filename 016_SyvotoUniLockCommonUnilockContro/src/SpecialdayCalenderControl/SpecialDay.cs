using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
namespace Syvoto.UniLock.Common.UnilockControls.SpecialdayCalenderControl
{
    public class SpecialDay : IEquatable<SpecialDay>, ICloneable
    {
        #region private variables
        private DateTime m_SpecialDayDate;
        private TimeSpan m_TheSpan;
        /// <summary>
        /// The copy is rebuilt from start, period type and lock type only, and gets its own new day
        /// code instead of sharing this one's.
        /// </summary>
        private SpecialDay(SpecialDay source)
            : this(source.StartTime, source.EndTime, source.PeriodType, source.LockedType)
        {
        }
        #endregion

        #region public properties
        /// <summary>
        /// Returns true if the SpecialDay constructor succeeded
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// The start time of the special day
        /// </summary>
        public DateTime StartTime { get { return m_SpecialDayDate; } }

        /// <summary>
        /// The end time of the special day
        /// </summary>
        public DateTime EndTime { get { return m_SpecialDayDate + m_TheSpan; } }

        /// <summary>
        /// The period type of the special day(Service period or normal period)
        /// </summary>
        public CalendarPeriodType PeriodType { get { return m_SpecialDayCode.PeriodType; } }

        //The locked type of the special day(Locked or unlocked)
        public CalendarPeriodLockedType LockedType { get { return m_SpecialDayCode.LockType; } }

        /// <summary>
        /// Indicates whether this record is editable or not
        /// </summary>
        public bool IsLocked { get { return m_SpecialDayCode.IsLocked; } }

        internal SpecialDayCode DayCode
        { 
            get
            {
                return m_SpecialDayCode;
            }
            set
            {
                SetCode(value);
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Static object.Equals returns true when both are null and false when only one is, then
        /// calls Equals(object), so this does not recurse.
        /// </summary>
        public static bool operator ==(SpecialDay a, SpecialDay b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(SpecialDay a, SpecialDay b)
        {
            return !Equals(a, b);
        }

        /// <summary>
        /// Entries match on lock state, display symbol and start date only. End time is always
        /// start plus 24 hours, so it adds nothing.
        /// </summary>
        public bool Equals(SpecialDay other)
        {
            if (ReferenceEquals(other, null))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            if (IsLocked != other.IsLocked)
                return false;
            if (GetSymbol() != other.GetSymbol())
                return false;
            if (StartTime != other.StartTime)
                return false;
            return true;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SpecialDay);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = StartTime.GetHashCode();
                hash = (hash * 397) ^ GetSymbol().GetHashCode();
                hash = (hash * 397) ^ IsLocked.GetHashCode();
                return hash;
            }
        }

        public Object Clone()
        {
            return new SpecialDay(this);
        }
        #endregion
        #region constructors
        public SpecialDay(DateTime start, DateTime end, CalendarPeriodType cdtype, CalendarPeriodLockedType cpltype)
        {
            //REM **** Validation is mandatory because DateTime constructor
            //REM      doesn't impose any known precondition at the other end.
            Validate(start.Year, start.Month, start.Day);
            m_SpecialDayCode.PeriodType = cdtype;
            m_SpecialDayCode.LockType = cpltype;
        }
        #endregion

        #region private methods

        /// <summary>
        /// Builds the date from its parts, so any time of day is dropped. The span is always 24
        /// hours: a start at 14:30 gives 00:00 that day to 00:00 the next.
        /// </summary>
        private void Validate(int year, int month, int day)
        {
            try
            {
                m_SpecialDayDate = new DateTime(year, month, day, 0, 0, 0);
                m_TheSpan = new TimeSpan(24,0,0);
                //REM **** Signals that we have a valid special day
                IsValid = true;
            }
            catch (ArgumentException ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("ArgumentException  {0}", false, 2, ex.ToString()));
                //REM **** Signals that something is wrong with data
                IsValid = false;
            }
        }

        private void SetCode(SpecialDayCode code)
        {
            m_SpecialDayCode = code;
        }
        //this is the character that representing the certain day, This symbol will be displayed on the calendar.
        private char GetSymbol()
        {
            return m_SpecialDayCode.Symbol;
        }
       
        #endregion
        #region private members

        /// <summary>
        /// Field initializers run before the constructor body, so the code object exists when the
        /// constructor sets PeriodType and LockType.
        /// </summary>
        private SpecialDayCode m_SpecialDayCode = new SpecialDayCode();
        #endregion
    }
}
