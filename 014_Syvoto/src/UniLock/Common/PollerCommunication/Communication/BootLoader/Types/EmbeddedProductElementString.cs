/*
 * Collects a text value one byte per character and stops appending at the first zero byte.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    public class EmbeddedProductElementString : EmbeddedProductElement
    {

        public EmbeddedProductElementString()
        {
            Init();
        }

        public EmbeddedProductElementString(EmbeddedElementType elementType, int startAddress, int length)
            : base(elementType, startAddress, length)
        {
            Init();
        }

        private void Init()
        {
            ElementValue = string.Empty;
            m_StringTerminated = false;
        }

        public string ElementValue { get;private set; }

        public override object GetElementValue()
        {
            return ElementValue;
        }

        private bool m_StringTerminated;

        public override void AddByte(byte dataByte)
        {
            // Bytes 65, 66, 0, 67 give "AB": the zero sets the terminated flag, so later bytes are
            // dropped. Convert.ToChar maps each byte to the character with that code. The base
            // call still runs for every byte, so the address tracking covers the padding too.
            if (dataByte > 0 && !m_StringTerminated)
            {
                ElementValue += System.Convert.ToChar(dataByte);
            }
            else
            {
                m_StringTerminated = true;
            }

            base.AddByte(dataByte);
        }
    }
}
