/*
 * Turns a received protocol V2 packet into a typed response object, based on its command. Decipher
 * stores the packet in m_Packet, and every handler reads its payload from there. ACK and NACK
 * carry a big-endian 2-byte command, and NACK adds an error byte. Security info is cut into fixed
 * fields. A status reply is read from an 11-byte software header, and the rest goes to a KLV
 * handler chosen by software type and number.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.DataPacket
{
    public class DeciferResponsePacketProtocolV2 : IDeciferResponsePacket
    {
        /// <summary>
        /// Only valid after Decipher assigns it, since the handlers and
        /// GetResponseNegativeAcknowledge read it.
        /// </summary>
        protected IDataPacketReceiverProtocolV2 m_Packet;

        public virtual IResponsePacket Decipher(IDataPacketReceiver packet)
        {
            m_Packet = packet as IDataPacketReceiverProtocolV2;
            // Packets that are not IDataPacketReceiverProtocolV2 give a null result.
            if (m_Packet == null)
            {
                return null;
            }

            IResponsePacket responsePacket = null;

            // Undefined, StatusReq, SetReq and unlisted commands leave the result null. For
            // unlisted commands the debugger breaks first if one is attached.
            switch ((ProtocolV2CommandEnum)m_Packet.Command)
            {
                case ProtocolV2CommandEnum.Ack:
                    responsePacket = HandleAck();
                    break;
                case ProtocolV2CommandEnum.Nak:
                    responsePacket = HandleNack();
                    break;
                case ProtocolV2CommandEnum.StatusRes:
                    responsePacket = HandleStatusResponse();
                    break;
                case ProtocolV2CommandEnum.Securityinfo:
                    responsePacket = HandleSecurityinfo();
                    break;
                case ProtocolV2CommandEnum.Undefined:
                    SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Unknown packet: " + packet));
                    break;
                case ProtocolV2CommandEnum.StatusReq:
                    break;
                case ProtocolV2CommandEnum.SetReq:
                    break;
                default:
                    if (System.Diagnostics.Debugger.IsAttached)
                        System.Diagnostics.Debugger.Break();
                    break;
            }

            return responsePacket;
        }

        private ResponsePacketV2 HandleSecurityinfo()
        {
            ResponseSecurityInfo response = new ResponseSecurityInfo(m_Packet.Command);

            // The 28 bytes are four, four, four and sixteen bytes, copied into the response's
            // existing arrays. Shorter data leaves the response as constructed.
            if (m_Packet.Data.Count >= 28)
            {
                byte[] value = m_Packet.Data.ToArray();
                Array.Copy(value, 0, response.AccessKeyID, 0, 4);
                Array.Copy(value, 4, response.EncryptionKeyID, 0, 4);
                Array.Copy(value, 8, response.TimeCode, 0, 4);
                Array.Copy(value, 12, response.PublicKey, 0, 16);
            }

            return response;
        }

        private ResponsePacketV2 HandleStatusResponse()
        {
            ResponseStatus response = new ResponseStatus(m_Packet.Command);
            if (m_Packet.Data.Count >= 11) // At least: Software-type, software-version, software-revision
            {
                response.FullSoftware.SoftwareType = $"{(char)m_Packet.Data[0]}{(char)m_Packet.Data[1]}{(char)m_Packet.Data[2]}";
                // The number is the BCDToDec results of bytes 3 and 4 as hundreds and units;
                // results of 1 and 35 give 135.
                response.FullSoftware.SoftwareNumber = (ushort)(m_Packet.Data[3].BCDToDec() * 100 + m_Packet.Data[4].BCDToDec());
                response.FullSoftware.MajorVersion = m_Packet.Data[5].BCDToDec();
                response.FullSoftware.MinorVersion = m_Packet.Data[6].BCDToDec();
                response.FullSoftware.Revision.Decade = m_Packet.Data[7].BCDToDec();
                response.FullSoftware.Revision.Year = m_Packet.Data[8].BCDToDec();
                response.FullSoftware.Revision.Month = m_Packet.Data[9].BCDToDec();
                response.FullSoftware.Revision.Day = m_Packet.Data[10].BCDToDec();

                int offset = 11;

                IKLVHandler klvHandler = GetKlvHandler(response.FullSoftware, response);
                klvHandler.HandleData(m_Packet.Data, offset);
                // The KLV handler's response replaces the one built here, so the header fields
                // must already be set before HandleData runs.
                response = klvHandler.GetStatusResponse();
            }

            return response;
        }

        /// <summary>
        /// Only PIC software 135 and 150 map to CV72KLV, and 136 to CV17KLV. Any other software
        /// falls back to KLVDummy.
        /// </summary>
        private static IKLVHandler GetKlvHandler(IFullSoftware fullSoftware, ResponseStatus statusResponse)
        {
            if (fullSoftware.SoftwareType == "PIC")
            {
                if (fullSoftware.SoftwareNumber == 135)
                {
                    return new CV72KLV(statusResponse);
                }
                if (fullSoftware.SoftwareNumber == 136)
                {
                    return new CV17KLV(statusResponse);
                }
                if (fullSoftware.SoftwareNumber == 150)
                {
                    return new CV72KLV(statusResponse);
                }
            }
            return new KLVDummy(statusResponse);
        }

        private IResponsePacket HandleNack()
        {
            IResponseNegativeAcknowledge responsePacket = GetResponseNegativeAcknowledge();

            if (m_Packet.Data.Count >= 3) // 2 bytes command and 1 byte ErrorCode
            {
                // Big-endian: bytes 0x12 then 0x34 give command 0x1234.
                responsePacket.ResponseCommand = (ushort)(m_Packet.Data[0] * 256);
                responsePacket.ResponseCommand += m_Packet.Data[1];
                responsePacket.ErrorCode = m_Packet.Data[2];
            }

            DebugInfo.AddMethodInfo(responsePacket.ToString());
            return responsePacket;
        }

        /// <summary>
        /// Subclasses override this to choose the NACK type; it is called before the payload is
        /// parsed.
        /// </summary>
        protected virtual IResponseNegativeAcknowledge GetResponseNegativeAcknowledge()
        {
            return new ResponseNegativeAcknowledgeV2(m_Packet.Command);
        }

        private ResponsePacketV2 HandleAck()
        {
            ResponseAcknowledge packet = new ResponseAcknowledge(m_Packet.Command);
            // Less than two bytes leaves ResponseCommand as constructed.
            if (m_Packet.Data.Count >= 2) // 2 bytes command
            {
                packet.ResponseCommand = (ushort)(m_Packet.Data[0] * 256);
                packet.ResponseCommand += m_Packet.Data[1];
            }

            return packet;
        }

        private NackErrorCodesV2 GetErrorCode(byte errorCode)
        {
            try
            {
                return (NackErrorCodesV2)errorCode;
            }
            catch (Exception)
            {
                return NackErrorCodesV2.NotDefined;
            }
        }
    }
}
