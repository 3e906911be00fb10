/*
 * Holds IReceivedDataQueueObject items, each tagged ReceivedData or DataStringEndReached, and
 * inherits Count.
 */
using PollerCommunication.Communication;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication
{
    public interface IReceivedDataQueue : IInBufferCounter
	{
		void Enqueue(IReceivedDataQueueObject data);
		IReceivedDataQueueObject Dequeue();
		void Clear();
	}
}
