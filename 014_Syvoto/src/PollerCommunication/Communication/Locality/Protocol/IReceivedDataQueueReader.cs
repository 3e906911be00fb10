/*
 * Exposes a DataStringEndReached event and a ushort ElapsedMilliseconds, which the type caps at
 * 65535.
 */
using System;

namespace PollerCommunication.Communication.Locality.Protocol
{
	public interface IReceivedDataQueueReader
	{
		event Action DataStringEndReached;
		ushort ElapsedMilliseconds { get; }
	    void DataReceived();
		void Release();
	}
}
