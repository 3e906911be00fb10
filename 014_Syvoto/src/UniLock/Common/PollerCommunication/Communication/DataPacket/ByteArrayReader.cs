namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Reads the values of a received payload one after the other. Words and double words come
    /// most significant byte first; index is moved past the bytes that were read.
    /// </summary>
    public static class ByteArrayReader
    {
        public static byte GetByte(byte[] data, ref int index)
        {
            return data[index++];
        }

        public static ushort GetWord(byte[] data, ref int index)
        {
            return (ushort)((GetByte(data, ref index) << 8) | GetByte(data, ref index));
        }

        public static uint GetDWord(byte[] data, ref int index)
        {
            return ((uint)GetWord(data, ref index) << 16) | GetWord(data, ref index);
        }
    }
}
