/*
 * Adds an ID switch value to the Ethernet connection setup for CV17 gateways and keeps the display
 * name in step with it. The switch value is taken from the connector's PortNumber or copied from
 * another CV17 setup, after the base copy in each case, and the IDSwitch setter refreshes Name on
 * each write. Equality requires both sides to be CV17 setups with matching switch values.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public class LDLocalityConnectionSetupCV17 : LDLocalityConnectionSetupEthernet, ILocalityConnectionSetupCV17
    {
        private byte m_IDSwitch;

        public LDLocalityConnectionSetupCV17(DataContracts.DAO.GatewayConnector connection, IIpUnitSetup ipUnitSetup, DataContracts.DAO.DomainSecurityV2 securityV2 = null) : base(connection, ipUnitSetup, securityV2)
        {
            // Any name built during base construction saw IDSwitch as 0; setting it here through
            // the setter rebuilds the name.
            CopyProperties_exe(connection);
        }

        public LDLocalityConnectionSetupCV17(uint oid) : base(oid, LocalityConnectionType.CV17)
        {
        }

        private LDLocalityConnectionSetupCV17(LDLocalityConnectionSetupEthernet source) : base(source)
        {
            // The source is typed as Ethernet; the switch value is copied only when it is actually
            // a CV17 setup.
            CopyProperties_exe(source);
        }

        public byte IDSwitch
        {
            get { return m_IDSwitch; }
            set
            {
                m_IDSwitch = value;
                Name = GetName();
            }
        }

        public override void CopyProperties(ILocalityConnectionSetup connection)
        {
            base.CopyProperties(connection);
            CopyProperties_exe(connection);
        }

        public override void CopyProperties(GatewayConnector connection, ModemSetup modemSetup, DataContracts.DAO.DomainSecurityV2 security)
        {
            base.CopyProperties(connection, modemSetup, security);
            CopyProperties_exe(connection);
        }

        public override ILocalityConnectionSetup Clone()
        {
            return new LDLocalityConnectionSetupCV17(this);
        }

        public override bool Equals(ILocalityConnectionSetup other)
        {
            // This also rejects null, so a CV17 setup never equals a plain Ethernet setup.
            if ((other is ILocalityConnectionSetupCV17) == false)
                return false;

            var retVal = base.Equals(other);
            var otherWithID = (ILocalityConnectionSetupCV17) other;

            return retVal && (IDSwitch == otherWithID.IDSwitch);
        }

        protected override string GetName()
        {
            // For example, IDSwitch 3 yields "Modem - CV17 ID=3".
            return string.Format("Modem - CV17 ID={0}", IDSwitch);
        }

        private void CopyProperties_exe(ILocalityConnectionSetup connection)
        {
            var cv17 = connection as LDLocalityConnectionSetupCV17;
            if (cv17 != null)
            {
                IDSwitch = cv17.IDSwitch;
            }
        }

        private void CopyProperties_exe(GatewayConnector connection)
        {
            IDSwitch = connection.PortNumber;
        }
    }
}
