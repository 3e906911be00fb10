/*
 * Handler contract for one locality. It joins firmware and general communication with the
 * locality's live data, its control units, a communication logger, a timeout and a factory.
 * Callers Open it and learn the result from LocalityOpenAndVerified or
 * FailedOpeningAndVerifyingLocality; the failure event also carries a DateTime. They end it with
 * Stop or Release. It also exposes the related control-unit and locality-connection handlers.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.Types.LiveDataTypes.CommunicationLogger;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality.LiveData;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler
{
    public interface ILocalityCommunicationHandler : ICommunicationHandlerFirmware, ICommunicationHandler
    {
        ControlUnitCommunicationLogger ComLogger { get; }
        /// <summary>
        /// Redeclares LiveData with the narrower ILocalityLiveData type and hides
        /// ICommunicationHandler.LiveData, so which member is read depends on the static type the
        /// caller uses.
        /// </summary>
        ILocalityLiveData LiveData { get; }
        ILocality Locality { get; }
        System.Collections.Generic.List<LDControlPoint> ControlUnits { get; }
        int MaxTimeout { get; }
        IPollerDriverFactory Factory { get; }
        event Action<ILocalityLiveData> LocalityOpenAndVerified;
        event Action<DateTime, ILocalityLiveData> FailedOpeningAndVerifyingLocality;

        void Open();

        /// <summary>
        /// Stops the Connections and Communication
        /// </summary>
        void Stop(string info="");

        void Release();
        void OnPollingResult(Common.Types.DataContracts.EventObjects.IPollerEventDataContainer obj);
        void OnSecurityInfoReceived();
        /// <summary>
        /// Both methods default the flag to true; pass UnhookEvents the same value given to
        /// HookEvents so the two calls pair up.
        /// </summary>
        void HookEvents(bool hookVerificationHandler = true);
        void UnhookEvents(bool hookVerificationHandler = true);
        void HandleLocalityVerificationFailed();

        /// <summary>
        /// Sends to the locality communication handler the time to send to the locality
        /// </summary>
        /// <param name="newTime"></param>
        CommunicationStatus SendTimeLocality(DateTime? newTime = null);

        CommunicationStatus SendProductNameRequest();

        bool IsLocalityCheckable();
        bool IsConnectionOpen();
        bool IsReceivingPackage();
        IControlUnitCommunicationHandler GetControlUnitComHandler();
        ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler();
    }
}
