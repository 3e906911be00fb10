/*
 * Maps a connector's ConnectionMethod to the matching connection setup class: RS232, Hayes modem,
 * CV17, transparent Ethernet or USB. Any other value falls back to RS232, and a null connector
 * gives null. Only the CV17 and Ethernet setups receive the domain security, and only CV17
 * receives the modem setup.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LocalityConnectionSetupFactory
    {
        public static ILocalityConnectionSetup CreateConnection(GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            if (connection != null)
            {
                switch (connection.ConnectionMethod)
                {
                    case LocalityConnectionType.RS232:
                        return new LDLocalityConnectionSetupRS232(connection);
                    case LocalityConnectionType.HayesModem:
                        return new LDLocalityConnectionSetupHayesModem(connection);
                    case LocalityConnectionType.CV17:
                        return new LDLocalityConnectionSetupCV17(connection, modemSetup, securityV2);
                    case LocalityConnectionType.Ethernet:
                        return new LDLocalityConnectionSetupTransparentEthernet(connection, securityV2);
                    case LocalityConnectionType.USB:
                        return new LDLocalityConnectionSetupUSB(connection);
                    default:
                        return new LDLocalityConnectionSetupRS232(connection);
                }
            }
            // A caller such as the LDLocality Gateway constructor is then left holding a null
            // ConnectionSetup.
            return null;
        }
    }
}
