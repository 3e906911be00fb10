/*
 * Locality callbacks for polling time updates, poller service state given as a string, and
 * firmware update state, on top of polling events and object data.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityData :
        IPLPollingEvent,
        IPLPollerObjectData
    {
        void OnPollingTimeUpdated(PLTimingUpdate timeStatus);
        void OnPollerServiceStateChanged(string pollingAction);
        void OnFirmwareUpdatestatusChange(FirmwareUpdateState firmwareUpdate);
    }
}
