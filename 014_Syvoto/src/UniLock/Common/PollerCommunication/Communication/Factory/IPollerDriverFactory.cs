/*
 * Hands out every part of one communication stack: the locality connection, the locality,
 * control-unit and locality-connection handlers, their protocols, and the two firmware protocols.
 * It also supplies the verification handler, the key selector, the encryption factory and the
 * received data and packet queues. Two setters let callers supply the locality protocol and the
 * encryption factory, and Release ends its use.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.ControlUnit.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Verification;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LocalityConnection.Protocol;
using Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate;
using Syvoto.SharedLibrary.Crypto.EncryptionKeySelecter;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Factory
{
    public interface IPollerDriverFactory
    {
        ILocalityConnection GetLocalityConnection();
        ILocalityCommunicationHandler GetLocalityCommunicationHandler();
        /// <summary>
        /// The locality and locality-connection firmware protocols share the IProtocolFirmware
        /// type, so callers must pick the right getter, because the compiler cannot tell them
        /// apart.
        /// </summary>
        IProtocolFirmware GetLocalityFirmwareProtocol();
        ILocalityVerificationHandler GetLocalityVerificationHandler();
        IControlUnitCommunicationHandler GetControlUnitCommunicationHandler();
        ILocalityConnectionProtocol GetLocalityConnectionProtocol();
        IControlUnitProtocol GetControlUnitProtocol();
        ILocalityProtocol GetLocalityProtocol();
        IProtocolFirmware GetLocalityConnectionFirmwareProtocol();
        ILocalityConnectionCommunicationHandler GetLocalityConnectionCommunicationHandler();
        IEncryptionKeySelector GetEncryptionKeySelector();
        IEncryptionFactory GetEncryptionFactory();
        void Release();
        void SetLocalityProtocol(ILocalityProtocol localityProtocol);
        void SetEncryptionFactory(IEncryptionFactory encryptionFactory);

        /// <summary>
        /// Raw received data and parsed received packets each have their own queue.
        /// </summary>
        IReceivedDataQueue GetReceivedDataQueue();
        IReceivedPacketQueue GetReceivedPacketQueue();
    }
}
