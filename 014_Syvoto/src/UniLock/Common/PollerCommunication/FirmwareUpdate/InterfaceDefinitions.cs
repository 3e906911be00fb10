/*
 * Declares contracts for firmware updates. A communication handler opens, with or without a
 * firmware update, then closes and transmits packets, returning a status. A firmware protocol adds
 * firmware steps to packet analysis: incremental update strings, an install packet, and intake of
 * received bytes, with results announced through two events. A container hands out update string
 * generators per firmware type and accepts new firmware data.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
  public interface ILocalityFirmwareCommunicationHandler
  {
    void Open();
    void OpenWithoutFirmwareUpdate();

    void Close();
    CommunicationStatus HandleTransmit(IDataPacketTransmit sendPacket);
  }

  public interface IProtocolFirmware : IPacketAnalyzer
  {
    /// <summary>
    /// The bool result comes back alongside the packet in the out parameter, in the usual Try-style
    /// shape.
    /// </summary>
    bool GetNextIncrementalUpdateString(IProtocol2FirmwareUnit locality, out IDataPacketTransmit dataPacket);
    IDataPacketTransmit GetInstallFirmwarePacket(IProtocol2FirmwareUnit locality);
    byte GetNumberOfUpdateStringsPerUpload(IProtocol2FirmwareUnit locality);
    IFullSoftware GetUpdateFirmware();
    void HandleReceivedData(byte[] receivedData, int dataLength, ushort timeStamp);
    bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket);

    event Action<IDataPacketReceiver> PacketReceived;
    event Action<string> ReceiveDataFinished;
  }

  public interface IUpdateGeneratorContainer
  {
    UpdateStringGeneratorProtocolV2 GetGenerator(FirmwareUpdateType deviceType);
    /// <summary>
    /// The software data maps uint keys to single bytes and is stored per firmware type.
    /// </summary>
    void SetNewFirmwareData(FirmwareUpdateType firmwareType, IDictionary<uint, byte> softwareData,
      FullSoftwareType fullSoftware);
  }
}
