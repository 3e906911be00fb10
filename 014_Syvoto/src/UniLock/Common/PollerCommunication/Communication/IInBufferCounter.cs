/*
 * Count shared by both the received-data and received-packet queue interfaces.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication
{
	public interface IInBufferCounter
	{
		int Count { get; }
	}
}
