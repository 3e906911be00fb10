namespace Syvoto.SharedLibrary.TypeExtensions
{
    /// <summary>
    /// Byte array helpers.
    /// </summary>
    public static class ArrayExtensions
    {
        /// <summary>
        /// Four bytes, most significant first, as an unsigned value (the reverse of ToBigEndian).
        /// </summary>
        public static uint FromBigEndian(byte[] data)
        {
            return (uint)(data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3]);
        }
    }
}
