/*
 * Declares the same three callbacks as IPLLocalityData, so a class implementing both satisfies
 * each with one set of public methods.
 */
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
    public interface IPLLocalityConnectionData :
        IPLPollingEvent
    {
        void OnPollingTimeUpdated(PLTimingUpdate timeStatus);
        void OnPollerServiceStateChanged(string pollingAction);
        void OnFirmwareUpdatestatusChange(FirmwareUpdateState firmwareUpdate);
    }
}
