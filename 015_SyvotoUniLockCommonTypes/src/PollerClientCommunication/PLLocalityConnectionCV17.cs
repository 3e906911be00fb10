/*
 * Client-side model of a CV17 locality connection. It is built from live data through Fill and
 * later updated by polling results, IP setup info and firmware status events, and each of those is
 * applied only when its OID matches this object's OID. The sub-objects (address, device info, data
 * counters, ping times, GSM statistics) are kept and updated in place through their CopyFrom or
 * Update methods. Two firmware states meet in IPDeviceInfo: the state received from the device
 * comes with each poll, and the state sent to it comes from status change events.
 */
using System;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{

    [DataContract(Namespace = PollerProtocolDefinition.DataContractNamespace)]
    public sealed class PLLocalityConnectionCV17 : PLLocalityConnection, IPLIPDeviceInfo, IPLPingTimes, IPLDataTrafficCounters, IPLGSMModuleInfo, IPLLocalityConnectionInfo, IPLLocalityConnectionData
    {
        /// <summary>
        /// The sub-objects are created before Fill runs, because Fill and the later updates write
        /// into them rather than replacing them. Fill runs only for a non-null source.
        /// </summary>
        public PLLocalityConnectionCV17(ILocalityConnectionLiveData source)
            : base(source)
        {
            IpAddress = new PollerClientCommunication.IPAddressInfo();
            IPDeviceInfo = new IPDeviceNetworkInfomation();
            DataCounters = new DataContracts.EventObjects.ResultData.Firmware.DataCounters();
            PingTimes = new PingTimes();
            GSMModuleNetStatistics = new PollerClientCommunication.GSMModuleNetworkStatistics();

            if (source != null)
            {
                Fill(source);
            }
        }

        [DataMember]
        public IPDeviceNetworkInfomation IPDeviceInfo { get; private set; }

        [DataMember]
        public DataContracts.EventObjects.ResultData.Firmware.DataCounters DataCounters { get; private set; }

        [DataMember]
        public PingTimes PingTimes { get; set; }

        [DataMember]
        public PollerClientCommunication.GSMModuleNetworkStatistics GSMModuleNetStatistics { get; private set; }

        [DataMember]
        public PollerClientCommunication.IPAddressInfo IpAddress { get; private set; }

        [DataMember]
        public byte IdSwitchSetup { get; set; }

        [DataMember]
        public EncryptionStatusValue AccessCodeStatus { get; private set; }

        [DataMember]
        public EncryptionStatusValue EncryptionKeyStatus { get; private set; }

        [DataMember]
        public IFullSoftware CurrentFirmware { get; private set; }

        [DataMember]
        public DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState LastReceivedFirmwareFromDevice { get; private set; }

        /// <summary>
        /// This is set by OnFirmwareUpdatestatusChange and is reapplied to IPDeviceInfo on every
        /// polling result.
        /// </summary>
        [DataMember]
        public DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState LastSentFirmwareToDevice { get; set; }

        [DataMember]
        public bool QuickUploadInProgress { get; set; }

        public override DetailWindowType ObjectType
        {
            get { return DetailWindowType.LocalityConnectionCV17; }
        }

        /// <summary>
        /// A result that is not a ResultDataLocalityConnectionIPModem makes resultData null, so it
        /// fails the OID test and is ignored, as is a result for another OID.
        /// </summary>
        public override void OnPollingResult(IPollerObjectEventData pollerObjectEventData)
        {
            DataContracts.EventObjects.ResultData.ResultDataLocalityConnectionIPModem resultData =
                pollerObjectEventData as DataContracts.EventObjects.ResultData.ResultDataLocalityConnectionIPModem;

            if (OID != resultData?.OID)
            {
                return;
            }

            OID = resultData.OID;
            ParentOID = resultData.ParentOID;
            CurrentFirmware = resultData.CurrentFirmware;

            // The device info is copied from the result before the firmware fields below are set
            // on it.
            IPDeviceInfo.CopyFrom(resultData);

            // The firmware state from this polling result is stored first, so the shown status is
            // the current one.
            LastReceivedFirmwareFromDevice = resultData.FirmwareFromDevice ?? new DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState();
            IPDeviceInfo.FirmwareUpdateStatus = LastReceivedFirmwareFromDevice.StatusNumber;
            // The sent firmware state is applied after the received status number, on every poll.
            IPDeviceInfo.SetFirmwareUpdateState(LastSentFirmwareToDevice);

            AccessCodeStatus = resultData.AccessCodeStatus;
            EncryptionKeyStatus = resultData.EncryptionStatus;

            DataCounters.CopyFrom(resultData.DataCounters);

            // Update also moves the Min and Max values in PingTimes, not just Current.
            PingTimes.Update(resultData.PingTimeMS);

            // The uptime arrives as a number of seconds and is converted to a TimeSpan here.
            GSMModuleNetStatistics.CopyFrom(
                resultData.GSMModuleStatus,
                resultData.GSMModuleStartups,
                TimeSpan.FromSeconds(resultData.GSMModuleUptime),
                resultData.GSMModuleNetOutages,
                resultData.GSMModuleCurrentSignalLevel,
                resultData.GSMModuleMeanSignalLevel
                );


            // The base handling runs last, so it sees all of this class's fields already updated.
            base.OnPollingResult(pollerObjectEventData);
        }


        /// <summary>
        /// The IpAddress instance is kept and only its properties change, so other holders of that
        /// object see the new values. NotifyUpdated runs only when the OID matches.
        /// </summary>
        public void OnUpdateLocalityConnectionInfo(DataContracts.EventObjects.ResultData.ResultDataIPUnitSetup setupInfo)
        {
            if (OID == setupInfo.OID)
            {
                IpAddress.Hostname = setupInfo.IPHostname;
                IpAddress.Address = setupInfo.IPAddress;
                IpAddress.Port = setupInfo.IPPort;
                AccessCodeStatus = setupInfo.AccessCodeStatus;
                EncryptionKeyStatus = setupInfo.EncryptionKeyStatus;

                NotifyUpdated();
            }
        }


        /// <summary>
        /// Both the stored state and the base call are skipped for a different OID.
        /// </summary>
        public override void OnFirmwareUpdatestatusChange(DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState firmwareUpdate)
        {
            if (OID == firmwareUpdate.OID)
            {
                LastSentFirmwareToDevice = firmwareUpdate;
                IPDeviceInfo.SetFirmwareUpdateState(LastSentFirmwareToDevice);
                base.OnFirmwareUpdatestatusChange(firmwareUpdate);
            }
        }

        /// <summary>
        /// A null source clears this object. A source of another type copies only the base part.
        /// For a CV17 source, CurrentFirmware, both firmware states and QuickUploadInProgress are
        /// not copied here.
        /// </summary>
        public override void CopyFrom(PLBase source)
        {
            if (source == null)
            {
                Clear();
            }
            else
            {
                PLLocalityConnectionCV17 src = source as PLLocalityConnectionCV17;
                if (src != null)
                {
                    IPDeviceInfo.CopyFrom(src.IPDeviceInfo);
                    DataCounters.CopyFrom(src.DataCounters);
                    PingTimes.CopyFrom(src.PingTimes);
                    GSMModuleNetStatistics.CopyFrom(src.GSMModuleNetStatistics);
                    IpAddress.CopyFrom(src.IpAddress);
                    IdSwitchSetup = src.IdSwitchSetup;
                    AccessCodeStatus = src.AccessCodeStatus;
                    EncryptionKeyStatus = src.EncryptionKeyStatus;
                }
                base.CopyFrom(source);
            }
        }

        /// <summary>
        /// The base part is filled first. Address and ID switch are taken only when the setup is a
        /// CV17 setup, with the port turned into a string. The encryption statuses are taken only
        /// from encrypted live data. The firmware objects are then created if still null, so
        /// readers find non-null values.
        /// </summary>
        public override void Fill(ILocalityConnectionLiveData source)
        {
            if (source == null)
            {
                return;
            }

            base.Fill(source);

            ILocalityConnectionSetupCV17 setupCV17 = source.ConnectionSetup as ILocalityConnectionSetupCV17;
            if (setupCV17 != null)
            {
                IpAddress.CopyFrom(setupCV17.Hostname, setupCV17.IPAddress, setupCV17.IPPort.ToString());
                IdSwitchSetup = setupCV17.IDSwitch;
            }

            ILocalityConnectionLiveDataEncrypted encryptedSource = source as ILocalityConnectionLiveDataEncrypted;
            if (encryptedSource != null)
            {
                AccessCodeStatus = encryptedSource.AccessCodeStatus;
                EncryptionKeyStatus = encryptedSource.EncryptionKeyStatus;
            }

            if (CurrentFirmware == null)
            {
                CurrentFirmware = new DataContracts.EventObjects.FullSoftwareType();
            }

            if (LastReceivedFirmwareFromDevice == null)
            {
                LastReceivedFirmwareFromDevice = new DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState();
            }
        }

        public override LocalityConnectionType GetConnectionType()
        {
            return LocalityConnectionType.CV17;
        }

        /// <summary>
        /// This recreates most sub-objects and resets both encryption statuses to Unknown after the
        /// base reset. GSMModuleNetStatistics, IdSwitchSetup and LastSentFirmwareToDevice are not
        /// touched here.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            IPDeviceInfo = new IPDeviceNetworkInfomation();
            IpAddress = new PollerClientCommunication.IPAddressInfo();
            DataCounters = new DataContracts.EventObjects.ResultData.Firmware.DataCounters();
            PingTimes = new PingTimes();
            AccessCodeStatus = EncryptionStatusValue.Unknown;
            EncryptionKeyStatus = EncryptionStatusValue.Unknown;

            CurrentFirmware = new DataContracts.EventObjects.FullSoftwareType();
            LastReceivedFirmwareFromDevice = new DataContracts.EventObjects.ResultData.Firmware.FirmwareUpdateState();
        }
    }
}
