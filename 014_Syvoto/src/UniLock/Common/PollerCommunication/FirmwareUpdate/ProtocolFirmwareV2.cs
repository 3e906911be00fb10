/*
 * Drives a protocol-V2 firmware upload for one update type. On every call it fetches the generator
 * from the container by that type, without caching it. GetNumberOfUpdateStringsPerUpload decides
 * from the unit's reported state whether to send 0 or 3 data strings.
 * GetNextIncrementalUpdateString turns the generator's data at the unit's last DataOffset into an
 * encrypted packet. The generator counts as ready only when its full software has a revision whose
 * date is not DateTime.MinValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
	public abstract class ProtocolFirmwareV2 : ProtocolFirmwareBase
	{
		/// <summary>
		/// Receives each FirmwareUpdateState built by SendSoftwareUpdateState.
		/// </summary>
		private readonly IServerToClientMessageHandler m_ClientToServerMessageHandler;
		private readonly IUpdateGeneratorContainer m_UpdateGeneratorContainer;
		/// <summary>
		/// Key for every generator lookup, fixed per instance by the subclass constructor.
		/// </summary>
		private readonly FirmwareUpdateType m_FirmwareUpdateType;

		/// <summary>
		/// The subclasses shown compare against the same type they pass to the constructor.
		/// </summary>
		protected abstract bool IsFirmwareTypeCorrect(FirmwareUpdateType firmwareType);

		protected ProtocolFirmwareV2(IEncryptionFactory factory,
			IServerToClientMessageHandler clientMessageHandler, IUpdateGeneratorContainer generatorContainer,
			FirmwareUpdateType firmwareUpdateType) : base(factory)
		{
			m_ClientToServerMessageHandler = clientMessageHandler;
			m_UpdateGeneratorContainer = generatorContainer;
			m_FirmwareUpdateType = firmwareUpdateType;
		}



		/// <summary>
		/// Result is always 0 or 3. The state message goes out before any check.
		/// </summary>
		public override byte GetNumberOfUpdateStringsPerUpload(IProtocol2FirmwareUnit locality)
		{
			byte dataStringPerUpdate = 0;

			// Always sent status - the poller need to show the update notification.
			SendSoftwareUpdateState(locality);

			var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
			if (generator !=null && SoftwareGeneratorReady())
			{
				// With a ready generator, the unit already running the generator's full software
				// means there is nothing to send.
				if (generator.FullSoftware.Equals(locality.CurrentFirmware))
				{
					// We've already received the current full firmware. 
					return dataStringPerUpdate;
				}

				//Poller didn't reveice the firmware yet. Start from the beginning
		        if (locality.LastReceivedFirmwareFromDevice.StatusNumber == SoftwareUpdateNumber.GenericError)
		        {
		            // A GenericError tied to the generator's own revision, or to an undated
		            // revision, stops the upload. An error on any other revision falls through to
		            // the checks below.
		            if ((locality.LastReceivedFirmwareFromDevice.FullSoftware.Revision.AsUint == generator.FullSoftware.Revision.AsUint) ||
		                (locality.LastReceivedFirmwareFromDevice.FullSoftware.Revision.AsDatetime == DateTime.MinValue))
		            {
		               return 0;
		            }
                }

				// Either condition sets 3, and both together still give 3. For example, a device
				// reporting UploadInProgress for revision 5 while the generator holds revision 6
				// gets 3.
				if (locality.LastReceivedFirmwareFromDevice.ReadyToSendSoftware && 
					locality.CurrentFirmware.Revision != generator.FullSoftware.Revision)
				{
					dataStringPerUpdate = 3;
				}

				if (locality.LastReceivedFirmwareFromDevice.StatusNumber == SoftwareUpdateNumber.UploadInProgress &&
					locality.LastReceivedFirmwareFromDevice.FullSoftware.Revision.AsUint != generator.FullSoftware.Revision.AsUint)
				{
					dataStringPerUpdate = 3;
				}
			}
			return dataStringPerUpdate;
		}			
	

		/// <summary>
		/// Exceptions from creating or encrypting the packet are traced, not rethrown.
		/// </summary>
		public override IDataPacketTransmit GetInstallFirmwarePacket(IProtocol2FirmwareUnit locality)
		{
			IDataPacketTransmit dataPacket = null;

			try
			{
				var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
				if (generator?.FullSoftware == null)
				{
					return null;
				}

				dataPacket = DataPacketTransmitProtocolV2.CreateInstallSoftwarePacket(generator.FullSoftware.AsArray, EncryptionFactory);
				EncryptionFactory.GetDataPacketCrypto().Encrypt(dataPacket);
			}
			catch (Exception e)
			{
				SyvotoTrace.Tracer.TraceWarningWithMethodInfo($"Exception: {e}");
			}
			return dataPacket;
		}


		/// <summary>
		/// Returns null when the container or the generator is missing.
		/// </summary>
		public override IFullSoftware GetUpdateFirmware()
		{
			IFullSoftware updateFirmware = null;

			var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
			if (generator != null)
			{
                updateFirmware = generator.FullSoftware;
            }

			return updateFirmware;
		}


		/// <summary>
		/// The three early returns below give false with a null packet and skip the state message.
		/// Otherwise the state is sent whether or not a packet was built.
		/// </summary>
		public override bool GetNextIncrementalUpdateString(IProtocol2FirmwareUnit firmwareUnit, out IDataPacketTransmit dataPacket)
		{
			dataPacket = null;
			bool generated = false;

			if (SoftwareGeneratorReady())
			{
				var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
				if (generator != null)
				{
					// The unit already runs this revision but has not reported Completed, so no
					// more data is produced.
					if (generator.FullSoftware.Revision == firmwareUnit.CurrentFirmware.Revision && firmwareUnit.LastReceivedFirmwareFromDevice.StatusNumber != SoftwareUpdateNumber.Completed)
					{
						return false;
					}

					if (firmwareUnit.CurrentFirmware.Revision.AsDatetime == DateTime.MinValue)
					{
						return false;
					}

					// DataOffset is the position the device last reported. The generator's data
					// from that address becomes the next packet, and empty data means no packet.
					if (!GenerateFirmwarePacket(firmwareUnit.LastReceivedFirmwareFromDevice.DataOffset, out dataPacket))
					{
						return false;
					}

					generated = true;
				}
			}

			SendSoftwareUpdateState(firmwareUnit);
			return generated;
		}

		/// <summary>
		/// Without a generator, only QuickFirmwareUpdateInProgress is set and the other fields keep
		/// their defaults. The state is stored on the unit before it is sent.
		/// </summary>
		private void SendSoftwareUpdateState(IProtocol2FirmwareUnit firmwareUnit)
		{
			// Tell the poller the update state.
			FirmwareUpdateState state = new FirmwareUpdateState();

			var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
			if (generator != null)
			{
                // SoftwareGeneratorReady is false whenever FullSoftware is null, so for the same
                // generator this marks Failed exactly when the full software is missing.
                if (!SoftwareGeneratorReady() && generator.FullSoftware == null)
                {
                    state.StatusNumber = SoftwareUpdateNumber.Failed;
                }

                state.OID = firmwareUnit.OID;
                state.PercentageCompleted = generator.EstimatedPercentageCompleted;
                state.FullSoftware = generator.FullSoftware;
            }

			state.QuickFirmwareUpdateInProgress = firmwareUnit.QuickUploadInProgress;
			firmwareUnit.LastSentFirmwareToDevice = state;

			m_ClientToServerMessageHandler.SendSoftwareUpdateState(state);
		}

		/// <summary>
		/// For example, full software whose revision date is DateTime.MinValue counts as not ready.
		/// </summary>
		private bool SoftwareGeneratorReady()
		{
			bool generatorReady = false;

			var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
			if (generator?.FullSoftware != null)
				if (generator.FullSoftware.Revision != null && generator.FullSoftware.Revision.AsDatetime != DateTime.MinValue)
					generatorReady = true;

			return generatorReady;
		}


		/// <summary>
		/// Returns false with a null packet when the generator yields no bytes for the offset.
		/// </summary>
		private bool GenerateFirmwarePacket(uint dataOffest, out IDataPacketTransmit dataPacket)
		{
			bool packetGenerated = false;
			dataPacket = null;
			var unencryptedData = GetSoftwareUpdateData(dataOffest).ToList();

			if (unencryptedData.Any())
			{
				dataPacket = CreateDataPacket(unencryptedData);
				packetGenerated = true;
			}
			return packetGenerated;
		}

		/// <summary>
		/// Falls back to an empty list when there is no generator, which makes
		/// GenerateFirmwarePacket return false.
		/// </summary>
		private IEnumerable<byte> GetSoftwareUpdateData(UInt32 address)
		{
			IEnumerable<byte> data = new List<byte>();

			var generator = m_UpdateGeneratorContainer?.GetGenerator(m_FirmwareUpdateType);
			if (generator != null)
			{
				data = generator.GetData(address);
			}

			return data;
		}

		private IDataPacketTransmit CreateDataPacket(IEnumerable<byte> unencryptedData)
		{
				// create packet and encrypted it.
			var dataPacket = DataPacketTransmitProtocolV2.CreateSoftwareUpdate(EncryptionFactory, unencryptedData);
			// Encrypts the new packet in place with the same factory that created it.
			EncryptionFactory.GetDataPacketCrypto().Encrypt(dataPacket);

			return dataPacket;
		}
	}
}
