using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Driver.Behavior;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Factory
{
    /// <summary>
    /// The class creates the locality connections that are used to access Localities
    /// (RS232, Ethernet, CV17, Hayes modem or USB).
    /// </summary>
    public static class LocalityConnectionFactory
    {
        #region LOCALITY_DRIVER_GET
        /// <summary>
        /// Creates LocalityConnectionTransparentRS232 initialized with the given setup
        /// </summary>
        public static ILocalityConnection GetLocalityConnectionRS232(LDLocalityConnectionSetupRS232 setup)
        {
            // RS232 connections always get CV10 locality behaviour, and the setup is applied
            // before the connection is returned.
            LocalityConnectionTransparentRS232 localityConnection = new LocalityConnectionTransparentRS232(new LocalityBehaviorCV10());
            localityConnection.Init(setup);
            return localityConnection;
        }

        #region LOCALITY_DRIVER_GET_ETHERNET
        /// <summary>
        /// Creates LocalityConnectionTransparentEthernet for Ethernet connection
        /// </summary>
        /// <returns>LocalityConnectionTransparentEthernet instance.</returns>
        public static ILocalityConnection GetLocalityConnectionEthernet()
        {
            // Returned without Init, so the caller has to configure the Ethernet connection before
            // use.
            ILocalityConnection localityConnection = new LocalityConnectionTransparentEthernet();
            return localityConnection;
        }
        #endregion LOCALITY_DRIVER_GET_ETHERNET

        /// <summary>
        /// Creates LocalityConnectionCV17 for the given setup
        /// </summary>
        public static ILocalityConnection GetLocalityConnectionCV17(ILocalityConnectionSetupCV17 setup)
        {
            return new LocalityConnectionCV17(setup);
        }

        /// <summary>
        /// The modem takes the RS232 setup type in its constructor, with no separate Init step.
        /// </summary>
        public static ILocalityConnection GetLocalityConnectionHayesModem(LDLocalityConnectionSetupRS232 setup)
        {
            var localityConnection = new LocalityConnectionHayesModem(setup);
            return localityConnection;
        }

        public static ILocalityConnection GetLocalityConnectionUSB(ILocalityConnectionSetupUSB setup)
        {
            // The USB connection is created first and initialised from the setup afterwards,
            // unlike CV17, which takes its setup in the constructor.
            LocalityConnectionTransparentUSB localityConnection = new LocalityConnectionTransparentUSB();
            localityConnection.Init(setup);
            return localityConnection;
        }
        #endregion LOCALITY_DRIVER_GET
    }
}
