using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData
{
	/// <summary>
	/// Class used to create live data locality objects
	/// </summary>
	public static class LocalityLiveDataFactory
	{
		/// <summary>
		/// Create liveobject
		/// </summary>
		/// <param name="source">device object</param>
		/// <param name="connection">connection object</param>
		/// <param name="v2Encryption">security object</param>
		/// <param name="controlUnitContainer">kpunkter</param>
		/// <param name="pollerObjectsChanged">class to signal changes to poller</param>
		/// <param name="modemSetup">modem settings</param>
		/// <returns>the live object</returns>
		public static ILocalityLiveData Create(Gateway source, GatewayConnector connection, DomainSecurityV2 v2Encryption,
			IPollerObjectsChanged pollerObjectsChanged, IControlUnitContainer controlUnitContainer, ModemSetup modemSetup)
		{
			ILocalityLiveData retres;
			// Continuous polling is chosen only when the connector's stored int equals the
			// continuous enum value. Every other value gives a timed tracker.
			if (connection.PollingMethod == (int) PollingMethod.POLLING_CONTINUOUS)
			{
				// The continuous tracker is built without modemSetup, and its polling window
				// values are not applied.
				retres = GetLivedataContinuous(source, connection, v2Encryption, pollerObjectsChanged, controlUnitContainer);
			}
			else
			{
                var ldLocality = GetLiveDataTimed(source, connection, v2Encryption, pollerObjectsChanged, controlUnitContainer,
					modemSetup);
				// The start, stop and pause times are set on the tracker before the first planned
				// polling time is calculated below.
				ldLocality.PollingPauseTid = source.PollingIntervalTime;
				ldLocality.PollingStartTid = source.PollingStartTime;
				ldLocality.PollingStopTid = source.PollingEndTime;

				ldLocality.CalculateNextPlannedPollingTime();

                retres = ldLocality;
			}

			return retres;
		}

        /// <summary>
        /// Get live locality data object that polls at intervals
        /// </summary>
        /// <param name="source">device object</param>
        /// <param name="connection">connection object</param>
        /// <param name="v2Encryption">security object</param>
        /// <param name="pollerObjectsChanged">the object to report changes to the poller</param>
        /// <param name="controlPointContainer">kpunkter</param>
        /// <param name="modemSetup">the modem settings</param>
        /// <returns>the object</returns>
        private static LDLocalityTimed GetLiveDataTimed(Gateway source, GatewayConnector connection, DomainSecurityV2 v2Encryption,
            IPollerObjectsChanged pollerObjectsChanged, IControlUnitContainer controlPointContainer, ModemSetup modemSetup)
        {
            // Any non-null protocol V2 security selects the V2 variant. A null value gives the
            // plain tracker, which still receives the null.
            if (v2Encryption != null)
            {
                return new LDLocalityTimedProtocolV2(source, connection, v2Encryption, pollerObjectsChanged, controlPointContainer, modemSetup);
            }

            return new LDLocalityTimed(source, connection, v2Encryption, pollerObjectsChanged, controlPointContainer, modemSetup);
        }

        /// <summary>
        /// Gets continuous live data locality object
        /// </summary>
        /// <param name="source">device object</param>
        /// <param name="connection">connection object</param>
        /// <param name="v2Encryption">security object</param>
        /// <param name="pollerObjectsChanged">the object to report changes to the poller</param>
        /// <param name="controlPointContainer">kpunkter</param>
        /// <returns>the object</returns>
        private static LDLocalityContinuous GetLivedataContinuous(Gateway source, GatewayConnector connection, DomainSecurityV2 v2Encryption,
            IPollerObjectsChanged pollerObjectsChanged, IControlUnitContainer controlPointContainer)
        {
            if (v2Encryption != null)
            {
                return new LDLocalityContinuousProtocolV2(source, connection, v2Encryption, pollerObjectsChanged, controlPointContainer);
            }

            return new LDLocalityContinuous(source, connection, v2Encryption, pollerObjectsChanged, controlPointContainer);
        }
	}
}
