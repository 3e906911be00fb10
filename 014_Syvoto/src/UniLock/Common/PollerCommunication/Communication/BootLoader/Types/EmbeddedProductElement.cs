/*
 * Describes one typed field in a product's memory and tracks the address of the next byte to read.
 * Each subclass decodes a byte in AddByte and then calls the base AddByte, which advances
 * OffsetAddress and the skip count that RealAddress adds to StartAddress.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    /// <summary>
    /// Class for handling RAM/ROM location of certain types of data
    /// </summary>
    public class EmbeddedProductElement : IEmbeddedProductElement
    {
        //All protected values must not be set by caller, only handled by the init function
        public EmbeddedElementType ElementType { get; protected set; }

        public int StartAddress { get; set; }

        public int Length { get; set; }


        private uint m_SkipAddress;

        public int OffsetAddress { get; private set; }

        public byte BytesPerAddress { get; set; }

        public byte AddressCount { get; set; }
        

        public uint RealAddress
        {
            get { return (uint)(StartAddress + m_SkipAddress); }
        }

        public EmbeddedProductElement()
        {
            ElementType = EmbeddedElementType.Unknown;
            StartAddress = -1;
            Length = 0;
            OffsetAddress = 0;
            m_SkipAddress = 0;
            AddressCount = 1;
            BytesPerAddress = 1;
        }

        public EmbeddedProductElement(EmbeddedElementType elementType, int startAddress, int length) : this()
        {
            ElementType = elementType;
            StartAddress = startAddress;
            Length = length;
        }

        public virtual void AddByte(byte dataByte)
        {
            OffsetAddress++;
            AddressCount++;
            m_SkipAddress++;
            // With BytesPerAddress 2, every second byte adds two extra skips. Starting at S with
            // AddressCount 1, RealAddress runs S+1, S+4, S+5, S+8. An element that starts with
            // AddressCount 2 skips right after its first byte.
            if (AddressCount == 3 && BytesPerAddress == 2)
            {
                m_SkipAddress += 1;
                m_SkipAddress += 1;
                AddressCount = 1;
            }
        }

        public virtual object GetElementValue()
        {
            return null;
        }
    }
}
