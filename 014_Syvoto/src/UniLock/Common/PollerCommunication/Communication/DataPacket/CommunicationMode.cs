/*
 * Two modes; Huntmode is 0, so an unset CommunicationMode reads as Huntmode.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CommunicationMode
	{
		Huntmode,
		Datamode
	}
}
