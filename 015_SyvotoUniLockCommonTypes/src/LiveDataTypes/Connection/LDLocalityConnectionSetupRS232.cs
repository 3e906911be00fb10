/*
 * Serial locality connection identified by a COM port number, with a display Name kept in step
 * with the port. Each constructor first sets port 1 and then the real port. Every port change
 * rebuilds Name through GetName.
 */
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    public class LDLocalityConnectionSetupRS232 : LDLocalityConnectionSetup, ILocalityConnectionSetupRS232
    {
        /// <summary>
        /// Backing field; assign it through ComPort so Name follows.
        /// </summary>
        private byte m_ComPort;

        public LDLocalityConnectionSetupRS232(GatewayConnector connection)
            : base(connection, null)
        {
            this.Init_exe();
            this.ComPort = connection.PortNumber;
        }

        /// <param name="oid"></param>
        /// <param name="portNo">The port on the server.</param>
        public LDLocalityConnectionSetupRS232(uint oid, byte portNo)
            : base(oid, LocalityConnectionType.RS232)
        {
            this.Init_exe();
            this.ComPort = portNo;
        }

        public LDLocalityConnectionSetupRS232(LDLocalityConnectionSetupRS232 source)
            : base(source)
        {
            this.Init_exe();
            this.CopyProperties_exe(source);
        }

        public byte ComPort
        {
            get
            {
                return m_ComPort;
            }
            private set
            {
                m_ComPort = value;
                // Example: setting 3 makes Name "COM-port 3". Without this line Name would keep
                // showing the old port.
                this.Name = this.GetName();
            }
        }

        public override void CopyProperties(ILocalityConnectionSetup connection)
        {
            base.CopyProperties(connection);
            CopyProperties_exe(connection);
        }

        public override void CopyProperties(GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 security)
        {
            base.CopyProperties(connection, modemSetup, security);
            // The port comes from the gateway's PortNumber after the base has copied the common
            // fields.
            this.ComPort = connection.PortNumber;
        }

        public override ILocalityConnectionSetup Clone()
        {
            return new LDLocalityConnectionSetupRS232(this);
        }

        protected override string GetName()
        {
            return $"COM-port {ComPort}";
        }

        public override bool Equals(ILocalityConnectionSetup other)
        {
            var isEqual = base.Equals(other);
            // When other is not an RS232 setup, only the base comparison decides the result.
            if (other is LDLocalityConnectionSetupRS232 connectionRS232)
            {
                isEqual &= this.ComPort == connectionRS232.ComPort;
            }
            return isEqual;
        }

        private void CopyProperties_exe(ILocalityConnectionSetup connection)
        {
            // Sources of another connection type leave ComPort as it was.
            if (connection is LDLocalityConnectionSetupRS232 connectionRS232)
            {
                this.ComPort = connectionRS232.ComPort;
            }
        }

        private void Init_exe()
        {
            // Default port, so Name is "COM-port 1" until the constructor applies the real port.
            this.ComPort = 1;
        }
    }
}
