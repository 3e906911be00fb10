using System;
using System.Globalization;

namespace Syvoto.SharedLibrary.Sql
{
    /// <summary>
    /// Writes .NET values as T-SQL literals for the SQL text the data layer builds: strings are
    /// quoted (embedded quotes doubled), dates are written in the language-neutral ISO form.
    /// </summary>
    public static class SqlFormatting
    {
        /// <summary>
        /// The T between date and time lets SQL Server read the literal the same under any language
        /// or DATEFORMAT setting. Three fraction digits keep milliseconds and drop finer ticks.
        /// </summary>
        private const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss.fff";

        /// <summary>
        /// The date and time as a quoted SQL literal, e.g. '2024-01-31T14:05:09.000'.
        /// </summary>
        public static string NormalizeDateTimeToSqlString(this DateTime value)
        {
            return "'" + value.ToString(DateTimeFormat, CultureInfo.InvariantCulture) + "'";
        }

        /// <summary>
        /// Writes one value as a T-SQL literal. Null and DBNull both give NULL.
        /// </summary>
        public static string FormatValue(object value)
        {
            if (value == null || value is DBNull)
            {
                return "NULL";
            }

            switch (value)
            {
                case string text:
                    // N makes a Unicode literal, and quotes are doubled, so O'Brien gives
                    // N'O''Brien'.
                    return "N'" + text.Replace("'", "''") + "'";
                case char character:
                    return "N'" + (character == '\'' ? "''" : character.ToString()) + "'";
                case bool flag:
                    return flag ? "1" : "0";
                case DateTime dateTime:
                    return NormalizeDateTimeToSqlString(dateTime);
                case Guid guid:
                    return "'" + guid.ToString() + "'";
                case byte[] bytes:
                    // Writes a hex literal: { 0x0A, 0xFF } gives 0x0AFF, and an empty array gives
                    // 0x.
                    return "0x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
                // Must stay before the number case. Enums are IFormattable and report their
                // underlying type code, so there they would be written by name.
                case Enum enumValue:
                    // A ulong-based enum value above long.MaxValue makes Convert.ToInt64 throw
                    // OverflowException.
                    return Convert.ToInt64(enumValue, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
                case IFormattable formattable when IsNumber(value):
                    // The invariant culture keeps '.' as the decimal separator, so 1.5 is never
                    // written as 1,5.
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    // Any other value becomes quoted text from ToString() in the current culture.
                    return "N'" + value.ToString().Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Only the built-in numeric types count. Other IFormattable values, such as TimeSpan, fall
        /// through to quoted text.
        /// </summary>
        private static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
