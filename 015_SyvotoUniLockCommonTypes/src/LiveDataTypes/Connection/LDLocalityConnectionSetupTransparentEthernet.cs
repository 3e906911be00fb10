/*
 * Ethernet kind of locality connection setup: constructors forward to the base setup, and the
 * subclass adds a name chosen by polling method and a Clone built on the copy constructor.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public class LDLocalityConnectionSetupTransparentEthernet : LDLocalityConnectionSetup
    {
        /// <summary>
        /// Builds a setup from an id, with the connection type fixed to Ethernet.
        /// </summary>
        public LDLocalityConnectionSetupTransparentEthernet(long oid) : base(oid, LocalityConnectionType.Ethernet)
        {
        }

        /// <summary>
        /// Passes null as the security argument.
        /// </summary>
        public LDLocalityConnectionSetupTransparentEthernet(GatewayConnector connection) : base(connection, null)
        {
        }

        public LDLocalityConnectionSetupTransparentEthernet(GatewayConnector connection, DomainSecurityV2 security) : base(connection, security)
        {
        }

        public LDLocalityConnectionSetupTransparentEthernet(LDLocalityConnectionSetup connection) : base(connection)
        {
        }

        protected override string GetName()
        {
            // Continuous and TimeLimited each map to a fixed label; any other value yields "-".
            switch (PollingMethod)
            {
                case PollingMethod.Continuous:
                    return "Kontinuerligt pollet";
                case PollingMethod.TimeLimited:
                    return "IP tidsbestemt";
                default:
                    return "-";
            }
        }

        public override ILocalityConnectionSetup Clone()
        {
            // Uses the copy constructor, so the clone keeps this subclass type.
            return new LDLocalityConnectionSetupTransparentEthernet(this);
        }
    }
}
