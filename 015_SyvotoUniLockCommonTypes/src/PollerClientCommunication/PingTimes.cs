/*
 * Tracks the latest, smallest and largest ping time. Update is the path that changes all three
 * values; Reset, CopyFrom and the Current setter act on the same three private PingTime objects.
 * The getters hand out clones, so callers cannot change the stored values through them.
 */
using System.Runtime.Serialization;
using ICopyable_PingTimes = Syvoto.SharedLibrary.Interfaces.ICopyable<Syvoto.UniLock.Common.Types.PollerClientCommunication.PingTimes>;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public class PingTimes : ICopyable_PingTimes
    {
        [DataMember]
        private PingTime m_Current;

        [DataMember]
        private PingTime m_Min;

        [DataMember]
        private PingTime m_Max;

        public PingTimes()
        {
            m_Current = new PingTime();
            m_Min = new PingTime();
            m_Max = new PingTime();
        }

        public IPingTime Current
        {
            get
            {
                return m_Current.Clone();
            }
            set
            {
                // Only the incoming Value is used, and it goes through Update, so setting Current
                // also moves Min and Max.
                Update(value.Value);
            }
        }

        public IPingTime Min
        {
            get
            {
                return m_Min.Clone();
            }
        }

        public IPingTime Max
        {
            get
            {
                return m_Max.Clone();
            }
        }

        public void Reset()
        {
            m_Current.Reset();
            m_Min.Reset();
            m_Max.Reset();
        }

        public void Update(long current)
        {

            m_Current.Value = current;

            // While Min is in its reset state, the first update always sets it; after that only a
            // lower value replaces it. For example, 40, 25, 60 leaves Min at 25.
            if (m_Min.IsReset || current < m_Min.Value)
            {
                m_Min.Value = current;
            }

            // Max has no reset test and only rises when current exceeds its present Value.
            if (current > m_Max.Value)
            {
                m_Max.Value = current;
            }

        }

        /// <summary>
        /// The source must not be null. Its getters return clones, so the copied values are not
        /// linked to the source's objects.
        /// </summary>
        public void CopyFrom(PingTimes source)
        {
            m_Current.CopyFrom(source.Current);
            m_Min.CopyFrom(source.Min);
            m_Max.CopyFrom(source.Max);
        }
    }
}
