/*
 * Keeps a sequence number per account, starting at 1 on first use and cycling through 1 to 9999;
 * Get reads the current value and SetNext advances it.
 */
using System.Collections.Generic;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.OutputWriter.Sia
{
    public class SequenceNumberSia
    {
        private const uint MIN_SEQUENCE_NUMBER = 1;
        private const uint MAX_SEQUENCE_NUMBER = 9999;

        private readonly Dictionary<long, uint> m_SequenceNumbers;

        public SequenceNumberSia()
        {
            m_SequenceNumbers = new Dictionary<long, uint>();
        }

        public uint Get(long accountNumber)
        {
            if (!m_SequenceNumbers.ContainsKey(accountNumber))
            {
                m_SequenceNumbers[accountNumber] = MIN_SEQUENCE_NUMBER;
            }

            return m_SequenceNumbers[accountNumber];
        }

        public void SetNext(long accountNumber)
        {
            uint sequenceNumber = Get(accountNumber);

            // Advances by one up to 9999, then wraps: 5 becomes 6 and 9999 becomes 1; any value
            // outside the range is reset to 1.
            if (sequenceNumber >= MIN_SEQUENCE_NUMBER && sequenceNumber < MAX_SEQUENCE_NUMBER)
            {
                sequenceNumber++;
            }
            else
            {
                sequenceNumber = MIN_SEQUENCE_NUMBER;
            }

            m_SequenceNumbers[accountNumber] = sequenceNumber;
        }
    }
}
