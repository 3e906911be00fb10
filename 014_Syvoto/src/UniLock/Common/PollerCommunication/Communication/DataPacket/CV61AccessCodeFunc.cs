/*
 * Byte-backed function values 0x11 and 0x12; default(CV61AccessCodeFunc) matches neither.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV61AccessCodeFunc : byte
	{
		Existing	= 0x11,
		New		    = 0x12
	}

}
