namespace Syvoto.SharedLibrary.Conversion
{
    /// <summary>
    /// The hex conversion in the extension form the key code conversion calls (keyData.ToByteArray()).
    /// </summary>
    public static class HexStringExtensions
    {
        /// <summary>
        /// The bytes of the hex text, two digits a byte; empty text gives no bytes, so empty key data
        /// has key code 0 (HexStringConverter.ToByteArray gives null for it).
        /// </summary>
        public static byte[] ToByteArray(this string hexString)
        {
            return hexString.Length == 0 ? new byte[0] : HexStringConverter.ToByteArray(hexString);
        }
    }
}
