/*
 * Handles the CV12 bootloader variant of the firmware protocol. Received bytes are trimmed to the
 * reported length, parsed into a bootloader receive packet, and raised through the base class
 * events. The predicate methods recognise packets only by their CV12 bootloader types.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
	/// <summary>
	/// Update the poller bootloader. 
	/// 
	/// </summary>
	public class ProtocolFirmwareCV12 : ProtocolFirmwareBase
	{
		public ProtocolFirmwareCV12(IEncryptionFactory encryptionFactory) : base(encryptionFactory)
		{
		}

		public override bool IsPacketExpected(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
		{
			// If either cast fails, the method returns true below and accepts the pair. Otherwise
			// the response command must equal ExpectedResponse, or the transmit packet must
			// declare no expected response.
			var transmitPacket = transmittedPacket as DataPacketTransmitCV12BootLoader;
			var receiverPacket = receivedPacket as DataPacketReceiverCV12BootLoader;

			if (transmitPacket == null || receiverPacket == null)
			{
				return true;
			}
			return receiverPacket.Command == transmitPacket.ExpectedResponse ||
				   !transmitPacket.HasExpectedResponse();
		}

		public override void HandleReceivedData(byte[] receivedData, int dataLength, ushort timeStamp)
		{
			base.HandleReceivedData(receivedData, dataLength, timeStamp);
			var validData = receivedData;
			// Parses only the bytes actually read. For example, a 64-byte buffer with dataLength
			// 10 is copied to a 10-byte array, so stale trailing bytes are excluded.
			if (dataLength < receivedData.Length)
			{
				validData = new byte[dataLength];
				System.Array.Copy(receivedData, validData, dataLength);
			}
			var packet = DataPacketReceiverCV12BootLoader.FromByteArray(validData);
			// If parsing yields null, no packet event is raised, but the finished event below
			// still fires with an empty string.
			if (packet != null)
			{
				FirePacketReceivedEvent(packet);
			}
			FireReceivedDataFinishedEvent("");

		}

		public override bool IsPacketUsingCurrentProtocol(IDataPacket packet)
		{
			return (packet as DataPacketCV12Bootloader) != null;
		}

	    public override bool IsPacketsUsingCurrentProtocol(IDataPacketTransmit transmittedPacket, IDataPacketReceiver receivedPacket)
	    {
	        return (transmittedPacket is DataPacketTransmitCV12BootLoader) && (receivedPacket is DataPacketReceiverCV12BootLoader);
	    }

	    /// <summary>
	    /// This protocol never reports a communication failure.
	    /// </summary>
	    public override bool IsCommunicationFailed(IDataPacket packet)
	    {
	        return false;
	    }
	}
}
