/*
 * Computes a reflected 16-bit CRC with polynomial 0xA001, start value 0 and no final XOR, using a
 * 256-entry table built once in the static constructor. ComputeChecksum needs one table lookup per
 * byte, and an empty array gives 0.
 */
namespace Syvoto.SharedLibrary.Crc
{
    public static class Crc16
    {
        const ushort POLYNOMIAL = 0xA001;
        static readonly ushort[] m_Table = new ushort[256];

        public static ushort ComputeChecksum(byte[] bytes)
        {
            ushort crc = 0;
            foreach (byte b in bytes)
            {
                // The low byte of the running CRC XOR the input byte picks the table entry, and
                // the high byte shifts down to become the new low byte.
                byte index = (byte)(crc ^ b);
                crc = (ushort)((crc >> 8) ^ m_Table[index]);
            }
            return crc;
        }

        static Crc16()
        {
            ushort value;
            ushort temp;
            for (ushort i = 0; i < m_Table.Length; ++i)
            {
                value = 0;
                temp = i;
                for (byte j = 0; j < 8; ++j)
                {
                    // Handles the index bits least significant first, shifting right and applying
                    // the polynomial whenever the low bit is set.
                    if (((value ^ temp) & 0x0001) != 0)
                    {
                        value = (ushort)((value >> 1) ^ POLYNOMIAL);
                    }
                    else
                    {
                        value >>= 1;
                    }
                    temp >>= 1;
                }
                m_Table[i] = value;
            }
        }
    }
}
