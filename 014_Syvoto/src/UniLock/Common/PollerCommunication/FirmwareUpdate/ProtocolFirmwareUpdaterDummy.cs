/*
 * Protocol with no overrides, so every answer is ProtocolFirmwareBase's default, which reports no
 * update support.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
  public class ProtocolFirmwareUpdaterDummy : ProtocolFirmwareBase
  {
    public ProtocolFirmwareUpdaterDummy(IEncryptionFactory factory) : base(factory)
    {
    }
  }
}
