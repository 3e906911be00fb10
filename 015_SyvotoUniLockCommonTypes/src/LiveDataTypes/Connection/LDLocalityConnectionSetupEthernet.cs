/*
 * Base for Ethernet locality connections, adding a host name and port to the common connection
 * setup. The values come from an IIpUnitSetup, a copy source or a modem setup. A DomainSecurityV2,
 * when given, becomes an LDSecuritySetupV2. The remote endpoint is derived from the host name and
 * port on each access.
 */
using System.Net;
using Syvoto.SharedLibrary.Net;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public abstract class LDLocalityConnectionSetupEthernet : LDLocalityConnectionSetup, ILocalityConnectionSetupEthernet, IIPUnit, IIpUnitSetup
    {
        public LDLocalityConnectionSetupEthernet(
            GatewayConnector connection,
            IIpUnitSetup ipUnitSetup,
            DomainSecurityV2 security = null)
            : base(connection, security)
        {
            CopyProperties_exe(ipUnitSetup);
            // Runs after the base constructor, so a non-null security replaces the Security the
            // base set; with null the base value stays.
            CreateSecurity(security);
        }

        public LDLocalityConnectionSetupEthernet(
            uint oid, LocalityConnectionType connectionType = LocalityConnectionType.Ethernet)
            : base(oid, connectionType)
        {
        }

        protected LDLocalityConnectionSetupEthernet(LDLocalityConnectionSetupEthernet source)
            : base(source)
        {
            CopyProperties_exe(source);
        }

        public string IPAddress => RemoteEndPoint.Address.ToString();

        public string Hostname { get; protected set; }

        public ushort IPPort { get; private set; }

        /// <summary>
        /// Looked up again on every read, including every IPAddress read; nothing is cached here.
        /// </summary>
        public IPEndPoint RemoteEndPoint => Syvoto.SharedLibrary.Net.IPLookup.GetIPEndPoint(Hostname, IPPort);

        public override void CopyProperties(ILocalityConnectionSetup connection)
        {
            base.CopyProperties(connection);
            // A source that is not an IIpUnitSetup gives null here, which leaves Hostname and
            // IPPort unchanged.
            CopyProperties_exe(connection as IIpUnitSetup);
        }

        public override bool Equals(ILocalityConnectionSetup other)
        {
            // A non-Ethernet other is unequal even when the base fields match.
            if (!(other is ILocalityConnectionSetupEthernet))
            {
                return false;
            }

            var isEqual = base.Equals(other);
            var ethernetConnection = (ILocalityConnectionSetupEthernet) other;
            // Host names compare as plain case-sensitive strings, so "Gate1" and "gate1" on the
            // same port are not equal.
            return isEqual &&
                   this.Hostname == ethernetConnection.Hostname &&
                   this.IPPort == ethernetConnection.IPPort;
        }

        /// <inheritdoc />
        public override void CopyProperties(
            GatewayConnector connection,
            ModemSetup modemSetup,
            DomainSecurityV2 security)
        {
            CopyProperties_exe(connection, security);
            if (modemSetup != null)
            {
                this.CopyProperties_exe(modemSetup);
            }
            CreateSecurity(security);
        }

        private void CopyProperties_exe(IIpUnitSetup connection)
        {
            if (connection != null)
            {
                this.Hostname = connection.Hostname;
                this.IPPort = connection.IPPort;
            }
        }

        private void CreateSecurity(
            DomainSecurityV2 securityV2)
        {
            if (securityV2 != null)
            {
                this.Security = new LDSecuritySetupV2(securityV2);
            }
        }
    }
}
