/*
 * Holds one calendar day's code both as a single-character symbol and as a CalendarPeriodType,
 * keeping the two in step, together with a lock state. Setting either property normalizes the
 * symbol, derives the other value through a switch, then reapplies the current lock type. The lock
 * type is forced to NotLocked unless the day is a weekday or a special day. Symbols are compared
 * after masking: digits with every bit above the low seven cleared, letters with bit 0x20 also
 * cleared, so 'a' to 'f' read as 'A' to 'F'. Static helpers let callers check a raw character
 * before assigning it.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls.SpecialdayCalenderControl
{
    internal class SpecialDayCode
    {
        /// <summary>
        /// ValidatesLocked(char) tests for this symbol, but IsValid rejects it and SetSymbol never
        /// stores it.
        /// </summary>
        public const char SymbolFixedDay = '_';
        public const char SymbolNormalDay = '.';
        public const char SymbolMonday = '1';
        public const char SymbolTuesday = '2';
        public const char SymbolWednesday = '3';
        public const char SymbolThursday = '4';
        public const char SymbolFriday = '5';
        public const char SymbolSaturday = '6';
        public const char SymbolSunday = '7';
        public const char SymbolSpecialDayA = 'A';
        public const char SymbolSpecialDayB = 'B';
        public const char SymbolSpecialDayC = 'C';
        public const char SymbolSpecialDayD = 'D';
        public const char SymbolSpecialDayE = 'E';
        public const char SymbolSpecialDayF = 'F';
        /// <summary>
        /// Accepted as input for a normal day but always stored as '.'.
        /// </summary>
        private const char SymbolNormalDayAlternative = '0';

        /// <summary>
        /// Keeps the low seven bits; for example, 0xB1 becomes 0x31, which is '1'.
        /// </summary>
        private const int ToBasicAsciiMask = 0x7f;
        /// <summary>
        /// Also clears bit 0x20, so 'c' (0x63) becomes 'C' (0x43).
        /// </summary>
        private const int ToBasicAsciiUpperMask = 0x5f;

        /// <summary>
        /// Only '.', '1' to '7' or 'A' to 'F' are ever stored here, because SetSymbol writes
        /// nothing else.
        /// </summary>
        private char m_Symbol = SymbolNormalDay;
        private CalendarPeriodType m_PeriodType;
        /// <summary>
        /// Starts as NotLocked and stays so while the period type is neither a weekday nor a
        /// special day.
        /// </summary>
        private CalendarPeriodLockedType m_LockType = CalendarPeriodLockedType.NotLocked;

        #region Properties
        public char Symbol
        {
            get { return m_Symbol; }
            // An unrecognized symbol leaves the stored symbol as it was, and the period type is
            // then derived again from that kept symbol.
            set { SetPeriodType(value); }
        }
        public CalendarPeriodType PeriodType
        {
            get { return m_PeriodType; }
            // Any value outside the weekday and special-day cases stores the symbol '.', while the
            // period type keeps the value given.
            set { SetPeriodType(value); }
        }
        public bool IsWeekDay
        {
            get { return ValidatesWeekDay(m_PeriodType); }
        }
        public bool IsSpecialDay
        {
            get { return ValidatesSpecialDay(m_PeriodType); }
        }
        public CalendarPeriodLockedType LockType
        {
            set { SetLockType(value); }
            get { return m_LockType; }
        }
        public bool IsLocked
        {
            get { return ValidatesLocked(m_LockType); }
        }
        public bool IsGrayed
        {
            // True only for special-day symbols when fictive special days are not allowed. 'A' to
            // 'F' sort above '7', while '.' and the digits do not.
            get { return m_Symbol > SymbolSunday && !SDParam.CanUseFictiveSpecialDays; }
        }
        #endregion

        public static bool ValidatesLocked(char symbol)
        {
            return symbol == SymbolFixedDay;
        }

        /// <summary>
        /// Checks a raw character with the same masking that SetSymbol uses, so 'a', or a digit
        /// with its high bit set, counts as valid.
        /// </summary>
        public static bool IsValid(char symbol)
        {
            if (ValidatesNormalDay(symbol)) return true;
            if (ValidatesWeekDay(symbol)) return true;
            if (ValidatesSpecialDay(symbol)) return true;

            return false;
        }

        private static bool ValidatesLocked(CalendarPeriodLockedType lockType)
        {
            return lockType == CalendarPeriodLockedType.Locked;
        }

        private static bool ValidatesNormalDay(char symbol)
        {
            return symbol == SymbolNormalDay || symbol == SymbolNormalDayAlternative;
        }

        private static bool ValidatesWeekDay(char symbol)
        {
            // Range check over '1' to '7' after masking; for example, 0xB3 reads as '3'.
            char unlocked = BlankBit(symbol, ToBasicAsciiMask);
            return (unlocked >= SymbolMonday && unlocked <= SymbolSunday);
        }
        private static bool ValidatesWeekDay(CalendarPeriodType periodType)
        {
            // Treats every enum value from Monday through Sunday inclusive as a weekday.
            return periodType >= CalendarPeriodType.Monday && periodType <= CalendarPeriodType.Sunday;
        }

        private static bool ValidatesSpecialDay(char symbol)
        {
            // For example, 'e' (0x65) masked with 0x5F gives 0x45, which is 'E' and falls in
            // range.
            char unlocked = BlankBit(symbol, ToBasicAsciiUpperMask);
            return (unlocked >= SymbolSpecialDayA && unlocked <= SymbolSpecialDayF);
        }
        private static bool ValidatesSpecialDay(CalendarPeriodType periodType)
        {
            // Treats every enum value from SpecialDayA through SpecialDayF inclusive as a special
            // day.
            return periodType >= CalendarPeriodType.SpecialDayA && periodType <= CalendarPeriodType.SpecialDayF;
        }

        private static char BlankBit(char symbol, int mask)
        {
            return (char)(symbol & mask);
        }

        private void SetPeriodType(CalendarPeriodType periodType)
        {
            m_PeriodType = periodType;
            switch (m_PeriodType)
            {
                case CalendarPeriodType.Monday:
                    SetSymbol(SymbolMonday);
                    break;
                case CalendarPeriodType.Tuesday:
                    SetSymbol(SymbolTuesday);
                    break;
                case CalendarPeriodType.Wednesday:
                    SetSymbol(SymbolWednesday);
                    break;
                case CalendarPeriodType.Thursday:
                    SetSymbol(SymbolThursday);
                    break;
                case CalendarPeriodType.Friday:
                    SetSymbol(SymbolFriday);
                    break;
                case CalendarPeriodType.Saturday:
                    SetSymbol(SymbolSaturday);
                    break;
                case CalendarPeriodType.Sunday:
                    SetSymbol(SymbolSunday);
                    break;
                case CalendarPeriodType.SpecialDayA:
                    SetSymbol(SymbolSpecialDayA);
                    break;
                case CalendarPeriodType.SpecialDayB:
                    SetSymbol(SymbolSpecialDayB);
                    break;
                case CalendarPeriodType.SpecialDayC:
                    SetSymbol(SymbolSpecialDayC);
                    break;
                case CalendarPeriodType.SpecialDayD:
                    SetSymbol(SymbolSpecialDayD);
                    break;
                case CalendarPeriodType.SpecialDayE:
                    SetSymbol(SymbolSpecialDayE);
                    break;
                case CalendarPeriodType.SpecialDayF:
                    SetSymbol(SymbolSpecialDayF);
                    break;
                default:                    
                   SetSymbol(SymbolNormalDay);
                    break;
            }

            // Reapplying the lock after the type changes clears it when the new type is not a
            // weekday or special day.
            SetLockType(m_LockType);
        }
        private void SetPeriodType(char symbol)
        {
            SetSymbol(symbol);
            // Switches on the stored, normalized symbol, so a lower-case letter or a masked digit
            // maps the same way as its basic form.
            switch (m_Symbol)
            {
                case SymbolMonday:
                    m_PeriodType = CalendarPeriodType.Monday;
                    break;
                case SymbolTuesday:
                    m_PeriodType = CalendarPeriodType.Tuesday;
                    break;
                case SymbolWednesday:
                    m_PeriodType = CalendarPeriodType.Wednesday;
                    break;
                case SymbolThursday:
                    m_PeriodType = CalendarPeriodType.Thursday;
                    break;
                case SymbolFriday:
                    m_PeriodType = CalendarPeriodType.Friday;
                    break;
                case SymbolSaturday:
                    m_PeriodType = CalendarPeriodType.Saturday;
                    break;
                case SymbolSunday:
                    m_PeriodType = CalendarPeriodType.Sunday;
                    break;
                case SymbolSpecialDayA:
                    m_PeriodType = CalendarPeriodType.SpecialDayA;
                    break;
                case SymbolSpecialDayB:
                    m_PeriodType = CalendarPeriodType.SpecialDayB;
                    break;
                case SymbolSpecialDayC:
                    m_PeriodType = CalendarPeriodType.SpecialDayC;
                    break;
                case SymbolSpecialDayD:
                    m_PeriodType = CalendarPeriodType.SpecialDayD;
                    break;
                case SymbolSpecialDayE:
                    m_PeriodType = CalendarPeriodType.SpecialDayE;
                    break;
                case SymbolSpecialDayF:
                    m_PeriodType = CalendarPeriodType.SpecialDayF;
                    break;
                default:
                    // A stored '.' lands here and maps to NormalDay.
                    m_PeriodType = CalendarPeriodType.NormalDay;
                    break;
            }

            SetLockType(m_LockType);
        }

        private void SetSymbol(char symbol)
        {
            // Checks a normal day first, then a weekday, then a special day; a character that
            // matches none of them leaves m_Symbol unchanged.
            if (ValidatesNormalDay(symbol)) m_Symbol = SymbolNormalDay;
            else
            {
                if (ValidatesWeekDay(symbol))
                {
                    m_Symbol = BlankBit(symbol, ToBasicAsciiMask);
                }
                else
                {
                    if (ValidatesSpecialDay(symbol))
                    {
                        m_Symbol = BlankBit(symbol, ToBasicAsciiUpperMask);
                    }
                }
            }
        }

        private void SetLockType(CalendarPeriodLockedType lockType)
        {
            // Only weekdays and special days keep the requested lock; any other period type
            // becomes NotLocked, whatever the argument.
            m_LockType = (!ValidatesWeekDay(m_PeriodType) && !ValidatesSpecialDay(m_PeriodType))
                ? CalendarPeriodLockedType.NotLocked
                : lockType;
        }
    }
}
