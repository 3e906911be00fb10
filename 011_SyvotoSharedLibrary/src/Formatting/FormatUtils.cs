using System;
using System.Globalization;

namespace Syvoto.SharedLibrary.Formatting
{
    /// <summary>
    /// Fixed text forms of times, ping times and IP addresses (culture independent).
    /// </summary>
    public static class FormatUtils
    {
        public static string FormatTime_YMD(this DateTime time)
        {
            return Format(time, "yyyy-MM-dd");
        }

        /// <summary>
        /// XML schema (xs:dateTime) form, e.g. 2024-01-31T14:05:09.
        /// </summary>
        public static string FormatTime_XSD(this DateTime time)
        {
            return Format(time, "yyyy-MM-ddTHH:mm:ss");
        }

        public static string FormatTime_YMD_HMS(this DateTime time)
        {
            return Format(time, "yyyy-MM-dd HH:mm:ss");
        }

        public static string FormatTime_YMD_HM(this DateTime time)
        {
            return Format(time, "yyyy-MM-dd HH:mm");
        }

        public static string FormatTime_YMD_KL_HM(this DateTime time)
        {
            return Format(time, "yyyy-MM-dd 'kl.' HH:mm");
        }

        public static string FormatTime_HM(this DateTime time)
        {
            return Format(time, "HH:mm");
        }

        public static string FormatTime_HM(uint hours, uint minutes)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:d2}:{1:d2}", hours, minutes);
        }

        public static string FormatTime_HM_Short(this DateTime time)
        {
            return Format(time, "HHmm");
        }

        public static string FormatTime_HMS(this DateTime time)
        {
            return Format(time, "HH:mm:ss");
        }

        public static string FormatTime_YMD_Compact(this DateTime time)
        {
            return Format(time, "yyyyMMdd");
        }

        public static string FormatTime_YMDHMS(this DateTime time)
        {
            return Format(time, "yyyyMMddHHmmss");
        }

        public static string FormatTime_YMDHMSF(this DateTime time)
        {
            return Format(time, "yyyyMMddHHmmssfff");
        }

        /// <summary>
        /// E.g. 2024-01-31__14-05-09, which a file name may hold.
        /// </summary>
        public static string FormatTimeForFileName_YMD__HMS(this DateTime time)
        {
            return Format(time, "yyyy-MM-dd__HH-mm-ss");
        }

        /// <summary>
        /// A ping time in milliseconds; a negative value (none measured) gives an empty text.
        /// </summary>
        public static string FormatPingTime(long milliseconds)
        {
            return milliseconds < 0 ? string.Empty : milliseconds.ToString(CultureInfo.InvariantCulture) + " ms";
        }

        /// <summary>
        /// Dotted form of an IP address held as bytes, most significant first.
        /// </summary>
        public static string FormatIPAddress(byte[] address)
        {
            return address == null ? string.Empty : string.Join(".", Array.ConvertAll(address, b => b.ToString(CultureInfo.InvariantCulture)));
        }

        private static string Format(DateTime time, string format)
        {
            return time.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}
