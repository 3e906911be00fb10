/*
 * Reacts to rejected locality replies by sending corrective packets, built by the transmit
 * protocol, through the base handler's HandleTransmit. A security info request follows each
 * correction when IsEncryptionStatusOK holds. The protocol can be swapped after construction
 * through SetProtocol.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.CommunicationHandler;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol;
using Syvoto.SharedLibrary.Diagnostics;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Locality.CommunicationHandler
{
    public class InvalidResponseHandlerProtocolV2 : InvalidResponseHandler
    {
        private IInvalidResponseTransmitProtocol m_Protocol;
        public InvalidResponseHandlerProtocolV2(IInvalidResponseTransmitProtocol protocol, ICommunicationHandler comHandler) : base(comHandler)
        {
            m_Protocol = protocol;
        }
        /// <summary>
        /// Replaces only the source of outgoing packets; it does not change which protocol this
        /// handler is hooked to for incoming events.
        /// </summary>
        public void SetProtocol(IInvalidResponseTransmitProtocol protocol)
        {
            m_Protocol = protocol;
        }
        protected override void HandleInvalidTimeFrame()
        {
            DebugInfo.AddMethodInfo(excludeParameterValues: true);
            // Security info is requested first, and the time is set only if IsEncryptionStatusOK
            // holds after that transmit; the closing request reads the security state again once
            // the time has been set.
            HandleTransmit(m_Protocol.GetSecurityInfoRequest());
            if (IsEncryptionStatusOK())
            {
                HandleTransmit(m_Protocol.GetSetTimePacket());
                HandleTransmit(m_Protocol.GetSecurityInfoRequest());
            }
        }

 
        protected override void HandleInvalidEncryptionKey()
        {
            DebugInfo.AddMethodInfo(excludeParameterValues: true);
            HandleTransmit(m_Protocol.GetSetEncryptionKey());
            if (IsEncryptionStatusOK())
            {
                HandleTransmit(m_Protocol.GetSecurityInfoRequest());
            }
        }

        protected override void HandleInvalidAccessKey()
        {
            DebugInfo.AddMethodInfo(excludeParameterValues: true);
            HandleTransmit(m_Protocol.GetSetAccessKey());
            if (IsEncryptionStatusOK())
            {
                HandleTransmit(m_Protocol.GetSecurityInfoRequest());
            }
        }
    }
}
