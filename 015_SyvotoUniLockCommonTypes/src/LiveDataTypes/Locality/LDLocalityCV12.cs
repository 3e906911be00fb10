/*
 * USB locality that adds an ID switch value plus device information, data counter and jumper
 * objects. Both constructors run Init to create fresh sub-objects. Copies then fill those objects
 * through their own CopyFrom methods instead of assigning the source's objects.
 */
using System;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Locality
{
    public class LDLocalityCV12 : LDLocality, IEquatable<LDLocalityCV12>, ILDLocalityCV12
    {
        /// <summary>
        /// Init must run before CopyFrom_exe, which calls CopyFrom on DataCounters, USBDeviceInfo
        /// and Jumpers and so needs them to exist.
        /// </summary>
        public LDLocalityCV12(LDLocality locality, IPollerObjectsChanged pollerObjects)
            : base(locality, pollerObjects)
        {
            Init();
            CopyFrom_exe(locality);
        }

        public LDLocalityCV12(Gateway locality, GatewayConnector connection, IPollerObjectsChanged pollerObjects)
            : base(locality, connection, null, pollerObjects, null)
        {
            Init();
            // For USB, the connector's PortNumber field supplies the ID switch value.
            IDSwitch = connection.PortNumber;
        }



        public USBDeviceInformation USBDeviceInfo { get; set; }
     
        public DataCounters DataCounters { get; set; }
        
        public Jumpers Jumpers { get; set; }

        public byte IDSwitch { get; set; }

        public override ILocality Clone()
        {
            return new LDLocalityCV12(this, m_PollerObjects);
        }

        public override void CopyFrom(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            CopyProperties(source, connection, modemSetup, securityV2);
        }

        /// <summary>
        /// base.CopyFrom refreshes the shared fields and the connection setup first. The
        /// USB-specific values follow only if the source is a CV12.
        /// </summary>
        public override void CopyFrom(ILocality source)
        {
            base.CopyFrom(source);
            CopyFrom_exe(source);
        }

        private void CopyFrom_exe(ILocality source)
        {
            LDLocalityCV12 target = source as LDLocalityCV12;

            if (target != null)
            {
                IDSwitch = target.IDSwitch;
                DataCounters.CopyFrom(target.DataCounters);
                USBDeviceInfo.CopyFrom(target.USBDeviceInfo);
                Jumpers.CopyFrom(target.Jumpers);
            }
        }

        private void Init()
        {
            IDSwitch = 0;
            USBDeviceInfo = new USBDeviceInformation();
            DataCounters = new DataCounters();
            Jumpers = new Jumpers();
        }

        #region Equals & Clone
        /// <summary>
        /// Equality ignores the ID switch and the USB sub-objects.
        /// </summary>
        public bool Equals(LDLocalityCV12 other)
        {
            return base.Equals(other);
        }

        protected override void CopyProperties(Gateway source, GatewayConnector connection, ModemSetup modemSetup, DomainSecurityV2 securityV2)
        {
            if (source != null)
            {
                lock (this)
                {
                    base.CopyProperties(source, connection, modemSetup, securityV2);
                    // Re-read from the connector on each Gateway refresh, so the ID switch follows
                    // the stored configuration.
                    IDSwitch = connection.PortNumber;
                }
            }
        }

        #endregion
    }
}
