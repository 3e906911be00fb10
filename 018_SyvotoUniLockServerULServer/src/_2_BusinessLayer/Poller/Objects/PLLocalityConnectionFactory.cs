/*
 * Picks the poller-side locality connection class from the live data's configured connection type.
 * HayesModem gives the Hayes modem variant, Cv17 gives the CV17 variant, and any other type gives
 * the plain PLLocalityConnection. Each call to GetPLLocalityConnection builds a new object from
 * the same live data.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Objects
{
    internal class PLLocalityConnectionFactory
    {
        private readonly ILocalityConnectionLiveData m_LiveData;

        public PLLocalityConnectionFactory(ILocalityConnectionLiveData liveData)
        {
            m_LiveData = liveData;
        }

        public PLLocalityConnection GetPLLocalityConnection()
        {
            if (IsHayesModem())
            {
                return new PLLocalityConnectionHayesModem(m_LiveData);
            }

            if (IsCV17())
            {
                return new PLLocalityConnectionCV17(m_LiveData);
            }

            // Fallback for every connection type other than the two checked above.
            return new PLLocalityConnection(m_LiveData);
        }

        private bool IsCV17()
        {
            return m_LiveData.ConnectionSetup.ConnectionType == LocalityConnectionType.Cv17;
        }

        private bool IsHayesModem()
        {
            return m_LiveData.ConnectionSetup.ConnectionType == LocalityConnectionType.HayesModem;
        }
    }
}
