/*
 * Base firmware protocol whose every answer means no update support: no incremental update
 * strings, no install packet, one string per upload, no packet expected, relayed or refused, and
 * communication always reported as failed. HandleReceivedData ignores its input, so PacketReceived
 * and ReceiveDataFinished fire only when a derived class calls the protected Fire methods.
 */
using System;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Protocol;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
  public class ProtocolFirmwareBase : IProtocolFirmware, IPacketAnalyzer
  {
    protected IEncryptionFactory EncryptionFactory;

    public ProtocolFirmwareBase(IEncryptionFactory encryptionFactory)
    {
      EncryptionFactory = encryptionFactory;
    }

    /// <summary>
    /// Returns a new, empty FullSoftwareType on every call.
    /// </summary>
    public virtual IFullSoftware GetUpdateFirmware()
    {
      return new FullSoftwareType();
    }

    public virtual bool GetNextIncrementalUpdateString(IProtocol2FirmwareUnit locality, out IDataPacketTransmit dataPacket)
    {
      dataPacket = null;
      return false;
    }

    public virtual IDataPacketTransmit GetInstallFirmwarePacket(IProtocol2FirmwareUnit locality)
    {
      return null;
    }

    public virtual byte GetNumberOfUpdateStringsPerUpload(IProtocol2FirmwareUnit locality)
    {
      return 1;
    }


    public virtual bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
    {
      return false;
    }


    public virtual void HandleReceivedData(byte[] receivedData, int dataLength, ushort timeStamp)
    {
    }

    public event Action<IDataPacketReceiver> PacketReceived;
    public event Action<string> ReceiveDataFinished;

    /// <summary>
    /// Derived classes call this from their receive handling; with no subscriber, nothing happens.
    /// </summary>
    protected void FirePacketReceivedEvent(IDataPacketReceiver packetReceived)
    {
      PacketReceived?.Invoke(packetReceived);
    }

    protected void FireReceivedDataFinishedEvent(string actionString)
    {
      ReceiveDataFinished?.Invoke(actionString);
    }

    public virtual bool IsRelayPacket(IDataPacket packet)
    {
      return false;
    }

    public virtual bool IsPacketNack(IDataPacket packet)
    {
      return false;
    }

    /// <summary>
    /// Defaults to IsPacketNack, so a derived class that overrides only IsPacketNack changes both
    /// answers.
    /// </summary>
    public virtual bool IsPacketNackAndHandleAsExpected(IDataPacket packet)
    {
      return IsPacketNack(packet);
    }

    /// <summary>
    /// Reports failure by default, while the other packet checks default to false.
    /// </summary>
    public virtual bool IsCommunicationFailed(IDataPacket packet)
    {
      return true;
    }

    public virtual bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit packet, IDataPacketReceiver receivedPacket)
    {
      return false;
    }

    public virtual bool IsPacketUsingCurrentProtocol(IDataPacket packet)
    {
      return false;
    }
  }
}
