/*
 * Byte NACK codes; TimeFrameError and BccError are aliases equal to 1 and 2.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum CV72v1NACKConst : byte
	{
		InvalidTimeframe = 0x01,
		InvalidBcc = 0x02,
		TimeFrameError = InvalidTimeframe,
		BccError = InvalidBcc
	}
}
