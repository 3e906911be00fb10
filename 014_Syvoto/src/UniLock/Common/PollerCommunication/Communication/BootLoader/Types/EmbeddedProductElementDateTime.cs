/*
 * Builds a date from the first four bytes read into the element: the hundreds of the year, the
 * year within the hundred, the month and the day. Each is taken as the raw byte value. The parts
 * are stored separately and combined only when ElementValue is read.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    /// <summary>
    /// Class handling DateTime values in RAM/ROM
    /// </summary>
    public class EmbeddedProductElementDateTime : EmbeddedProductElement
    {
        public EmbeddedProductElementDateTime()
        {
            Init();
        }

        public EmbeddedProductElementDateTime(EmbeddedElementType elementType, int startAddress, int length)
            : base(elementType, startAddress, length)
        {
            Init();
        }

        private void Init()
        {
            // Seeds the parts from DateTime.MinValue (0, 1, 1, 1), so a read that stops early
            // still has month and day 1 for any bytes not yet received.
            ElementValue = DateTime.MinValue;
        }

        private byte m_Decade;
        private byte m_Year;
        private byte m_Month;
        private byte m_Day;

        public DateTime ElementValue
        {
            get
            {
                DateTime dateTime = DateTime.MinValue;
                try
                {
                     // The year is the first byte times 100 plus the second. Any combination
                     // DateTime rejects, such as month 0 or 13, a day past the month's end or year
                     // 0, is caught, and the getter returns DateTime.MinValue.
                     dateTime = new DateTime((m_Decade*100) + m_Year, m_Month, m_Day);
                }
                catch
                {

                }
                
                return dateTime;
            }

            private set
            {
                m_Decade = (byte)(value.Year/100);
                m_Year = (byte)(value.Year%100);
                m_Month = (byte)value.Month;
                m_Day = (byte)value.Day;
            }
        }

        public override object GetElementValue()
        {
            return ElementValue;
        }

        public override void AddByte(byte dataByte)
        {
            // OffsetAddress still holds this byte's index because base.AddByte runs afterwards.
            // Bytes from the fifth on do not change the date but still advance the address
            // tracking.
            switch (OffsetAddress)
            {
                case 0:
                    m_Decade = dataByte;
                    break;
                case 1:
                    m_Year = dataByte;
                    break;
                case 2:
                    m_Month = dataByte;
                    break;
                case 3:
                    m_Day = dataByte;
                    break;
            }

            base.AddByte(dataByte);
        }
    }
}
