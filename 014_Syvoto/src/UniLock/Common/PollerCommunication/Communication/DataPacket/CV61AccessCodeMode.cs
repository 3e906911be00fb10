/*
 * Invalid equals Unknown (0) and Enabled equals ExistingAccepted (0x11), so each pair compares
 * equal.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV61AccessCodeMode : byte
	{
		Unknown			    = 0x00,
		Disabled			= 0x10,
		ExistingAccepted	= 0x11,
		ExistingRejected 	= 0x12,
		NewRejected			= 0x13,
		NewAccepted			= 0x14,
		Invalid				= Unknown,
		Enabled				= ExistingAccepted,
		Trial				= 0x15
	}
}
