using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary.Conversion;

namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Class: enum extensions
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// The name of the enum value (null for a value without a name).
        /// </summary>
        public static string GetName(this Enum value)
        {
            return Enum.GetName(value.GetType(), value);
        }

        /// <summary>
        /// Whether all bits of the flag are set in the value (a zero flag always matches).
        /// </summary>
        public static bool HasValue(this Enum value, Enum flag)
        {
            return value.HasFlag(flag);
        }

        /// <summary>
        /// All values of the enum, in order.
        /// </summary>
        public static List<T> EnumCollection<T>() where T : struct
        {
            return Enum.GetValues(typeof(T)).Cast<T>().ToList();
        }

        /// <summary>
        /// The enum values of the numbers.
        /// </summary>
        public static List<T> Enums<T>(IEnumerable<int> values) where T : struct
        {
            return (values ?? Enumerable.Empty<int>()).Select(v => (T)Enum.ToObject(typeof(T), v)).ToList();
        }

        /// <summary>
        /// Reads an enum value from its name (any case) or its number, boxed or as text. Only
        /// defined values (or combinations of a [Flags] enum) are accepted.
        /// </summary>
        public static bool TryGetParsedEnumValue<T>(this object value, out T result) where T : struct
        {
            result = default(T);
            if (value == null || value is DBNull || !typeof(T).IsEnum)
            {
                return false;
            }

            if (value is T typed)
            {
                result = typed;
                return true;
            }

            object candidate;
            if (value is string text)
            {
                if (!Enum.TryParse(text.Trim(), true, out T parsed))
                {
                    return false;
                }

                candidate = parsed;
            }
            else
            {
                try
                {
                    candidate = Enum.ToObject(typeof(T), Convert.ToInt64(value, CultureInfo.InvariantCulture));
                }
                catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException || ex is ArgumentException)
                {
                    return false;
                }
            }

            if (!Enum.IsDefined(typeof(T), candidate) && !typeof(T).IsDefined(typeof(FlagsAttribute), false))
            {
                return false;
            }

            result = (T)candidate;
            return true;
        }
    }

    /// <summary>
    /// Class: byte and ushort (BCD) extensions
    /// </summary>
    public static class ByteExtensions
    {
        /// <summary>
        /// Binary coded decimal to its value, e.g. 0x42 gives 42.
        /// </summary>
        public static byte BCDToDec(this byte bcd)
        {
            return (byte)((bcd >> 4) * 10 + (bcd & 0x0F));
        }

        /// <summary>
        /// A value 0-99 as binary coded decimal, e.g. 42 gives 0x42.
        /// </summary>
        public static byte DecToBCD(this byte value)
        {
            return (byte)(((value / 10) << 4) | (value % 10));
        }

        /// <summary>
        /// Four BCD digits to their value, e.g. 0x1234 gives 1234.
        /// </summary>
        public static ushort BCDToDec(this ushort bcd)
        {
            return (ushort)(((byte)(bcd >> 8)).BCDToDec() * 100 + ((byte)bcd).BCDToDec());
        }

        /// <summary>
        /// Most significant byte first.
        /// </summary>
        public static byte[] ToBigEndian(this ushort value)
        {
            return new[] { (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Most significant byte first.
        /// </summary>
        public static byte[] ToBigEndian(this uint value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Most significant byte first.
        /// </summary>
        public static byte[] ToBigEndian(this ulong value)
        {
            return ((uint)(value >> 32)).ToBigEndian().Concat(((uint)value).ToBigEndian()).ToArray();
        }

        /// <summary>
        /// The first maxLength bytes as hex text; a negative maxLength gives them all.
        /// </summary>
        public static string ToHexString(this byte[] data, int maxLength)
        {
            return data == null || maxLength < 0 || maxLength >= data.Length ? data.ToHexString() : data.Take(maxLength).ToHexString();
        }

        public static string ToHexString(this byte[] data)
        {
            return data == null ? string.Empty : HexStringConverter.ToHexString(data);
        }

        /// <summary>
        /// The bytes as text in the system's ANSI code page.
        /// </summary>
        public static string ToAnsiString(this byte[] data)
        {
            return data == null ? string.Empty : Encoding.Default.GetString(data);
        }

        public static string ToHexString(this IEnumerable<byte> data)
        {
            return data == null ? string.Empty : HexStringConverter.ToHexString(data.ToArray());
        }

        public static string ToAnsiString(this IEnumerable<byte> data)
        {
            return data == null ? string.Empty : Encoding.Default.GetString(data.ToArray());
        }
    }

    /// <summary>
    /// Class: integer extensions
    /// </summary>
    public static class IntExtensions
    {
        /// <summary>
        /// E.g. 0x0000ABCD (at least eight hex digits).
        /// </summary>
        public static string ToHex(this long value)
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X8}", value);
        }

        public static string ToHex(this int value)
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X8}", value);
        }

        public static string ToHex(this uint value)
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X8}", value);
        }

        public static string ToHex(this ushort value)
        {
            return string.Format(CultureInfo.InvariantCulture, "0x{0:X4}", value);
        }

        /// <summary>
        /// Four BCD digits to their value, e.g. 0x1234 gives 1234.
        /// </summary>
        public static ushort BCDToDec(ushort bcd)
        {
            return bcd.BCDToDec();
        }
    }

    /// <summary>
    /// Class: TimeSpan extensions
    /// </summary>
    public static class TimeSpanExtensions
    {
        /// <summary>
        /// Up time form, e.g. "3d 04:05:06".
        /// </summary>
        public static string ToStringUTFormat(this TimeSpan value)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}d {1:d2}:{2:d2}:{3:d2}", (int)value.TotalDays, value.Hours, value.Minutes, value.Seconds);
        }

        /// <summary>
        /// The given parts, two digits each, joined by the separator; hours count whole days too.
        /// </summary>
        public static string GetParts(this TimeSpan value, string separator, params DatePart[] parts)
        {
            return string.Join(separator, parts.Select(part => GetPart(value, part).ToString("d2", CultureInfo.InvariantCulture)));
        }

        private static int GetPart(TimeSpan value, DatePart part)
        {
            switch (part)
            {
                case DatePart.Day:
                    return value.Days;
                case DatePart.Hour:
                    return (int)value.TotalHours;
                case DatePart.Minute:
                    return value.Minutes;
                case DatePart.Second:
                    return value.Seconds;
                case DatePart.Millisecond:
                    return value.Milliseconds;
                default:
                    throw new ArgumentOutOfRangeException(nameof(part));
            }
        }
    }

    /// <summary>
    /// Class: exception extensions
    /// </summary>
    public static class ExceptionExtensions
    {
        public static int GetHResult(this Exception exception)
        {
            return exception?.HResult ?? 0;
        }

        /// <summary>
        /// "message: exception message".
        /// </summary>
        public static string FormatMessage(this Exception exception, string message)
        {
            return string.IsNullOrEmpty(message) ? exception?.Message : message + ": " + exception?.Message;
        }
    }

    /// <summary>
    /// Class: data reader extensions
    /// </summary>
    public static class DbDataReaderExtensions
    {
        /// <summary>
        /// The column's date; a NULL gives DateTime.MinValue, or DateTime.MaxValue when nullAsMaxValue
        /// (an open end).
        /// </summary>
        public static DateTime GetSafeSQLDateTime(this DbDataReader reader, int ordinal, bool nullAsMaxValue = false)
        {
            if (reader.IsDBNull(ordinal))
            {
                return nullAsMaxValue ? DateTime.MaxValue : DateTime.MinValue;
            }

            return reader.GetDateTime(ordinal);
        }
    }

    /// <summary>
    /// Class: collection and file extensions
    /// </summary>
    public static class CollectionExtensions
    {
        public static string JoinStrings<T>(this IEnumerable<T> values, string separator)
        {
            return values == null ? string.Empty : string.Join(separator, values);
        }

        /// <summary>
        /// The strings of the collection, one by one.
        /// </summary>
        public static IEnumerable<string> NextString(this StringCollection collection)
        {
            if (collection == null)
            {
                yield break;
            }

            foreach (string text in collection)
            {
                yield return text;
            }
        }

        /// <summary>
        /// Clears the attribute (e.g. ReadOnly) on the file when it exists.
        /// </summary>
        public static void RemoveAttribute(this FileInfo file, FileAttributes attribute)
        {
            if (file != null && file.Exists)
            {
                file.Attributes &= ~attribute;
            }
        }
    }
}
