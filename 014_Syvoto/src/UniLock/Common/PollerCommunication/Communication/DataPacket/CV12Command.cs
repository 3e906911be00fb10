/*
 * Unknown and None both equal 0x00, and every code fits in one byte despite the int backing.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV12Command
	{
		Unknown = 0x00,
		None = 0x00,
		ProductNameRequest = 0x11,
		ProductNameResponse = 0x12,
		DataCountersRequest = 0x13,
		DataCountersResponse = 0x14,
		BusDataToLs10 = 0xA0,
		BusDataFromLs10 = 0xB0,
		ActivateDeviceLoader = 0x0F
	}
}
