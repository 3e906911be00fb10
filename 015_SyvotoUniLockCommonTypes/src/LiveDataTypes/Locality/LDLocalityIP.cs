/*
 * Serves as the base for localities reached over IP, holding the host name, port, resolved address
 * text and remote end point, and copying them from another locality or a Gateway record. Before a
 * connection, PrepareConnect resolves Hostname through the IIPLookup into IPAddress and
 * RemoteEndPoint. Equality adds host name, port and address to LDLocality's own comparison, and
 * encryption is always treated as equal at this level. The Gateway path copies only Hostname and
 * IPPort, and the address fields are filled later by resolution.
 */
using System.Net;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.Net.Ping;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public abstract class LDLocalityIP : LDLocality, ILDLocalityIP
    {
        protected LDLocalityIP(LDLocality locality, IPollerObjectsChanged pollerObjects) : base(locality, pollerObjects)
        {
            CopyProperties(locality);
        }

        protected LDLocalityIP(Gateway locality, GatewayConnector connection, DomainSecurityV2 securityV2,
                               IPollerObjectsChanged pollerObjects, ModemSetup modemSetup)
            : base(locality, connection, securityV2, pollerObjects, modemSetup)
        {
            CopyProperties_exe(locality);
        }


        public string Hostname { get; set; }

        public ushort IPPort { get; set; }

        /// <summary>
        /// Temporary holder of IP address
        /// </summary>
        public string IPAddress { get; set; }

        public IPEndPoint RemoteEndPoint { get; set; }

        private IIPLookup m_IPLookup = null;

        /// <summary>
        /// Created on first read as an IPLookupWrapper; assigning null makes the next read create a
        /// new one.
        /// </summary>
        public IIPLookup IPLookup
        {
            get { return m_IPLookup ?? (m_IPLookup = new IPLookupWrapper()); }
            set { m_IPLookup = value; }
        }

        public uint NetMask { get; set; }

        public override void CopyFrom(ILocality source)
        {
            base.CopyFrom(source);

            CopyProperties(source);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            base.CopyFrom(source, connection, modemSetup, securityV2);

            CopyProperties(source, connection, modemSetup, securityV2);
        }

        /// <summary>
        /// Returns true only when the connection method is Ethernet, the host name resolves and the
        /// normalized address is not 0.0.0.0. Any exception is traced and yields false. On an early
        /// false the previous IPAddress and RemoteEndPoint stay as they were.
        /// </summary>
        public bool SetIPAddressFromHostname(bool forceClientNotification = false)
        {
            try
            {
                if (ConnectionSetup.ConnectionMethod != LocalityConnectionMethod.Ethernet)
                {
                    return false;
                }

                {
                    var ipAddress = IPLookup.GetIPFromHostName(Hostname);

                    if (ipAddress == null)
                    {
                        return false;
                    }

                    IPAddress = ipAddress.ToString();
                    var ipAddressTemp = IPLookup.RemoveLeadingZerosFromIPAddress(IPAddress);
                    IPLookup.GetRealAddress(ipAddressTemp);

                    RemoteEndPoint = IPLookup.GetIPEndPoint(Hostname, IPPort);

                    return !string.Equals(ipAddressTemp.ToString(), "0.0.0.0");
                }
            }
            catch (System.Exception ex)
            {
                if (SyvotoTrace.Tracer != null)
                {
                    SyvotoTrace.Tracer.TraceError("LDLocalityIP::SetIPAddressFromHostname  Exception  {0}",
                                                                                               ex.ToString());
                }
                return false;
            }
        }

        /// <summary>
        /// Requires the base comparison to pass and other to be an LDLocalityIP with the same
        /// Hostname, IPPort and IPAddress; RemoteEndPoint is not compared.
        /// </summary>
        public override bool Equals(ILocality other)
        {
            bool retVal = base.Equals(other);

            if (retVal)
            {
                LDLocalityIP otherByValue = other as LDLocalityIP;

                if (otherByValue != null)
                {
                    retVal &= (Hostname == otherByValue.Hostname);
                    retVal &= (IPPort == otherByValue.IPPort);
                    retVal &= (IPAddress == otherByValue.IPAddress);
                }
                else
                    retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Compares the same three fields as Equals but without the base comparison, so two
        /// localities at one address match even when their other settings differ.
        /// </summary>
        public override bool IsAddressEqual(ILocality other)
        {
            LDLocalityIP otherAsIP = other as LDLocalityIP;

            if (otherAsIP == null)
                return false;

            return Hostname == otherAsIP.Hostname
                   && IPPort == otherAsIP.IPPort
                   && IPAddress == otherAsIP.IPAddress;
        }

        /// <summary>
        /// Always true here; LDLocalityCV72v2 overrides it to compare security objects.
        /// </summary>
        public override bool IsEncryptionEqual(ILocality other)
        {
            return true;
        }

        public override void PrepareConnect()
        {
            // The success result of the lookup is dropped; a caller that needs it calls
            // SetIPAddressFromHostname directly.
            SetIPAddressFromHostname();
        }

        void Init()
        {
            lock (this)
            {
                Hostname = string.Empty;

                IPPort = 7211;
                IPAddress = string.Empty;
                RemoteEndPoint = null;
            }
        }

        /// <summary>
        /// IP fields are copied only from another LDLocalityIP, but Security is replaced with a
        /// clone of the source's security for any source type.
        /// </summary>
        void CopyProperties(ILocality source)
        {
            LDLocalityIP byValue = source as LDLocalityIP;

            if(byValue != null)
            {
                Hostname = byValue.Hostname;

                IPPort = byValue.IPPort;
                IPAddress = byValue.IPAddress;
                RemoteEndPoint = byValue.RemoteEndPoint;
            }

            Security = source.Security.Clone();
        }

        /// <summary>
        /// A null gateway returns before the base copy, so nothing changes. Otherwise the base
        /// part, Hostname and IPPort are copied under one lock.
        /// </summary>
        protected override void CopyProperties(Gateway source, 
            GatewayConnector connection, 
            ModemSetup modemSetup,
            DomainSecurityV2 securityV2)
        {
            if (source == null)
                return;

            lock (this)
            {
                base.CopyProperties(source, connection, modemSetup, securityV2);

                CopyProperties_exe(source);
            }
        }

        void CopyProperties_exe(Gateway source)
        {
            Hostname = source.Hostname;
            IPPort = source.IPPort;
        }
    }
}
