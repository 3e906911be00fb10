/*
 * Tags each queued received item as either received data or the data-string end.
 */
namespace PollerCommunication.Communication
{
		public interface IReceivedDataQueueObject
		{
				ReceivedDataQueueObjectType ObjectType { get; }
		}

		public enum ReceivedDataQueueObjectType
		{
				ReceivedData,
				DataStringEndReached
		}
}
