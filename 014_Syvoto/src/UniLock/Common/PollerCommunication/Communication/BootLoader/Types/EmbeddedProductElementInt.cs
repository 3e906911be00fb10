/*
 * Accumulates an integer by multiplying the running value by 100 and adding each raw byte
 * unconverted.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    public class EmbeddedProductElementInt : EmbeddedProductElement
    {
        public EmbeddedProductElementInt()
        {
            Init();
        }

        public EmbeddedProductElementInt(EmbeddedElementType elementType, int startAddress, int length)
            : base(elementType, startAddress, length)
        {
            Init();
        }

        private void Init()
        {
            ElementValue = 0;
        }

        public int ElementValue { get; private set; }

        public override object GetElementValue()
        {
            return ElementValue;
        }

        public override void AddByte(byte dataByte)
        {
            // Bytes 12 then 34 give 1234. A byte of 100 or more spills into the higher digits: 1
            // then 150 gives 250.
            ElementValue = (ElementValue * 100) + dataByte;
            base.AddByte(dataByte);
        }
    }
}
