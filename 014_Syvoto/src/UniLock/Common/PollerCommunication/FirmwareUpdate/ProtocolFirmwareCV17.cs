/*
 * Ties the shared protocol-V2 firmware update flow to the CV17 firmware type. The constructor
 * passes CV17 to the base class as the key for every generator lookup, and IsFirmwareTypeCorrect
 * accepts only that same value.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket.Crypto;
using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
using Syvoto.UniLock.Common.PollerCommunication.Communication.Factory;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData.Firmware;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.LiveDataTypes.Locality;

namespace Syvoto.UniLock.Common.PollerCommunication.FirmwareUpdate
{
	public class ProtocolFirmwareCV17 : ProtocolFirmwareV2
	{
		public ProtocolFirmwareCV17(IEncryptionFactory factory, IServerToClientMessageHandler clientMessageHandler,
			IUpdateGeneratorContainer generatorContainer) : base(factory, clientMessageHandler, generatorContainer, FirmwareUpdateType.CV17)
		{
		}

		/// <summary>
		/// Gives false for every FirmwareUpdateType other than the one handed to the base
		/// constructor.
		/// </summary>
		protected override bool IsFirmwareTypeCorrect(FirmwareUpdateType firmwareType)
		{
			return firmwareType == FirmwareUpdateType.CV17;
		}
	}
}
