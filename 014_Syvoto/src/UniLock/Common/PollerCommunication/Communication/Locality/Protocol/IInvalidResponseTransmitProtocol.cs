/*
 * Builds the recovery packets: a security info request, set time with an optional time, set
 * encryption key and set access key.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Locality.Protocol
{
    public interface IInvalidResponseTransmitProtocol
    {
        IDataPacketTransmit GetSecurityInfoRequest();
        IDataPacketTransmit GetSetTimePacket(DateTime? dateTime = null);
        IDataPacketTransmit GetSetEncryptionKey();
        IDataPacketTransmit GetSetAccessKey();
    }
}
