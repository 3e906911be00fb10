/*
 * Accumulates a big-endian integer from raw bytes and formats it as uppercase hexadecimal without
 * a prefix.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    /// <summary>
    /// Class handling Hex string RAM/ROM
    /// </summary>
    public class EmbeddedProductElementHex : EmbeddedProductElement
    {
        public EmbeddedProductElementHex()
        {
            Init();
        }

        public EmbeddedProductElementHex(EmbeddedElementType elementType, int startAddress, int length) : base(elementType, startAddress, length)
        {
            Init();
        }

        private void Init()
        {
            ElementValue = 0;
        }

        public int ElementValue { get;private set; }

        public override object GetElementValue()
        {
            return ElementValue;
        }

        public override void AddByte(byte dataByte)
        {
            // For example, bytes 0x12 then 0x34 give 0x1234 (4660). Three bytes always fit in int,
            // but a fourth byte at 0x80 or above goes past int's positive range.
            ElementValue = (ElementValue*256) + dataByte;
            base.AddByte(dataByte);
        }

        public override string ToString()
        {
            // With value 0x1234, the format string gives "1234".
            return string.Format("{0:X}", ElementValue);
        }
    }
}
