namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	/// <summary>
	/// Error is the first member, so a default-initialised status reads as Error.
	/// </summary>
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
		UnitIsCommunicating
	}
}
