/*
 * Tracks a polling time for the poller service and, each time a new current value is assigned,
 * widens the recorded minimum and maximum to include it. All three values start at -1, which marks
 * that nothing has been recorded yet. Reset restores that state, and the constructor calls it.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace Syvoto.UniLock.Common.Types.DataContracts.Structs
{
    /// <summary>
    /// Status information of the PollerService.
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class PingPollerServiceResult
    {
        #region Fields

        /// <summary>
        /// -1 in any of these fields means no value has been recorded; the setter of
        /// CurrentPollingTime writes the minimum and maximum fields directly.
        /// </summary>
        private long m_MinPollingTime;
        private long m_MaxPollingTime;
        private long m_CurrentPollingTime;        
        #endregion

        #region Public Properties

        /// <summary>
        /// The minimum pinging time for this client.
        /// </summary>
        [DataMember]        
        public long MinPollingTime
        {
            get { return m_MinPollingTime; }
            // Outside code cannot set this; it changes through CurrentPollingTime or Reset.
            private set { m_MinPollingTime = value; }
        }

        /// <summary>
        /// The maximum pinging time for this client.
        /// </summary>
        [DataMember]
        public long MaxPollingTime
        {
            get { return m_MaxPollingTime; }
            private set { m_MaxPollingTime = value; }
        }

        /// <summary>
        /// The current ping time for this client.
        /// </summary>
        [DataMember]
        public long CurrentPollingTime
        {
            get { return m_CurrentPollingTime; }
            set
            {
                m_CurrentPollingTime = value;
                // A negative minimum counts as unset, so the first value recorded after Reset
                // becomes the minimum. For example, after Reset, assigning 50 sets min and max to
                // 50, and then assigning 30 lowers min to 30 while max stays 50.
                if ((m_CurrentPollingTime < m_MinPollingTime) || (m_MinPollingTime < 0))
                {
                    m_MinPollingTime = m_CurrentPollingTime;
                }
                if ((m_CurrentPollingTime > m_MaxPollingTime) || (m_MaxPollingTime < 0))
                {
                    m_MaxPollingTime = m_CurrentPollingTime;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public PingPollerServiceResult() 
        { 
            Reset();
        }

        /// <summary>
        /// Writes the fields directly instead of going through CurrentPollingTime, so the -1
        /// sentinels are never compared against one another or widened.
        /// </summary>
        public void Reset()
        {
            m_MaxPollingTime = -1;
            m_MinPollingTime = -1;
            m_CurrentPollingTime = -1;                
        }

        #endregion
    }
}
