/*
 * Converts between byte arrays and uppercase hex strings. Parsing runs Convert.ToByte on each
 * two-character pair, while formatting uses a 256-entry table built in the static constructor,
 * each entry holding both output characters for one byte value.
 */
using System;
using System.Linq;

namespace Syvoto.SharedLibrary.Conversion
{
    /// <summary>
    /// https://codereview.stackexchange.com/questions/51180/convert-byte-array-to-hex-string-and-vice-versa
    /// </summary>
    public static class HexStringConverter
    {
        private const int HEX_BASE = 0x10;
        /// <summary>
        /// Each entry packs the first hex character in the low 16 bits and the second in the high
        /// 16 bits, so 0xAB holds 'A' | ('B' &lt;&lt; 16); HEX_BASE serves both as radix 16 and as
        /// this shift width.
        /// </summary>
        private static readonly uint[] m_Lookup32;

        public static byte[] ToByteArray(string hexString)
        {
            // null or "" gives null rather than an empty array; an odd trailing character is
            // dropped, and a non-hex pair makes Convert.ToByte throw FormatException.
            if (string.IsNullOrEmpty(hexString))
                return null;
            return Enumerable.Range(0, hexString.Length / 2)
                .Select(i => Convert.ToByte(hexString.Substring(i * 2, 2), HEX_BASE)).ToArray();
        }

        public static string ToHexString(byte[] byteArray)
        {
            var result = new char[byteArray.Length * 2];
            for (int i = 0; i < byteArray.Length; i++)
            {
                var val = m_Lookup32[byteArray[i]];
                result[2 * i] = (char)val;
                result[2 * i + 1] = (char)(val >> HEX_BASE);
            }
            return new string(result);
        }

        /// <summary>
        /// True whenever ToByteArray does not throw, which includes null, empty and odd-length
        /// input.
        /// </summary>
        public static bool IsValid(string hexString)
        {
            try
            {
                ToByteArray(hexString);
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }

        static HexStringConverter()
        {
            m_Lookup32 = new uint[256];
            for (int i = 0; i <= 255; i++)
            {
                string s = i.ToString("X2");
                m_Lookup32[i] = s[0] + ((uint)s[1] << HEX_BASE);
            }
        }
    }
}
