/*
 * Accumulates an integer from a byte sequence. Each byte is converted with BCDToDec and added to
 * the running value multiplied by 100.
 */
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    /// <summary>
    /// Class handling BCD string RAM/ROM
    /// </summary>
    public class EmbeddedProductElementBcd : EmbeddedProductElement
    {
        public EmbeddedProductElementBcd()
        {
            Init();
        }

        public EmbeddedProductElementBcd(EmbeddedElementType elementType, int startAddress, int length)
            : base(elementType, startAddress, length)
        {
            Init();
        }

        public int ElementValue { get; private set; }

        public override object GetElementValue()
        {
            return ElementValue;
        }

        public override void AddByte(byte dataByte)
        {
            // Earlier bytes weigh more: converted values 12 then 34 give 1234. Only construction
            // resets the value, so feeding more bytes keeps extending it, and about five bytes
            // exceed the range of int.
            ElementValue = (ElementValue * 100) + dataByte.BCDToDec();
            base.AddByte(dataByte);
        }

        public override string ToString()
        {
            return string.Format("{0}", ElementValue);
        }

        private void Init()
        {
            ElementValue = 0;
        }
    }
}
