/*
 * Byte constants, so a cast to byte keeps SyncChar and Dc20Id unchanged.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV61Const : byte
	{
		SyncChar = 0xF2,
		Dc20Id = 0x04
	}
}
