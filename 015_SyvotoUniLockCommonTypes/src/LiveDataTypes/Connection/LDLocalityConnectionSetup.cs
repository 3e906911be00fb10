/*
 * Holds the state shared by locality connection setups: connection type, the transport method
 * derived from it, polling flags and optional security. Construction goes through a type and OID,
 * a gateway connector record with domain security, or a copy of another setup, and the last two
 * funnel into the CopyProperties_exe overloads. The name comes from the subclass's GetName and is
 * computed after the fields it may read are set. Subclasses supply Clone and extend Equals.
 */
using System;
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection
{
    /// <summary>
    /// This is the base class for the actual implementation in connection type class hiearchy
    /// </summary>
    public abstract class LDLocalityConnectionSetup : LDBaseType, ILocalityConnectionSetup, IUnitWithSecurity
    {
        /// <summary>
        /// Backing field for ConnectionType, written only by the constructors and the
        /// CopyProperties_exe overloads.
        /// </summary>
        private LocalityConnectionType m_ConnectionType;

        /// <summary>
        /// Called from the base constructors before any derived constructor body runs, so it must
        /// not rely on state set there.
        /// </summary>
        protected abstract string GetName();
        public abstract ILocalityConnectionSetup Clone();

        protected LDLocalityConnectionSetup(long oid, LocalityConnectionType connectionType)
        {
            OID = oid;
            m_ConnectionType = connectionType;
            // The method is derived from the type, e.g. HayesModem gives RS232 and CV17 gives
            // Ethernet.
            ConnectionMethod = GetConnectionMethod(connectionType);
            Name = GetName_exe();
            PollingActive = true;
            PollingMethod = PollingMethod.Continuous;
        }

        protected LDLocalityConnectionSetup(DataContracts.DAO.GatewayConnector connection, DataContracts.DAO.DomainSecurityV2 security)
        {
            // Fields are copied before Name is computed so the name reflects the connector's
            // values.
            CopyProperties_exe(connection, security);
            Name = GetName_exe();
        }

        protected LDLocalityConnectionSetup(LDLocalityConnectionSetup connection) : base(connection)
        {
            CopyProperties_exe(connection);
        }

        private string GetName_exe()
        {
            return GetName();
        }

        public LocalityConnectionMethod ConnectionMethod { get; private set; }
        public LocalityConnectionType ConnectionType { get { return m_ConnectionType; } }
        public ISecurity Security { get; protected set; }
        public bool PollingActive { get; set; }
        public PollingMethod PollingMethod { get; set; }

        public virtual bool Equals(ILocalityConnectionSetup other)
        {
            if (other == null) return false;
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // ConnectionType is not compared, so an RS232 and a HayesModem setup with equal
            // security match at this level.
            bool retVal = (ConnectionMethod == other.ConnectionMethod);

            if (Security != null)
            {
                retVal &= Security.Equals(other.Security);
            }

            return retVal;
        }

        public virtual void CopyProperties(ILocalityConnectionSetup connection)
        {
            base.CopyProperties(connection);
            CopyProperties_exe(connection);
        }

        public virtual void CopyProperties(DataContracts.DAO.GatewayConnector connection, 
                                           DataContracts.DAO.ModemSetup modemSetup, 
                                           DataContracts.DAO.DomainSecurityV2 security)
        {
            CopyProperties_exe(connection, security);
        }

        public bool ConnectionMethodEquals(DataContracts.DAO.GatewayConnector other)
        {
            // The connector stores a LocalityConnectionType, so it is mapped to a method before
            // comparing.
            return (ConnectionMethod == GetConnectionMethod(other.ConnectionMethod));
        }
        /// <summary>
        /// Override if connection requires some kind of prepare like checking source changed.
        /// </summary>
        public virtual void PrepareConnect()
        {
        }

        /// <summary>
        /// Collapses connection types to their transport: RS232 and HayesModem to RS232, Ethernet
        /// and CV17 to Ethernet, USB to USB; any other value yields Unknown.
        /// </summary>
        private LocalityConnectionMethod GetConnectionMethod(LocalityConnectionType connectionType)
        {
            var ctMethod = LocalityConnectionMethod.Unknown;
            switch (connectionType)
            {
                case LocalityConnectionType.RS232:
                case LocalityConnectionType.HayesModem:
                    ctMethod = LocalityConnectionMethod.RS232;
                    break;
                case LocalityConnectionType.Ethernet:
                case LocalityConnectionType.CV17:
                    ctMethod = LocalityConnectionMethod.Ethernet;
                    break;
                case LocalityConnectionType.USB:
                    ctMethod = LocalityConnectionMethod.USB;
                    break;
            }
            return ctMethod;
        }

        protected void CopyProperties_exe(DataContracts.DAO.GatewayConnector connection, DataContracts.DAO.DomainSecurityV2 security)
        {
            OID = connection.OID;
            ConnectionMethod = GetConnectionMethod(connection.ConnectionMethod);
            // The connector's ConnectionMethod field carries the connection type, so it feeds both
            // the raw type and the derived method.
            m_ConnectionType = connection.ConnectionMethod;
            PollingMethod = connection.PollingMethod;
            PollingActive = connection.PollingActive;

            // Security is created only when none exists yet and one is supplied; otherwise an
            // existing LDSecuritySetupV2 is refilled in place, and any other ISecurity
            // implementation is left untouched.
            if (Security == null && security != null)
            {
                Security = new LDSecuritySetupV2(security);
            }
            else
            {
                var secEx = Security as LDSecuritySetupV2;
                secEx?.Fill(security);
            }
        }

        private void CopyProperties_exe(ILocalityConnectionSetup connection)
        {
            m_ConnectionType = connection.ConnectionType;
            PollingActive = connection.PollingActive;
            PollingMethod = connection.PollingMethod;
            ConnectionMethod = connection.ConnectionMethod;
            PollingActive = connection.PollingActive;

            if (connection.Security != null)
            {
                // Cloned so the two setups do not share one security object; a null source
                // Security leaves the current one in place.
                Security = connection.Security.Clone();
            }
        }
    }
}
