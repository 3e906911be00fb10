/*
 * Adds a CV17-specific text for the NotAccepted code and leaves all other NACK messages to the V2
 * base class.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseNegativeAcknowledgeCV17 : ResponseNegativeAcknowledgeV2
    {
        public ResponseNegativeAcknowledgeCV17()
        {
        }

        public ResponseNegativeAcknowledgeCV17(CV17Command command) : base(command)
        {
        }

        public ResponseNegativeAcknowledgeCV17(ProtocolV2Command command) : base(command)
        {
        }

        /// <summary>
        /// Only NotAccepted is handled here; every other code falls through to the V2 texts.
        /// </summary>
        protected override string GetMessage()
        {
            string message;
            NackErrorCodesCV17 errorCode = GetErrorCode();
            switch (errorCode)
            {
                case NackErrorCodesCV17.NotAccepted:
                    message = "Simkort ikke isat";
                    break;
                default:
                    message = base.GetMessage();
                    break;
            }
            return message;
        }

        /// <summary>
        /// Reads the same integer ErrorCode as a CV17 enum value.
        /// </summary>
        private NackErrorCodesCV17 GetErrorCode()
        {
            return (NackErrorCodesCV17)ErrorCode;
        }
    }
}
