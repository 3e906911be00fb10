/*
 * First-generation Ethernet locality, which Create uses when the gateway's CV72Version is not V2.
 * It holds a SecurityV1 carrying the IP encryption key, plus IP device, counter and ping objects.
 * Each CopyFrom first runs Init, so Security and the info objects are reset before new values
 * arrive. Those values come either from another locality, through Security.Fill and, for an
 * ILDLocalityCV72 source, its info objects, or from a gateway through IPEncryptionKey.
 */
using Syvoto.SharedLibrary.Crypto.ProtocolV2;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityCV72v1 : LDLocalityIP, ILDLocalityCV72
    {
        /// <summary>
        /// Init must come before CopyProperties, which calls Fill on the Security object that Init
        /// creates.
        /// </summary>
        public LDLocalityCV72v1(LDLocality locality, IPollerObjectsChanged pollerObjects)
            : base(locality, pollerObjects)
        {
            Init();
            CopyProperties(locality);
        }

        public LDLocalityCV72v1(Gateway locality, GatewayConnector connection, IPollerObjectsChanged pollerObjects)
            : base(locality, connection, null, pollerObjects, null)
        {
            Init();
            // Here locality is typed as Gateway, so this call picks the overload that writes the
            // IP encryption key.
            CopyProperties(locality);
        }

        private void Init()
        {
            Security = new SecurityV1();
            IPDeviceInfo = new IPDeviceNetworkInfomation();
            DataCounters = new DataCounters();
            PingTimes = new PingTimes();
        }

        public IPDeviceNetworkInfomation IPDeviceInfo { get; set; }
        
        public DataCounters DataCounters { get; set; }

        public PingTimes PingTimes { get; set; }

        public override void CopyFrom(ILocality source)
        {
            Init();
            base.CopyFrom(source);
            CopyProperties(source);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            Init();
            base.CopyFrom(source, connection, modemSetup, securityV2);
            CopyProperties(source);
        }

        private void CopyProperties(ILocality source)
        {
            Security.Fill(source.Security);

            // Any ILDLocalityCV72 source qualifies, not only this class. Sources of other types
            // contribute only their security.
            ILDLocalityCV72 destination = source as ILDLocalityCV72;

            if (destination != null)
            {
                IPDeviceInfo = destination.IPDeviceInfo;
                DataCounters = destination.DataCounters;
                PingTimes = destination.PingTimes;
            }
        }

        private void CopyProperties(Gateway source)
        {
            if (source != null)
            {
                lock (this)
                {
                    ISecurityV1 sec = Security as ISecurityV1;

                    // The key is not written if Security is not an ISecurityV1.
                    if (sec != null)
                    {
                        sec.IPKrypteringsnoegle = source.IPEncryptionKey;    
                    }
                }
            }
        }

        #region Equals & Clone
        /// <summary>
        /// Compares only the IP encryption key. If this Security is not an ISecurityV1 the left
        /// side is null, so the result is true only when other's key is also null.
        /// </summary>
        public bool Equals(ISecurityV1 other)
        {
            if (other == null)
            {
                return false;
            }
            return (Security as ISecurityV1)?.IPKrypteringsnoegle == other.IPKrypteringsnoegle;
        }

        public override ILocality Clone()
        {
            return new LDLocalityCV72v1(this, m_PollerObjects);
        }
        #endregion
    }
}
