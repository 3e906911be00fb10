/*
 * Reads a date from four bytes in the same order as the plain date element: hundreds of the year,
 * year, month and day. Each byte is first passed through Converter.BCDToByte. The decoded parts
 * are kept apart and turned into a DateTime only on read.
 */
using Syvoto.SharedLibrary;
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.BootLoader.Types
{
    public class EmbeddedProductElementDateTimeBCD : EmbeddedProductElement
    {
        public EmbeddedProductElementDateTimeBCD()
        {
            Init();
        }

        public EmbeddedProductElementDateTimeBCD(EmbeddedElementType elementType, int startAddress, int length)
            : base(elementType, startAddress, length)
        {
            Init();
        }

        private void Init()
        {
            // Starting from DateTime.MinValue leaves the parts at 0, 1, 1, 1, so a partial read
            // still gives month 1 and day 1 rather than 0.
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
                    // Combines the converted parts as first times 100 plus second for the year. If
                    // DateTime refuses the result, for example month 0 after conversion, the empty
                    // catch turns it into DateTime.MinValue.
                    dateTime = new DateTime((m_Decade * 100) + m_Year, m_Month, m_Day);
                }
                catch
                {

                }

                return dateTime;
            }

            private set
            {
                m_Decade = (byte)(value.Year / 100);
                m_Year = (byte)(value.Year % 100);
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
            // The switch sees the index before base.AddByte increments it, so byte 0 feeds the
            // hundreds field. Any byte after the fourth is converted for none of the parts but
            // still moves the address on.
            switch (OffsetAddress)
            {
                case 0:
                    m_Decade = Converter.BCDToByte(dataByte);
                    break;
                case 1:
                    m_Year = Converter.BCDToByte(dataByte);
                    break;
                case 2:
                    m_Month = Converter.BCDToByte(dataByte);
                    break;
                case 3:
                    m_Day = Converter.BCDToByte(dataByte);
                    break;
            }

            base.AddByte(dataByte);
        }
    }
}
