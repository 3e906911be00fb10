/*
 * Declares a callback signature that carries a control point, an LS10 transmit packet, three LS10
 * checksums for keys, security levels and timetables, and a status byte.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ControlPoint;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol
{
  public delegate void ControlUnitCheckDelegate(LDControlPoint kpunkt,
    DataPacketTransmitLS10 ls10String,
    ushort checksumKeysLS10,
    ushort checksumSecurityLevelLS10,
    ushort checksumTimetablesLS10,
    byte status);
}
