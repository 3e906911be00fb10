/*
 * Builds T-SQL text for dates and times: a quoted literal for a DateTime, CONVERT style 108 to
 * read a column's time as hh:mi:ss text, and date-part function calls. The date-part calls come
 * from a template table filled once in the static constructor. It also maps a date-part operator
 * to its plain comparison operator.
 */
namespace Syvoto.SharedLibrary.Data.Sql
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using Syvoto.SharedLibrary.TypeExtensions;

    public static class SqlFunctions
    {
        #region [ data members ]

        /// <summary>
        /// Templates with a {0} slot for a column or a literal; a DatePart not listed here throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<DatePart, string> m_functions;

        #endregion

        #region [ constructors ]

        static SqlFunctions()
        {
            m_functions = new Dictionary<DatePart, string>();
            m_functions.Add(DatePart.Year, "YEAR({0})");
            m_functions.Add(DatePart.Month, "MONTH({0})");
            m_functions.Add(DatePart.Day, "DAY({0})");
            m_functions.Add(DatePart.Week, "DATEPART(WEEK, {0})");
            m_functions.Add(DatePart.Hour, "DATEPART(hh, {0})");
            m_functions.Add(DatePart.Minute, "DATEPART(mi, {0})");
            m_functions.Add(DatePart.Second, "DATEPART(ss, {0})");
            m_functions.Add(DatePart.Millisecond, "DATEPART(ms,{0})");
        }

        #endregion

        #region [ functions ]

        #region [ --( sql conversion )-- ]

        /// <summary>
        /// Years before 1800 are replaced through DatetimeExtensions.GetMinValueDb, keeping the
        /// hour, minute and second. Year, month, day, minutes and seconds are zero-padded, but the
        /// hour is not, so nine o'clock is written as 9.
        /// </summary>
        public static string GetSqlConversion(DateTime DateValue)
        {
            if (DateValue.Year < 1800)
            {
                DateValue = DatetimeExtensions.GetMinValueDb(DateValue.Hour, DateValue.Minute, DateValue.Second);
            }

            return string.Format("'{0:d4}-{1:d2}-{2:d2} {3}:{4:d2}:{5:d2}'",
                                 DateValue.Year, DateValue.Month, DateValue.Day,
                                 DateValue.Hour, DateValue.Minute, DateValue.Second);
        }

        #endregion

        #region Sql compare between support methods

        public static string GetTimePart(string column)
        {
            return String.Format("CONVERT(char, {0}, 108)", column);
        }

        #endregion

        #region Sql DATE PART

        public static string CompareDatePart(DateTime date, DatePart part)
        {
            var datevalue = SqlFunctions.GetSqlConversion(date);
            return String.Format(m_functions[part], datevalue);
        }

        /// <summary>
        /// Example: column Created with DatePart.Month gives "MONTH(Created)".
        /// </summary>
        public static string CompareDatePart(string column, DatePart part)
        {
            return String.Format(m_functions[part], column);
        }

        /// <summary>
        /// Subtracts the fixed offset 65280 from the operator's numeric value to get the plain
        /// operator. The mapping therefore depends on the SqlOperator values keeping that spacing.
        /// </summary>
        public static SqlOperatorInfo GetDatePartBinaryOperator(SqlOperator op)
        {
            var intValue = (UInt32)op;
            return new SqlOperatorInfo((SqlOperator)(intValue - 65280u));
        }

        #endregion

        #endregion
    }
}
