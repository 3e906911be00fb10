using System;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.SharedLibrary
{
    /// <summary>
    /// Conversions of device values: BCD bytes and words packed into one 64-bit key.
    /// </summary>
    public static class Converter
    {
        /// <summary>
        /// A BCD byte as its number: 0x15 gives 15.
        /// </summary>
        public static byte BCDToByte(byte bcd)
        {
            return bcd.BCDToDec();
        }

        /// <summary>
        /// Packs two 32-bit words into one 64-bit word, the first in the low half.
        /// </summary>
        public static UInt64 Mk_QWord(UInt32 lowWord, UInt32 highWord)
        {
            return ((UInt64)highWord << 32) | lowWord;
        }
    }
}
