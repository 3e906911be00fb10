/*
 * Packs decimal digits of an integer into binary-coded decimal, one digit per 4-bit nibble.
 */
namespace Syvoto.UniLock.Common.CommonClassLib
{
    public static class NumberConversion
    {
        public static uint UInt32ToBCD(uint w)
        {
            uint u = w;
            byte mt = (byte)(u / 10000);
            uint rest1 = (uint)(u - mt * 10000);
            byte tt = (byte)(rest1 / 1000u);
            uint rest2 = (uint)(rest1 - tt * 1000);
            byte ht = (byte)(rest2 / 100u);
            uint rest3 = (uint)(rest2 - ht * 100);
            byte tt1 = (byte)(rest3 / 10u);
            byte dt = (byte)((uint)((rest3 - tt1 * 10) / 1u));
            // Example: 1234 gives digits 1, 2, 3, 4, and ((1*16+2)*16+3)*16+4 = 4660, which is
            // 0x1234.
            uint bcdVal = ((tt * 16u + ht) * 16u + tt1) * 16u + dt;
            return bcdVal;
        }
    }
}
