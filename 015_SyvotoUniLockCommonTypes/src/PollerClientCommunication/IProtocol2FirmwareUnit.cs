/*
 * Firmware state of a unit: its current firmware, the last firmware update states received from
 * and sent to the device, and whether a quick upload is running; every property is settable.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IProtocol2FirmwareUnit :
        ILDBaseType,
        IUniLockObject
    {
        IFullSoftware CurrentFirmware { get; set; }
        FirmwareUpdateState LastReceivedFirmwareFromDevice { get; set; }
        FirmwareUpdateState LastSentFirmwareToDevice { get; set; }
        bool QuickUploadInProgress { get; set; }
    }
}
