/*
 * Handler contract for the connection to a remote unit. Open takes the unit, the result arrives
 * through DialupUnitOpenAndVerified or FailedOpeningAndVerifyingDialupUnit, and Stop or Release
 * ends it. It exposes a ReceivedDataQueue and a reader that is started and stopped separately. The
 * end of a data string can be reported from the driver or from the inbuffer.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Connection.LiveData;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler
{
    /// <summary>
    /// Interface for the Communication Handler (SCV-Modem) used in the Poller-Client for communication
    /// </summary>
    public interface ILocalityConnectionCommunicationHandler: ICommunicationHandlerFirmware, ICommunicationHandler
    {
        event Action DataStringEndReached;
        event Action<ILocalityConnectionLiveData> DialupUnitOpenAndVerified;
        event Action<DateTime, ILocalityConnectionLiveData> FailedOpeningAndVerifyingDialupUnit;

        IReceivedDataQueue ReceivedDataQueue { get; }

        void StartReader();
        void StopReader();

        void Stop(string info);


        void HandleDataStringEndReachedFromDriver();
        void HandleDataStringEndReachedFromInbuffer();

        bool IsConnectionOpen();
        bool IsConnectionClosed();

        void Open(ILocality remoteUnit);
        void HookEvents();

        /// <summary>
        /// Redeclares LiveData with the narrower ILocalityConnectionLiveData type, hiding the base
        /// member; OID is redeclared as well.
        /// </summary>
        ILocalityConnectionLiveData LiveData { get; }
        long OID { get; }
        void Release();
    }
}
