/*
 * Keeps a CV72 locality with version-2 security on top of the IP locality, and adds a security
 * object, IP device info, data counters and ping times. Both constructors and both CopyFrom
 * overloads run in the same order. The base type copies its part, Init resets this class's four
 * properties to new objects, and CopyProperties then fills them. Init must come before
 * CopyProperties, or it would wipe the copied values. On the Gateway path Security is filled from
 * the DomainSecurityV2, and on the ILocality path from the source locality's security.
 */
using System;
using Syvoto.SharedLibrary.Crypto.EncryptionKeys;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityCV72v2 : LDLocalityIP, ILDLocalityCV72
    {
        public LDLocalityCV72v2(LDLocality locality, IPollerObjectsChanged pollerObjects) : base(locality,
            pollerObjects)
        {
            Init();

            CopyProperties(locality);
        }

        public LDLocalityCV72v2(Gateway locality,
            GatewayConnector connection,
            DomainSecurityV2 securityV2,
            IPollerObjectsChanged pollerObjects)
            : base(locality, connection, securityV2, pollerObjects, null)
        {
            Init();

            CopyProperties(locality, securityV2);
        }

        #region Overrides of LDLocalityIP

        /// <summary>
        /// Encryption counts as equal only when other is also an LDLocalityCV72v2, with the two
        /// security objects comparing equal; null and every other type give false.
        /// </summary>
        public override bool IsEncryptionEqual(ILocality other)
        {
            LDLocalityCV72v2 otherAsIP = other as LDLocalityCV72v2;

            if (otherAsIP == null)
                return false;

            return Security.Equals(otherAsIP.Security);
        }

        public override ILocality Clone()
        {
            return new LDLocalityCV72v2(this, m_PollerObjects);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection,
            ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            Init();

            base.CopyFrom(source, connection, modemSetup, securityV2);

            CopyProperties(source, securityV2);
        }


        public override void CopyFrom(ILocality source)
        {
            Init();

            base.CopyFrom(source);

            CopyProperties(source);
        }

        /// <summary>
        /// Defers to LDLocalityIP.Equals, so Security is not part of this comparison;
        /// IsEncryptionEqual compares it.
        /// </summary>
        public override bool Equals(ILocality other)
        {
            return base.Equals(other);
        }

        #endregion


        public IPDeviceNetworkInfomation IPDeviceInfo { get; set; }

        public DataCounters DataCounters { get; set; }

        public PingTimes PingTimes { get; set; }

        protected void Init()
        {
            lock (this)
            {
                Security = new LDSecuritySetupV2();
                IPDeviceInfo = new IPDeviceNetworkInfomation();
                DataCounters = new DataCounters();

                PingTimes = new PingTimes();
            }
        }

        void CopyProperties(Gateway source, DomainSecurityV2 securityV2)
        {
            if (source != null)
                lock (this)
                {
                    ((LDSecuritySetupV2) Security).Fill(securityV2);
                }
        }


        /// <summary>
        /// Security.Fill ignores a source whose security is not an LDSecuritySetupV2, which leaves
        /// the empty one from Init. The three extra properties are taken only from an
        /// ILDLocalityCV72 source and otherwise keep Init's new objects.
        /// </summary>
        void CopyProperties(ILocality source)
        {
            Security.Fill(source.Security);

            ILDLocalityCV72 otherAsILDLocalityCV72 = source as ILDLocalityCV72;

            if (otherAsILDLocalityCV72 != null)
            {
                IPDeviceInfo = otherAsILDLocalityCV72.IPDeviceInfo;
                DataCounters = otherAsILDLocalityCV72.DataCounters;
                PingTimes = otherAsILDLocalityCV72.PingTimes;
            }
        }
    }
}
