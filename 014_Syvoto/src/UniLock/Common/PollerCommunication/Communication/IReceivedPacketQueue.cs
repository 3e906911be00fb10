/*
 * Same Enqueue, Dequeue, Clear and Count shape as the data queue, but holding IDataPacketReceiver
 * items.
 */
using Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication
{
	public interface IReceivedPacketQueue : IInBufferCounter
	{
		void Enqueue(IDataPacketReceiver data);
		IDataPacketReceiver Dequeue();
		void Clear();
	}
}
