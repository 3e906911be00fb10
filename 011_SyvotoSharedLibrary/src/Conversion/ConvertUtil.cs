/*
 * Helpers that turn numbers into hex strings and back, pack bytes into 64-bit values, map decimal
 * digits to and from BCD-style nibbles and build a big-endian seconds-since-1970 byte sequence.
 * Hex formatting runs from ConvertToHexString through zero padding to FormatSeparator, and
 * IntToHex reuses that path with no spacing. Hex parsing goes through HexCharToByte, which maps
 * any unknown character to 0 instead of failing.
 */
using System;

namespace Syvoto.SharedLibrary.Conversion
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public static class ConvertUtil
    {
        /// <summary>
        /// Appends each item to the existing list, keeping entries already in databaseObjects; the
        /// list must not be null.
        /// </summary>
        public static void CopyToArrayList<T>(IEnumerable<T> _list, ref ArrayList databaseObjects)
        {
            foreach (T item in _list)
            {
                databaseObjects.Add(item);
            }
        }

        /// <summary>
        /// Convert a number to a hex string
        /// <para>abcdef => ab cdef</para>
        /// </summary>
        /// <param name="number"></param>
        /// <param name="spacing"></param>
        /// <param name="separator"></param>
        /// <param name="upperCase"></param>
        /// <param name="minLength"></param>
        /// <returns></returns>
        public static string ConvertToHexString(long number, int spacing = 0, string separator = " ", bool upperCase = false, byte minLength = 0)
        {
            // A negative number is reinterpreted as its 64-bit two's-complement pattern, so -1
            // gives "ffffffffffffffff".
            return ConvertToHexString((ulong) number, spacing, separator, upperCase, minLength);
        }


	    public static string ConvertToHexString(ulong number, int spacing, string separator, bool upperCase = false, byte minLength = 0)
		{
			string convertedString;

			if( upperCase ) {
				convertedString = string.Format(@"{0:X}", number);
			} else {
				convertedString = string.Format(@"{0:x}", number);
			}
			// Pads on the left with zeros; a minLength at or below the digit count changes
			// nothing, while 0xff with minLength 4 becomes "00ff".
			while( convertedString.Length < minLength ) {
				convertedString = convertedString.Insert(0, "0");
			}

			return FormatSeparator(convertedString, spacing, separator);
        }

        /// <summary>
        /// Inserts the separator every spacing characters counting from the right, so the first
        /// group may be shorter: "abcdef" with spacing 4 gives "ab cdef", and with spacing 2 gives
        /// "ab cd ef". Working leftward keeps the positions still to be used valid; spacing 0 or
        /// below returns the string unchanged.
        /// </summary>
        private static string FormatSeparator( string str, int spacing, string separator ) {
            if( spacing > 0 ) {
                for( int pos = str.Length - spacing; pos > 0; pos -= spacing ) {
                    str = str.Insert( pos, separator );
                }
            }
            return str;
        }


        /// <summary>
        /// Characters outside 0-9, A-F and a-f map to 0, so "1G" parses as 0x10.
        /// </summary>
        private static byte HexCharToByte(char Char)
        {
            byte result;
            switch (Char)
            {
                case '0':
                    result = 0;
                    break;
                case '1':
                    result = 1;
                    break;
                case '2':
                    result = 2;
                    break;
                case '3':
                    result = 3;
                    break;
                case '4':
                    result = 4;
                    break;
                case '5':
                    result = 5;
                    break;
                case '6':
                    result = 6;
                    break;
                case '7':
                    result = 7;
                    break;
                case '8':
                    result = 8;
                    break;
                case '9':
                    result = 9;
                    break;
                case 'A':
                case 'a':
                    result = 10;
                    break;
                case 'B':
                case 'b':
                    result = 11;
                    break;
                case 'C':
                case 'c':
                    result = 12;
                    break;
                case 'D':
                case 'd':
                    result = 13;
                    break;
                case 'E':
                case 'e':
                    result = 14;
                    break;
                case 'F':
                case 'f':
                    result = 15;
                    break;
                default:
                    result = 0;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Converts a byte array to a unsigned long integer. The length of the byte array can be max 8.
        /// </summary>
        /// <param name="byteToConvert"></param>
        /// <param name="bigEndian"></param>
        /// <returns></returns>
        public static ulong ByteArrayToUInt64(byte[] byteToConvert, bool bigEndian = true)
        {
            ulong result = 0UL;
            // Arrays longer than 8 bytes give 0, and an empty array also gives 0.
            if (byteToConvert.Length <= 8)
            {
                byte[] inputBytes = new byte[8];
                // Big-endian input is right-aligned in the 8-byte buffer and then reversed, so
                // BitConverter on a little-endian machine reads it least significant byte first:
                // {0x01, 0x02} gives 0x0102 (258) when bigEndian is true and 0x0201 (513) when
                // false.
                for (int i = (byteToConvert.Length - 1); i >= 0; i--)
                    inputBytes[bigEndian ? i + 8 - byteToConvert.Length : i] = byteToConvert[i];
                if (bigEndian)
                {
                    Array.Reverse(inputBytes);
                }
                result = BitConverter.ToUInt64(inputBytes, 0);
            }
            return result;
        }

        /// <summary>
        /// After removing spaces, reads up to 8 hex digits from the last character leftward,
        /// multiplying the place value i by 16 each step: "1A" gives 10*1 + 1*16 = 26. Longer
        /// strings give 0.
        /// </summary>
        public static uint HexStrToDec(string hexString)
        {
            int num = 0;
            int i = 1;
            hexString = hexString.Replace(" ", "");
            int length = hexString.Length;
            if (hexString.Length <= 8)
            {
                while (length > 0)
                {
                    char Char = hexString[length - 1];
                    num += i * HexCharToByte(Char);
                    i <<= 4;
                    length--;
                }
            }
            return (uint)num;
        }

        /// <summary>
        /// Reads each hex nibble as one decimal digit, turning a BCD value into its decimal number:
        /// 0x1234 gives 1234. Nibbles above 9 are still added at their place value, so 0x1A gives
        /// 1*10 + 10 = 20.
        /// </summary>
        public static uint HexNumberToDecimal(uint hexNr)
        {
            uint result = 0u;
            uint num = 1u;
            while (hexNr > 0u)
            {
                byte b = (byte)(hexNr & 15u);
                result += b * num;
                hexNr >>= 4;
                num *= 10u;
            }
            return result;
        }

        /// <summary>
        /// Converts system time to seconds since 1970. A big endian byte array will be returned.
        /// </summary>
        public static IEnumerable<byte> TimeToSecondsSince1970(DateTime dateAndTime)
        {
            // Input before 1970 returns this empty sequence instead of four bytes.
            IEnumerable<byte> byteArray = new List<byte>();

            if (dateAndTime.Year >= 1970)
            {
                // The difference is taken as given; the DateTime Kind of the input plays no part
                // in it.
                DateTime dtTimeOriginal = new DateTime(1970, 1, 1, 0, 0, 0);
                TimeSpan tsDifference = dateAndTime - dtTimeOriginal;
                // The cast drops fractional seconds, and reversing the BitConverter bytes yields
                // four big-endian bytes on a little-endian machine, e.g. 60 seconds after the
                // start of 1970 gives 00 00 00 3C.
                byte[] tmp = BitConverter.GetBytes((uint)tsDifference.TotalSeconds);
                Array.Reverse(tmp);
                byteArray = tmp;
            }
            return byteArray;
        }

        /// <summary>
        /// Convert a integer value to its hexadecimal (base 16) string equivalent
        /// </summary>
        public static string IntToHex(int value, byte minLength = 0)
        {
            // A negative value is sign-extended to 64 bits, so -1 gives sixteen 'f' digits; 255
            // with minLength 4 gives "00ff".
            return ConvertToHexString((ulong) value, 0, "", false, minLength);
        }

        /// <summary>
        /// Convert decimal byte to hexadecimal byte e.g. num to convert is 32 and result is 0x20.
        /// </summary>
        /// <param name="numToConvert">Number to convert integer value between 0 and 99</param>
        /// <returns></returns>
        public static byte DecimalByteToHex(byte numToConvert)
        {
            // Puts the tens digit in the high nibble and the units digit in the low nibble: 32
            // gives 3*16 + 2 = 50, which is 0x32.
            byte module = (byte)(numToConvert % 10);
            byte hexByte = (byte)(((numToConvert - module) / 10) * 16 + module);

            return hexByte;
        }
    }
}
