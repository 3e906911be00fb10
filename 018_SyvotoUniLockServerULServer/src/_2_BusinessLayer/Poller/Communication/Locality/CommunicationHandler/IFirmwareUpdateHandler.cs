/*
 * Uploads firmware, normally or quickly, and installs it; each step reports a bool.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public interface IFirmwareUpdateHandler
    {
        bool UploadFirmware();
        bool UploadFirmwareQuickly();
        bool InstallFirmware();
    }
}
