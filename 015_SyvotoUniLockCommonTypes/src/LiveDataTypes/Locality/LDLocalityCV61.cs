/*
 * Modem locality that Create builds for both Hayes and CV17 connectors. It adds the remote modem
 * type, port, access code and access code status, plus device, GSM, counter, jumper and ping
 * sub-objects. Init sets defaults, and the values then come either from another CV61 or from the
 * gateway's ModemRemoteAccessCode. Copying from another CV61 assigns the source's sub-objects as
 * they are, and the access code status that is reported depends on RemoteModemType.
 */
using System;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityCV61 : LDLocalityPhoneModem, IEquatable<LDLocalityCV61>, ILDLocalityCV61
    {
        /// <summary>
        /// Copying happens only when the source is a CV61, otherwise Init's defaults stay.
        /// PortNumber is set here and then set again inside CopyProperties.
        /// </summary>
        public LDLocalityCV61(LDLocality locality, IPollerObjectsChanged pollerObjects)
            : base(locality, pollerObjects)
        {
            Init();
            
            LDLocalityCV61 l = locality as LDLocalityCV61;

            if (l != null)
            {
                PortNumber = l.PortNumber;
                
                CopyProperties(locality);
            }
        }

        public LDLocalityCV61(Gateway locality, GatewayConnector connection, DomainSecurityV2 securityV2, IPollerObjectsChanged pollerObjects, ModemSetup modemSetup)
            : base(locality, connection, securityV2, pollerObjects, modemSetup)
        {
            Init();
            PortNumber = connection.PortNumber;
            
            // This call resolves to the Gateway overload, which takes the access code from
            // ModemRemoteAccessCode while holding the instance lock.
            CopyProperties(locality);
        }


        public ModemType RemoteModemType { get; set; }

        public byte PortNumber { get; set; }
  
        private EncryptionStatusValue m_AccessCodeStatus;
        public EncryptionStatusValue AccessCodeStatus
        {
            // The stored status is reported only for a CV61GsmV2 remote modem; for any other type
            // the getter returns Unavailable. For example, right after Init the modem type is
            // StandardHayes, so reading this gives Unavailable even though Unknown was stored.
            get { return RemoteModemType == ModemType.CV61GsmV2 ? m_AccessCodeStatus : EncryptionStatusValue.Unavailable; }
            set { m_AccessCodeStatus = value; }
        }

        public ModemDeviceInformation ModemDeviceInfo { get; set; }

        public GSMModule GsmModuleInfo { get; set; }

        public DataCounters DataCounters { get; set; }

        public Jumpers Jumpers { get; set; }

        public PingTimes PingTimes { get; set; }

        public string AccessCode { get; set; }
        
        private void Init()
        {
            RemoteModemType     = ModemType.StandardHayes;
            // The port defaults to 1 until a connector or a source CV61 supplies one.
            PortNumber          = 1;
            AccessCode          = String.Empty;
            AccessCodeStatus    = EncryptionStatusValue.Unknown;
            ModemDeviceInfo     = new ModemDeviceInformation();
            GsmModuleInfo       = new GSMModule();
            DataCounters        = new DataCounters();
            Jumpers             = new Jumpers();
            PingTimes           = new PingTimes();
        }

        public override void CopyFrom(ILocality source)
        {
            base.CopyFrom(source);
            CopyProperties(source);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            // The base refresh runs first; then the port is taken from the connector and the
            // access code from the gateway.
            base.CopyFrom(source, connection, modemSetup, securityV2);
            PortNumber = connection.PortNumber;
            CopyProperties(source);
        }

        private void CopyProperties(ILocality source)
        {
            LDLocalityCV61 target = source as LDLocalityCV61;

            if (target != null)
            {
                // RemoteModemType is copied before AccessCodeStatus. The status read from the
                // source has already passed through its getter, so a source whose modem type is
                // not CV61GsmV2 hands over Unavailable instead of its stored value.
                RemoteModemType         = target.RemoteModemType;
                PortNumber              = target.PortNumber;
                AccessCode              = target.AccessCode;
                AccessCodeStatus        = target.AccessCodeStatus;
                // These sub-objects are assigned from the source as they are, not filled through
                // CopyFrom as LDLocalityCV12 does.
                ModemDeviceInfo         = target.ModemDeviceInfo;

                GsmModuleInfo           = target.GsmModuleInfo;
                DataCounters            = target.DataCounters;
                Jumpers                 = target.Jumpers;
                PingTimes               = target.PingTimes;
            }
        }

        private void CopyProperties(Gateway source)
        {
            if (source != null)
            {
                lock (this)
                {
                    AccessCode = source.ModemRemoteAccessCode;
                }
            }
        }

        #region Equals & Clone

        public override ILocality Clone()
        {
            return new LDLocalityCV61(this, m_PollerObjects);
        }

        /// <summary>
        /// Returns false for null. Otherwise the base comparison must pass and the access codes
        /// must match by ordinal string equality.
        /// </summary>
        public bool Equals(LDLocalityCV61 other)
        {
            if (other == null)
            {
                return false;
            }
            
            bool result = base.Equals(other);
            if (result)
            {
                result &= AccessCode == other.AccessCode;
            }
            return result;
        }

        #endregion
    }
}
