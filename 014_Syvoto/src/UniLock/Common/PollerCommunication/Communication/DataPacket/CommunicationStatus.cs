/*
 * Error is 0, so an unset status reads as Error, and every alias below equals one of the nine base
 * values.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CommunicationStatus
	{
		Error,
		UnInitialized,
		Ready,
		Offline,
		InvalidTime,
		InvalidBcc,
		InvalidAccessKey,
		InvalidEncryptionKey,
		UnitIsCommunicating,

		// The names the server's poller uses for the same results.
		Ok = Ready,
		OK = Ready,
		OxOK = Ready,
		StatusOK = Ready,
		Success = Ready,
		Operational = Ready,
		ConnectLocality = Ready,
		None = UnInitialized,
		DataPacketSendFailed = Error,
		CommunicationWithControlUnitFail = Error,
		NotOperational = Offline,
		ResponseTimeOut = Offline,
		ConnectControlUnit = Offline,
		LS10_EnKeyMisMatch = InvalidEncryptionKey,
		LS10_ReplySecurityError = InvalidEncryptionKey,
		LS10_AccessCodeMisMatch = InvalidAccessKey
	}
}
