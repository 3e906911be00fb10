/*
 * Keeps a locality reached through a phone modem and identified by the number it dials. DialNumber
 * is copied from another phone-modem locality or from the gateway's ModemPhoneNumber. It takes
 * part in Equals and alone decides IsAddressEqual.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityPhoneModem : LDLocality, ILocalityPhoneModem
    {
        /// <summary>
        /// An LDLocality argument binds to the ILocality overload of CopyProperties, so DialNumber
        /// is copied only when the source is itself a phone-modem locality.
        /// </summary>
        public LDLocalityPhoneModem(LDLocality locality, IPollerObjectsChanged pollerObjects) : base(locality,
            pollerObjects)
        {
            CopyProperties(locality);
        }

        public LDLocalityPhoneModem(Gateway locality,
            GatewayConnector connection,
            DomainSecurityV2 securityV2,
            IPollerObjectsChanged pollerObjects,
            ModemSetup modemSetup)
            : base(locality, connection, securityV2, pollerObjects, modemSetup)
        {
            CopyProperties(locality);
        }

        public string DialNumber { get; set; }

        #region Overrides of LDLocality

        /// <summary>
        /// True only when the base comparison passes and other is an LDLocalityPhoneModem with the
        /// same DialNumber.
        /// </summary>
        public override bool Equals(ILocality other)
        {
            bool retVal = base.Equals(other);

            if (retVal)
            {
                LDLocalityPhoneModem otherByValue = other as LDLocalityPhoneModem;

                if (otherByValue != null)
                {
                    retVal &= (DialNumber == otherByValue.DialNumber);
                }
                else
                    retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Compares just DialNumber; null or any other locality type gives false.
        /// </summary>
        public override bool IsAddressEqual(ILocality other)
        {
            LDLocalityPhoneModem otherByValue = other as LDLocalityPhoneModem;

            if (otherByValue == null)
                return false;

            return DialNumber == otherByValue.DialNumber;
        }

        public override void CopyFrom(ILocality source)
        {
            base.CopyFrom(source);

            CopyProperties(source);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            base.CopyFrom(source, connection, modemSetup, securityV2);

            CopyProperties(source);
        }

        public override ILocality Clone()
        {
            return new LDLocalityPhoneModem(this, m_PollerObjects);
        }

        public override bool IsModem()
        {
            return true;
        }

        #endregion


        void Init()
        {
            DialNumber = string.Empty;
        }

        /// <summary>
        /// A source of another type leaves DialNumber unchanged.
        /// </summary>
        void CopyProperties(ILocality source)
        {
            LDLocalityPhoneModem byValue = source as LDLocalityPhoneModem;

            if (byValue != null)
            {
                DialNumber = byValue.DialNumber;
            }
        }

        /// <summary>
        /// Needs a non-null gateway. The number is taken as stored, so a null ModemPhoneNumber
        /// gives a null DialNumber.
        /// </summary>
        void CopyProperties(Gateway source)
        {
            DialNumber = source.ModemPhoneNumber;
        }
    }
}
