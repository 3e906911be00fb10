/*
 * USB locality connection identified by an ID switch value, taken from the gateway's port number
 * or given directly. Its Name is a fixed text that does not depend on the ID switch. Clone goes
 * through the private copy constructor.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public class LDLocalityConnectionSetupUSB : LDLocalityConnectionSetup, ILocalityConnectionSetupUSB
    {
        public LDLocalityConnectionSetupUSB(GatewayConnector connection)
            : base(connection, null)
        {
            this.IDSwitch = connection.PortNumber;
        }

        public LDLocalityConnectionSetupUSB(uint oid, byte idSwitch)
            : base(oid, LocalityConnectionType.USB)
        {
            this.IDSwitch = idSwitch;
        }

        /// <summary>
        /// Having no access modifier makes this constructor private; it is reached through Clone.
        /// </summary>
        LDLocalityConnectionSetupUSB(LDLocalityConnectionSetupUSB source)
            : base(source)
        {
            this.CopyProperties_exe(source);
        }

        /// <summary>
        /// ID-switch used to identify unit.
        /// </summary>
        public uint IDSwitch { get; private set; }

        public override void CopyProperties(ILocalityConnectionSetup connection)
        {
            base.CopyProperties(connection);
            this.CopyProperties_exe(connection);
        }

        public override void CopyProperties(GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 security)
        {
            base.CopyProperties(connection, modemSetup, security);
            // IDSwitch is taken from PortNumber after the base copy, as in the gateway
            // constructor.
            this.IDSwitch = connection.PortNumber;
        }

        public override ILocalityConnectionSetup Clone()
        {
            return new LDLocalityConnectionSetupUSB(this);
        }

        protected override string GetName()
        {
            // Every USB setup gets the same name, so two units can only be told apart by IDSwitch.
            return "USB forbindelse";
        }

        public override bool Equals(ILocalityConnectionSetup other)
        {
            var isEqual = base.Equals(other);
            // When other is not a USB setup, only the base comparison decides the result.
            if (other is LDLocalityConnectionSetupUSB connectionUSB)
            {
                isEqual &= this.IDSwitch == connectionUSB.IDSwitch;
            }
            return isEqual;
        }

        private void CopyProperties_exe(ILocalityConnectionSetup connection)
        {
            // Sources of another connection type leave IDSwitch unchanged.
            if (connection is LDLocalityConnectionSetupUSB connectionUSB)
            {
                this.IDSwitch = connectionUSB.IDSwitch;
            }
        }
    }
}
