/*
 * Runtime state for a locality connection. It reads its OID, name, polling flag, polling method
 * and security straight from the wrapped connection setup, and renaming writes into that setup
 * object. Fill swaps in a new setup built by LocalityConnectionSetupFactory, after which every
 * delegated value follows the new setup.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
    public class LocalityConnectionLiveData : LiveDataBase, ILocalityConnectionLiveData
    {
        private ILocalityConnectionSetup m_Connection;

        public LocalityConnectionLiveData(
            ILocalityConnectionSetup connection)
        {
            m_Connection = connection;
            // Starts with a fresh online status object and ExtraCheckUnit false.
            OnlineStatus = new LDObjectOnlineStatus();

            this.Name = connection.Name;
            this.ExtraCheckUnit = false;
        }

        public PollingMethod PollingMethod => m_Connection.PollingMethod;

        public ILocalityConnectionSetup ConnectionSetup
        {
            get { return m_Connection; }
            protected set { m_Connection = value; }
        }

        public override ISecurity Security => this.ConnectionSetup.Security;

        public bool ExtraCheckUnit { get; set; }

        public void Fill(GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 security)
        {
            if (connection != null)
            {
                lock (this)
                {
                    // A null connection leaves the current setup in place. The lock guards only
                    // the swap, and the swap does not change the live-data class chosen at
                    // creation.
                    this.ConnectionSetup = LocalityConnectionSetupFactory.CreateConnection(connection, modemSetup, security);
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
        protected override long GetOID()
        {
            return m_Connection.OID;
        }

        protected override string GetName()
        {
            return m_Connection.Name;
        }

        protected override void SetName(string name)
        {
            // Changes the shared setup object, so anything else holding it sees the new name.
            this.m_Connection.Name = name;
        }

        protected override bool GetPollingAktiv()
        {
            return this.m_Connection.PollingActive;
        }
    }
}
