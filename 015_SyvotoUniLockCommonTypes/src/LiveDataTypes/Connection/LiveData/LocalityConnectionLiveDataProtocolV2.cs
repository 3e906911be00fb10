/*
 * Live data for protocol v2 connections, adding firmware, network, counter, ping and GSM
 * statistics fields to the encrypted connection live data. The constructor creates each of these
 * objects, so they are non-null right after construction, and the setters let them be replaced
 * later. QuickUploadInProgress starts false.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData
{
    /// <summary>
    /// Locality Connection LiveData with protocol v2 fields included.
    /// </summary>
    public class LocalityConnectionLiveDataProtocolV2 : LocalityConnectionLiveDataEncrypted, ILocalityConnectionLiveDataProtocolV2
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public LocalityConnectionLiveDataProtocolV2(ILocalityConnectionSetup connection)
            : base(connection)
        {
            // The firmware starts as a new, default FullSoftwareType.
            CurrentFirmware = new FullSoftwareType();
            // Received and sent update states are separate objects, so changes to one direction
            // leave the other untouched.
            LastReceivedFirmwareFromDevice = new FirmwareUpdateState();
            LastSentFirmwareToDevice = new FirmwareUpdateState();
            IPDeviceInfo = new IPDeviceNetworkInfomation();
            // Counters and ping times start from fresh objects for each live-data instance.
            DataCounters = new DataCounters();
            PingTimes = new PingTimes();
            GSMModuleNetStatistics = new GSMModuleNetworkStatistics();
        }

        #region Properties
        /// <inheritdoc/>
        public IFullSoftware CurrentFirmware { get; set; }

        /// <inheritdoc/>
        public FirmwareUpdateState LastReceivedFirmwareFromDevice { get; set; }

        /// <inheritdoc/>
        public FirmwareUpdateState LastSentFirmwareToDevice { get; set; }

        /// <inheritdoc/>
        public bool QuickUploadInProgress { get; set; }

        /// <inheritdoc/>
        public IPDeviceNetworkInfomation IPDeviceInfo { get; set; }
        
        /// <inheritdoc/>
        public DataCounters DataCounters { get; set; }

        /// <inheritdoc/>
        public PingTimes PingTimes { get; set; }

        /// <inheritdoc/>
        public GSMModuleNetworkStatistics GSMModuleNetStatistics { get; set; }
        #endregion // Properties
    }
}
