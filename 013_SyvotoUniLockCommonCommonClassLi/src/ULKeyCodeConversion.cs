/*
 * Turns stored key data of several calculation types into numeric key codes, and offers helpers to
 * clean, check and reshape key data. CalculateKeyCode chooses a path by KeyCalculationType. Hex
 * key data goes through ToByteArray and is summed as big-endian 32-bit words. Licence-plate text
 * is packed four characters per word and summed. A decimal cross-point number is remapped nibble
 * by nibble and bit by bit through fixed tables. The hex and cross-point results are printed as
 * eight hex digits, then turned into a decimal string before Int64.Parse. All shared state is
 * read-only tables, so calls need no order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.SharedLibrary.Conversion;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public static class ULKeyCodeConversion
    {
        /// <summary>
        /// Upper limit on hex digits summed when useAllChars is true; GetKeyDataLength caps the
        /// digit count to it.
        /// </summary>
        private const int MaxHexCharsInFullKeyData = 37;
        /// <summary>
        /// Cap on hex digits when useAllChars is false; the Convert.ToInt64 calls in this class
        /// also pass this value as the radix 16.
        /// </summary>
        private const int MaxHexCharsInShortKeyData = 16;
        /// <summary>
        /// Sixteen-entry lookup indexed by a nibble value (0–15); the cross-point routines use it
        /// alternately with W_NibbelCodeBytes on successive nibbles.
        /// </summary>
        private static readonly byte[] M_NibbelCodeBytes = new byte[] { 0, 4, 1, 5, 8, 12, 9, 13, 2, 6, 3, 7, 10, 14, 11, 15 };
        private static readonly byte[] W_NibbelCodeBytes = new byte[] { 0, 2, 8, 10, 1, 3, 9, 11, 4, 6, 12, 14, 5, 7, 13, 15 };

        /// <summary>
        /// Null or empty input gives false; otherwise every character must be a hex digit of either
        /// case, and the loop stops at the first one that isn't.
        /// </summary>
        public static bool IsLegalHexString(string hexStr)
        {
            var returnValue = true;

            string hexChars = "0123456789abcdefABCDEF";

            if (string.IsNullOrEmpty(hexStr))
            {
                returnValue = false;
            }
            else
            {
                for (int i = 0; i < hexStr.Length; i++)
                {
                    if (hexChars.IndexOf(hexStr[i]) == -1)
                    {
                        returnValue = false;
                        break;
                    }
                }

            }

            return returnValue;
        }

        /// <summary>
        /// Radix 16 lets Convert.ToInt64 accept the "0x" prefix; a value over 16 hex digits or a
        /// non-hex character throws rather than returning a default.
        /// </summary>
        public static string HexToDec(string hexStr)
        {
            return Convert.ToInt64("0x" + hexStr, MaxHexCharsInShortKeyData).ToString();
        }

        public static string StandardHexToHexKeyCode(string standardHexStr, bool useAllChars)
        {
            // Byte count times two is the digit count that GetKeyDataLength caps.
            byte[] keyCodeData = standardHexStr.ToByteArray();

            var keyDataLength = GetKeyDataLength(useAllChars, keyCodeData);

            var checksum = CalculateKeyCodeOfHexDigits(keyCodeData, keyDataLength);

            // X08 pads to eight upper-case hex digits, e.g. 0x1123456 becomes "01123456".
            return string.Format("{0:X08}", checksum);
        }

        /// <summary>
        /// Each character becomes one byte, and Convert.ToByte throws for characters above 255.
        /// Every four bytes are packed big-endian into a word, and the words are summed with uint
        /// wrap-around. For example, "ABCDE" gives words 0x41424344 and 0x45000000. An empty string
        /// gives 0.
        /// </summary>
        public static UInt32 LicensePlateT1ToHexKeyCode(string licensePlateT1Str)
        {
            var byteCount = 0;
            var crc32List = new List<uint>();
            uint dataWord = 0;

            foreach (var myChar in licensePlateT1Str)
            {
                var myByte = Convert.ToByte(myChar);
                // The shift of 24, 16, 8 or 0 puts the first character of each group in the top
                // byte.
                dataWord += ((UInt32)myByte) << (8 * (4 - 1 - byteCount));
                byteCount++;
                if (byteCount >= 4)
                {
                    byteCount = 0;
                    crc32List.Add(dataWord);
                    dataWord = 0;
                }
            }

            // A short last group keeps its bytes in the high positions, with zeros below.
            if (byteCount > 0)
            {
                crc32List.Add(dataWord);
            }

            dataWord = 0;
            foreach (var crc32 in crc32List)
            {
                dataWord += crc32;
            }

            return dataWord;
        }

        public static string CrossPointToHexKeyCode(string crossPointStr)
        {
            UInt32 dwChipNo;
            // A failed parse leaves dwChipNo at 0, which CodeCrossPointNoFromChipNo returns
            // unchanged, so the result is "00000000".
            UInt32.TryParse(crossPointStr, out dwChipNo);
        
            var checksum = CodeCrossPointNoFromChipNo(dwChipNo);
            // A non-zero code whose top byte is empty gets 0x01 there, e.g. 0x00ABCDEF becomes
            // 0x01ABCDEF. Zero stays zero.
            if ((checksum != 0) && ((checksum & 0xFF000000) == 0))
            {
                checksum |= 0x01000000;
            }
            return string.Format("{0:X08}", checksum);

        }

        /// <summary>
        /// Null, empty or whitespace-only data gives string.Empty for every type. Hardcoded data
        /// and unknown types replace spaces with '0'. Cross-point data passes through unchanged.
        /// </summary>
        public static string GetValidKeyData(KeyCalculationType keyCalculationType, string keyData)
        {
            if (string.IsNullOrWhiteSpace(keyData))
                return string.Empty;

            switch (keyCalculationType)
            {
                case KeyCalculationType.Hardcoded:
                    return keyData.Replace(' ', '0');

                case KeyCalculationType.LicensePlate:
                    // For a licence plate, only upper-case A–Z and digits are kept, so lower case,
                    // spaces and dashes are dropped. The result is cut to at most eight
                    // characters.
                    var sb = new StringBuilder();
                    foreach (var keyDataChar in keyData)
                    {
                        if (IsValidLicensePlateChar(keyDataChar))
                        {
                            sb.Append(keyDataChar);
                        }
                    }
                    return sb.ToString().Substring(0, Math.Min(8, sb.Length));

                case KeyCalculationType.CrossPoint:
                    return keyData;

                default:
                    return keyData.Replace(' ', '0');
            }
        }
        public static string GetValidKeyData(dbNoegle key)
        {
            return GetValidKeyData(key.NoegleType, key.NoegleData);
        }
        /// <summary>
        /// The hex and cross-point paths print the code as hex, convert it to a decimal string and
        /// then parse it. The licence-plate path returns the uint sum directly. A null keyData
        /// makes the hex and licence-plate paths throw.
        /// </summary>
        public static Int64 CalculateKeyCode(KeyCalculationType keyCalculationType, string keyData, bool useAllKeydata)
        {

            switch (keyCalculationType)
            {
                case KeyCalculationType.Hardcoded:
                    return Int64.Parse(HexToDec(ULKeyCodeConversion.StandardHexToHexKeyCode(keyData, useAllKeydata)));

                case KeyCalculationType.LicensePlate:
                    return LicensePlateT1ToHexKeyCode(keyData);

                case KeyCalculationType.CrossPoint:
                    return Int64.Parse(ULKeyCodeConversion.HexToDec(CrossPointToHexKeyCode(keyData)));
                default:
                    return Int64.Parse(HexToDec(ULKeyCodeConversion.StandardHexToHexKeyCode(keyData, useAllKeydata)));
            }
        }

        public static Int64 CalculateKeyCode(dbNoegle key, bool useAllKeydata)
        {
            return CalculateKeyCode(key.NoegleType, key.NoegleData, useAllKeydata);
        }
 
	    public static Int64 InvertMiFareKeyCode(Int64 keyCode)
	    {
	        Int64 invKeyCode = 0;
	        try
	        {
                // Any odd-length hex text gets a leading zero so it splits into whole bytes. Those
                // pairs are then prepended one by one, which reverses the byte order. For example,
                // "123456" becomes "563412".
                string sHexKeyCode = ConvertUtil.ConvertToHexString(keyCode, 0, "", true);

                if (sHexKeyCode.Length % 2 != 0)
                    sHexKeyCode = "0" + sHexKeyCode;

                var sHexKeyCodeInv = new StringBuilder();
                // After the padding above, this test always passes.
                if (sHexKeyCode.Length % 2 == 0)
                {
                    for (int i = 0; i < sHexKeyCode.Length; i=i+2)
                        sHexKeyCodeInv.Insert(0, string.Format("{0}{1}", sHexKeyCode[i], sHexKeyCode[i + 1]));

                    if (sHexKeyCodeInv.ToString() != string.Empty)
                        invKeyCode = Convert.ToInt64(sHexKeyCodeInv.ToString(), MaxHexCharsInShortKeyData);
                }
	        }
	        catch (Exception e)
	        {
	            invKeyCode = 0;
                if (SyvotoTrace.Tracer != null)
	                SyvotoTrace.Tracer.TraceError("KeyCodeConversion::InvertMiFareKeyCode  Exception  {0} - Unable to invert {1}", e.ToString(), keyCode);
	        }
	        
	        return invKeyCode;
	    }

        /// <summary>
        /// Empty data or a non-positive length returns 0. The bytes are read in groups of eight,
        /// and any leftover bytes at the end are ignored. Within each group, byte j is added to
        /// byte j+4 for j from 0 to 3. Each sum is appended as hex until 2*origDataLength digits
        /// are reached. For example, 01 02 03 04 10 20 30 40 gives "11223344".
        /// </summary>
        public static Int64 K17KeyDataToOrigData(string keyData, int origDataLength)
        {
            try
            {
                if (string.IsNullOrEmpty(keyData))
                    return 0;
                if (origDataLength <= 0)
                    return 0;

                string origData = "";

                byte[] keyCodeData = keyData.ToByteArray();

                int arraySize = keyCodeData.Length / 8;

                for (int i = 0; i < arraySize; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // Sums above 255 give three hex digits, which DecToHex pads to four, so
                        // one pair can add two bytes of output.
                        var _byte01 = keyCodeData[j + (8 * i)];
                        var _byte23 = keyCodeData[j + 4 + (8 * i)];
                        // The check runs before each append, so a four-digit sum can push the text
                        // past 2*origDataLength.
                        if (origData.Length < (2 * origDataLength))
                            origData = origData + DecToHex(_byte01 + _byte23);
                    }
                }
                if (!string.IsNullOrEmpty(origData))
                    return Convert.ToInt64("0x" + origData, MaxHexCharsInShortKeyData);
                else
                    return 0;
            }
            catch (Exception e)
            {
                if (SyvotoTrace.Tracer != null)
                    SyvotoTrace.Tracer.TraceError("KeyCodeConversion::K17KeyDataToOrigData  Exception  {0} - Unable to convert {1}, length {2} to origData", e.ToString(), keyData, origDataLength);
                return 0;
            }
        }
        /// <summary>
        /// X02 gives at least two digits, and odd lengths get a leading zero, so the output always
        /// has whole bytes. For example, 5 gives "05" and 0x1FE gives "01FE".
        /// </summary>
        public static string DecToHex(long dec)
        {
            var hexValue = string.Format("{0:X02}", dec);
            if (IsOdd(hexValue.Length))
                hexValue = "0" + hexValue;
            return hexValue;
        }
        /// <summary>
        /// Accepts bare hex digits only, with no "0x" prefix. Unparsable or overflowing text gives
        /// 0.
        /// </summary>
        public static long HexToLong(string hexValue)
        {
            if (long.TryParse(hexValue, System.Globalization.NumberStyles.HexNumber, null, out var retval))
                return retval;
            return 0;
        }
        /// <summary>
        /// True only for non-empty data whose length is a multiple of 16. The first eight
        /// characters of each 16-character block must also contain nothing but '0' and '8'.
        /// </summary>
        public static bool IsInputTypeK17(string keyData)
        {
            if (string.IsNullOrEmpty(keyData)) return false;
            var retVal = keyData.Length % 16 == 0;
            if (retVal)
            {
                //try if possible to create main block
                foreach (var mainBlock in GetK17MenteBlock(keyData))
                    if (!string.IsNullOrEmpty(mainBlock.Replace("0", "").Replace("8", "")))
                    {
                        retVal = false;
                        break;
                    }
            }
            return retVal;
        }
        public static bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        /// <summary>
        /// Splits the value into decimal digits and packs the thousands, hundreds, tens and units
        /// digits into four nibbles, e.g. 1234 gives 0x1234. b0 only removes the ten-thousands
        /// part, so 51234 also gives 0x1234.
        /// </summary>
        private static uint UInt32ToBcd(uint w)
        {
            uint dw = w;

            // Nibbels RightToLeft is 8,4,2,1
            var b0 = (byte)(dw / 10000);
            var dw0 = (uint)(dw - (b0 * 10000));

            var b1 = (byte)(dw0 / 1000);
            var dw1 = (uint)(dw0 - (b1 * 1000));

            var b2 = (byte)(dw1 / 100);
            var dw2 = (uint)(dw1 - (b2 * 100));

            var b3 = (byte)(dw2 / 10);
            var b4 = (byte)((dw2 - (b3 * 10)) / 1u);

            var dw3 = (uint)((b1 * 16) + b2);
            var dw3_ = dw3 * 16 + b3;
            var dw3x3 = dw3_ * 16 + b4;

            return dw3x3;
        }

        /// <summary>
        /// Lazily yields the first half of each whole 16-character block, and ignores a trailing
        /// partial block.
        /// </summary>
        private static IEnumerable<string> GetK17MenteBlock(string keyData)
        {
            var blocks = keyData.Length / 16;
            for (int blockNo = 0; blockNo < blocks; blockNo++)
            {
                //Create a KeyCode for each 8 chars from the 16 chars long keyData
                yield return keyData.Substring(blockNo * 16, 8);
            }
        }
        private static bool IsValidLicensePlateChar(char keyDataChar)
        {
            return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".Any(t => keyDataChar == t);
        }

        /// <summary>
        /// Combines four bytes from readIndex big-endian into one word. Bytes at or past
        /// ceil(noOfDigits/2) count as zero, and that limit never exceeds the array length as
        /// GetKeyDataLength sets it. For example, noOfDigits 16 means only bytes 0–7 are read.
        /// </summary>
        private static uint ReadHexDigitsAsUInt32(byte[] hexDigits, int noOfDigits, int readIndex)
        {
            uint w = 0;

            var xx = noOfDigits / 2;
            if ((noOfDigits & 1) != 0)
            {
                xx++;
            }

            for (var x = readIndex; x < readIndex + 4; ++x)
            {
                w *= 256;
                if (x < xx)
                {
                    w += hexDigits[x];
                }
            }

            return w;
        }
        private static uint CalculateKeyCodeOfHexDigits(byte[] hexCiffers, int noOfCiffers)
        {
            uint checksum = 0;
            // readIndex is a byte index but is compared with the digit count. The later passes
            // therefore read past the data bytes and add zero, e.g. with 16 digits, indexes 8 and
            // 12 add nothing.
            for (var readIndex = 0; readIndex < noOfCiffers; readIndex += 4)
            {
                var data = ReadHexDigitsAsUInt32(hexCiffers, noOfCiffers, readIndex);
                // Overflow wraps in the default unchecked context.
                checksum += data;
            }

            if ((noOfCiffers > 0) && ((checksum & 0xFF000000) == 0))
            {
                checksum |= 0x01000000;
            }

            return checksum;
        }

        /// <summary>
        /// Scans the lowest bitCount bits of the input from bit 0 upward. When bit i is set, bit
        /// bitValueShifts[i] is set in the result, so only the first bitCount table entries matter.
        /// Higher input bits are ignored.
        /// </summary>
        private static UInt16 BitShiftBits(UInt16 wInCodeNo, Byte bitCount, byte[] bitValueShifts)
        {
            UInt16 wResult = 0;
            for (Byte i = 0; i < bitCount; i++)
            {
                if ((byte)(wInCodeNo & 0x0001) != default(Byte))
                {
                    Byte bitShift = bitValueShifts[i];
                    UInt16 bitvalue = (UInt16)(1 << bitShift);
                    wResult |= bitvalue;
                }
                wInCodeNo >>= 1;
            }
            return wResult;
        }
        /// <summary>
        /// Same permutation over all 32 bits, so the table needs 32 entries.
        /// </summary>
        private static uint BitShiftDWord(byte[] bitValueShifts, uint dwInCodeNo)
        {
            uint dwResult = 0;
            for (Byte i = 0; i < 32; i++)
            {
                if ((dwInCodeNo & 0x0001) != 0)
                {
                    Byte bitShift = bitValueShifts[i];
                    uint bitvalue = (uint)(1 << bitShift);
                    dwResult |= bitvalue;
                }
                dwInCodeNo >>= 1;
            }
            return dwResult;
        }

        private static uint DecodeChipNoFromAcolaNo_BitShift(uint dwAcolaNo)
        {
            return BitShiftDWord(new byte[] { 9, 5, 4, 10, 3, 11, 8, 0, 1, 7, 2, 6, 14, 12, 15, 13
                                            , 17, 19, 16, 18, 22, 20, 23, 21, 25, 27, 24, 26, 30, 28, 31, 29 }, dwAcolaNo);
        }
        /// <summary>
        /// Zero maps to zero. Nibbles 7 down to 3 each go through a lookup table, alternating M and
        /// W starting with M, and stay in their positions. The low 12 bits are permuted through the
        /// first twelve table entries. All twelve entries are below 12, so the permuted bits never
        /// overlap the nibble at bits 12–15.
        /// </summary>
        private static uint DecodeChipNoFromCrossPointNo(uint dwCrossPointNo)
        {
            uint DwResult = 0;
            if (dwCrossPointNo != 0)
            {
                var firstByteValue = (byte)((dwCrossPointNo >> 28) & 0x0f);
                var firstByte = M_NibbelCodeBytes[firstByteValue];
                var secondByteValue = (byte)((dwCrossPointNo >> 24) & 0x0f);
                var secondByte = W_NibbelCodeBytes[secondByteValue];
                var firstNibbel = (byte)((firstByte << 4) | secondByte);

                var thirdByteValue = (byte)((dwCrossPointNo >> 20) & 0x0f);
                var thirdByte = M_NibbelCodeBytes[thirdByteValue];
                var fourthByteValue = (byte)((dwCrossPointNo >> 16) & 0x0f);
                var fourthByte = W_NibbelCodeBytes[fourthByteValue];
                var secondNibbel = (byte)((thirdByte << 4) | fourthByte);

                var fifthByteValue = (byte)((dwCrossPointNo >> 12) & 0x0f);
                var fifthByte = M_NibbelCodeBytes[fifthByteValue];

                //Extract bit values from
                var sixthByteValue = (UInt16)(dwCrossPointNo & 0x0FFF);

                var bitValueShifts = new byte[] { 9, 5, 4, 10, 3, 11, 8, 0, 1, 7, 2, 6, 14, 12, 15, 13 };
                var sixthByteShifted = BitShiftBits(sixthByteValue, 12, bitValueShifts);
                var thirdNibbelValue = (UInt16)((fifthByte << 12) | sixthByteShifted);

                //Build result
                DwResult = (uint)((((firstNibbel << 8) | secondNibbel) << 16) | (thirdNibbelValue));
            }

            return DwResult;
        }
        /// <summary>
        /// Same layout as DecodeChipNoFromCrossPointNo. Here the alternation starts with W on the
        /// top nibble, and a different bit table is used, whose first twelve entries also stay
        /// below 12.
        /// </summary>
        private static uint CodeCrossPointNoFromChipNo(uint dwChipNo)
        {
            uint dwResult = 0;
            if (dwChipNo != 0)
            {
                var firstByteValue = (byte)((dwChipNo >> 28) & 0x0f);
                var firstByte = W_NibbelCodeBytes[firstByteValue];
                var secondByteValue = (byte)((dwChipNo >> 24) & 0x0f);
                var secondByte = M_NibbelCodeBytes[secondByteValue];
                var firstNibbel = (byte)((firstByte << 4) | secondByte);

                var thirdByteValue = (byte)((dwChipNo >> 20) & 0x0f);
                var thirdByte = W_NibbelCodeBytes[thirdByteValue];
                var fourthByteValue = (byte)((dwChipNo >> 16) & 0x0f);
                var fourthByte = M_NibbelCodeBytes[fourthByteValue];
                var secondNibbel = (byte)((thirdByte << 4) | fourthByte);

                var fifthByteValue = (byte)((dwChipNo >> 12) & 0x0f);
                var fifthByte = W_NibbelCodeBytes[fifthByteValue];

                //Extract bit values from
                var sixthByteValue = (UInt16)(dwChipNo & 0x0FFF);

                var bitValueShifts = new byte[] { 7, 8, 10, 4, 2, 1, 11, 9, 6, 0, 3, 5, 13, 15, 12, 14 };
                var sixthByteShifted = BitShiftBits(sixthByteValue, 12, bitValueShifts);
                var thirdNibbelValue = (UInt16)((fifthByte << 12) | sixthByteShifted);

                //Build result
                dwResult = (uint)((((firstNibbel << 8) | secondNibbel) << 16) | (thirdNibbelValue));
            }

            return dwResult;
        }

        /// <summary>
        /// Each byte counts as two hex digits, capped at 37 or 16. For example, 10 bytes with
        /// useAllChars false gives min(20, 16) = 16.
        /// </summary>
        private static int GetKeyDataLength(bool useAllChars, byte[] keyCodeData)
        {
            return Math.Min(keyCodeData.Length*2, useAllChars ? MaxHexCharsInFullKeyData : MaxHexCharsInShortKeyData);
        }
    }
}
