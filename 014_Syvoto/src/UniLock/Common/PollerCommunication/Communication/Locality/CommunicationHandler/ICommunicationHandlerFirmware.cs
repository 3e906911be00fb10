using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    /// <summary>
    /// Adds firmware upload and install to a handler.
    /// </summary>
    public interface ICommunicationHandlerFirmware : ICommunicationHandler
    {
        IProtocolFirmware GetFirmwareProtocol();

        /// <summary>
        /// Uploads the firmware, wait until it is done
        /// </summary>
        /// <returns></returns>
        bool UploadFirmware();

        /// <summary>
        /// Uploads the firmware quickly.
        /// No verification is done.
        /// </summary>
        /// <returns></returns>
        bool UploadFirmwareQuickly();
        /// <summary>
        /// Installs firmware already uploaded to the unit.
        /// </summary>
        bool InstallFirmware();
        bool InstallFirmwareOnInitialConnection();
    }
}
