#region using statements

using System;

#endregion using statements

namespace Syvoto.UniLock.Common.Types {
    /// <summary>
    /// Bit helpers for int, long and ulong masks, where bit index 0 is the least significant bit.
    /// </summary>
    public static class BitMask {

        /// <summary>
        /// Sets the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void SetBit(ref int bitMask, int bitIndex) {
            // For an int mask, an index of 31 gives 0x80000000, which sets the sign bit. Indexes
            // 32 to 63 are cut away by the cast, so the mask is left unchanged.
            bitMask |= (int)GetBitValue(bitIndex);
        }

        /// <summary>
        /// Sets the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void SetBit(ref long bitMask, int bitIndex) {
            // Index 63 sets the sign bit of the long; for example, index 3 turns mask 0 into 8.
            bitMask |= (long)GetBitValue(bitIndex);
        }

        /// <summary>
        /// Sets the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void SetBit(ref ulong bitMask, int bitIndex) {
            bitMask |= GetBitValue(bitIndex);
        }

        /// <summary>
        /// Clears the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void ClearBit(ref int bitMask, int bitIndex) {
            // Inverting the single bit value clears only that bit; for example, 0b1111 with index
            // 1 becomes 0b1101.
            bitMask &= ~(int)GetBitValue(bitIndex);
        }

        /// <summary>
        /// Clears the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void ClearBit(ref long bitMask, int bitIndex) {
            bitMask &= ~(long)GetBitValue(bitIndex);
        }

        /// <summary>
        /// Clears the specified bit.
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        public static void ClearBit(ref ulong bitMask, int bitIndex) {
            bitMask &= ~GetBitValue(bitIndex);
        }

        /// <summary>
        /// Determines whether [is bit set] [the specified bit mask].
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <returns>
        ///   <c>true</c> if [is bit set] [the specified bit mask]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBitSet(int bitMask, int bitIndex) {
            // Any nonzero result means the bit is set, which also holds when the sign bit is
            // tested.
            return ((bitMask & (int)GetBitValue(bitIndex)) != 0);
        }

        /// <summary>
        /// Determines whether [is bit set] [the specified bit mask].
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <returns>
        ///   <c>true</c> if [is bit set] [the specified bit mask]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBitSet(long bitMask, int bitIndex) {
            return ((bitMask & (long)GetBitValue(bitIndex)) != 0);
        }

        /// <summary>
        /// Determines whether [is bit set] [the specified bit mask].
        /// </summary>
        /// <param name="bitMask">The bit mask.</param>
        /// <param name="bitIndex">Index of the bit.</param>
        /// <returns>
        ///   <c>true</c> if [is bit set] [the specified bit mask]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsBitSet(ulong bitMask, int bitIndex) {
            return ((bitMask & GetBitValue(bitIndex)) != 0);
        }

        /// <summary>
        /// Gets the bit value.
        /// </summary>
        /// <param name="bitIndex">Index of the bit.</param>
        public static ulong GetBitValue(int bitIndex) {
            // The shift count is taken modulo 64, so index 64 gives 1 and index 65 gives 2 rather
            // than 0. Keep indexes within 0 to 63.
            return 1ul << bitIndex;
        }

    } // class
} // namespace
