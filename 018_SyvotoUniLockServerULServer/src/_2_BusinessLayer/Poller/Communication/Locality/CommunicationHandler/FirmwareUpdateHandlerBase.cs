/*
 * Abstract base for firmware update handlers: it stores the firmware unit protocol, the driver
 * factory and the communication handler given at construction, and leaves upload, quick upload and
 * install to subclasses, each reporting success as a bool.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public abstract class FirmwareUpdateHandlerBase : IFirmwareUpdateHandler
    {
        protected IProtocol2FirmwareUnit m_LiveData;
        protected IPollerDriverFactory m_Factory;
        protected readonly ICommunicationHandler m_CommunicationHandler;
        public abstract bool UploadFirmware();
        public abstract bool UploadFirmwareQuickly();
        public abstract bool InstallFirmware();
        /// <summary>
        /// Arguments are stored as given, with no null check; of the three fields only the
        /// communication handler is readonly.
        /// </summary>
        protected FirmwareUpdateHandlerBase(IProtocol2FirmwareUnit liveData, 
            IPollerDriverFactory factory, ICommunicationHandler communicationHandler)
        {
            m_LiveData = liveData;
            m_Factory = factory;
            m_CommunicationHandler = communicationHandler;
        }
    }
}
