/*
 * Serial (RS232) locality, which is also the type Create falls back to. It adds a port number and
 * a last-update time to the base locality. PortNumber comes from the connector on construction and
 * on Gateway refreshes, and from another CV10 when copying.
 */
using System;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityCV10 : LDLocality, IEquatable<LDLocalityCV10>, ILDLocalityCV10
    {
        /// <summary>
        /// PortNumber and LastUpdate are copied only when the source is itself a CV10; for other
        /// locality types they stay at their defaults.
        /// </summary>
        public LDLocalityCV10(LDLocality locality, IPollerObjectsChanged pollerObjects)
            : base(locality, pollerObjects)
        {
            LDLocalityCV10 l = locality as LDLocalityCV10;
            
            if (l != null)
            {
                PortNumber = l.PortNumber;
                LastUpdate = l.LastUpdate;
            }
        }

        /// <summary>
        /// Passes null security and a null modem setup to the base, because the factory's RS232
        /// setup takes only the connector.
        /// </summary>
        public LDLocalityCV10(Gateway locality, GatewayConnector connection, IPollerObjectsChanged pollerObjects)
            : base(locality, connection, null, pollerObjects, null)
        {
            PortNumber = connection.PortNumber;
        }

 
        public byte PortNumber { get; set; }

        public DateTime? LastUpdate { get; set; }

        /// <summary>
        /// The clone shares this instance's poller sink, so its control point list reports to the
        /// same poller.
        /// </summary>
        public override ILocality Clone()
        {
            return new LDLocalityCV10(this, m_PollerObjects); 
        }

        /// <summary>
        /// Calls the CopyProperties override below, which updates the base fields and connection
        /// setup and then PortNumber.
        /// </summary>
        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            CopyProperties(source, connection, modemSetup, securityV2);
        }

        public override void CopyFrom(ILocality source)
        {
            base.CopyFrom(source);
            // Only PortNumber is refreshed here; LastUpdate keeps its current value.
            CopyFrom_exe(source);
        }

        private void CopyFrom_exe(ILocality source)
        {
            LDLocalityCV10 target = source as LDLocalityCV10;

            if (target != null)
            {
                PortNumber = target.PortNumber;
            }
        }
        
        #region Equals & Clone

        /// <summary>
        /// Delegates to the base comparison, so PortNumber and LastUpdate play no part in equality.
        /// </summary>
        public bool Equals(LDLocalityCV10 other)
        {
            return base.Equals(other);
        }

        protected override void CopyProperties(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            if (source != null)
            {
                // The base method takes the same lock on this instance again, which works because
                // C# locks are reentrant for the same thread.
                lock (this)
                {
                    base.CopyProperties(source, connection, modemSetup, securityV2);
                    PortNumber = connection.PortNumber;
                }
            }
        }

        #endregion

    }
}
