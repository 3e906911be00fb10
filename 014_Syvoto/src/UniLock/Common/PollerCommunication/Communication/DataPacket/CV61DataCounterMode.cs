/*
 * Default equals Get (0), which is also default(CV61DataCounterMode).
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV61DataCounterMode : byte
	{
		Get 				= 0x00,
		GetAndReset 		= 0x01,
		Default 			= Get
	}
}
