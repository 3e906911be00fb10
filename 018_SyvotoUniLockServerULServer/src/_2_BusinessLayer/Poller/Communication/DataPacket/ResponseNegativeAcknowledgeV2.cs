/*
 * Holds a protocol V2 NACK: the command it answers, the error byte, and a Danish message looked up
 * from the error code. Both constructors zero the two fields through init. ToString combines all
 * three for logging, and a subclass can override GetMessage to add codes of its own.
 */
using Syvoto.SharedLibrary.Conversion;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class ResponseNegativeAcknowledgeV2 : ResponsePacketV2, IResponseNegativeAcknowledge
    {
        public ResponseNegativeAcknowledgeV2()
        {
            init();
        }

        public ResponseNegativeAcknowledgeV2(ProtocolV2Command command) : base(command)
        {
            init();
        }

        public ushort ResponseCommand { get; set; }
        /// <summary>
        /// Set from one payload byte by the decoder, so it holds 0 to 255 there.
        /// </summary>
        public int ErrorCode { get; set; }

        public override string ToString()
        {
            // ResponseCommand is printed in hex after the "0x" prefix, and ErrorCode is printed in
            // decimal.
            return string.Format("NACK - ResponseCommand: 0x{0}, ErrorCode: {1}, Message: {2}", ConvertUtil.IntToHex(ResponseCommand, 0), ErrorCode, GetMessage());
        }

        public NackErrorCodesV2 GetErrorCode()
        {
            return (NackErrorCodesV2)ErrorCode;
        }

        /// <summary>
        /// Codes not listed in the switch give an empty string.
        /// </summary>
        protected virtual string GetMessage()
        {
            string message = string.Empty;
            NackErrorCodesV2 errorCode = GetErrorCode();
            switch (errorCode)
            {
                case NackErrorCodesV2.NotDefined:
                    message = "Ikke defineret";
                    break;
                case NackErrorCodesV2.DecriptionFailed:
                    message = "Fejl under dekryptering - fejl i integritetstjek eller den brugte nøgle må ikke bruges";
                    break;
                case NackErrorCodesV2.TimeWindowFailed:
                    message = "Dekrypteret korrekt, men tidspunkt ligger udenfor det tilladte tidsvindue.";
                    break;
                case NackErrorCodesV2.UnknownCommand:
                    message = "Ukendt kommando";
                    break;
                case NackErrorCodesV2.InvalidParams:
                    message = "Ugyldige parametre";
                    break;
                case NackErrorCodesV2.InternalError:
                    message = "Intern fejl";
                    break;
            }
            return message;
        }

        /// <summary>
        /// Both constructors call this, so a NACK without payload reports command 0 and error code
        /// 0.
        /// </summary>
        private void init()
        {
            ResponseCommand = 0;
            ErrorCode = 0;
        }
    }
}
