/*
 * Byte constants: a two-byte sync pair and the two StopTelnet bytes.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV72v1Const : byte
	{
		SyncCharMSB = 0xF3,
		SyncCharLSB = 0xF4,
		StopTelnetNo1 = 0xF5,
		StopTelnetNo2 = 0xF6
	}
}
