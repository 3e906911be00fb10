/*
 * Tracks invalid responses: it hooks a protocol's invalid-response events, takes results through
 * Handle, reports through CheckForInvalidResponses and can reset its encryption status.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface IInvalidResponseHandler
    {
        void Handle(CommunicationStatus result);
        CommunicationStatus CheckForInvalidResponses();

        void ResetEncryptionStatus();
        void HookEvents(IInvalidResponseReceiveProtocol protocol);
        void UnhookEvents(IInvalidResponseReceiveProtocol protocol);
    }
}
