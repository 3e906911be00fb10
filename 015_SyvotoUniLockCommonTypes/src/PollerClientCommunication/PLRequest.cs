/*
 * Groups two static request calls: one takes an object id, the other a Boolean flag.
 */
using System;

namespace Syvoto.UniLock.Common.Types.PollerClientCommunication
{
	public static class PLRequest
	{
		public static void UnlockDoor(UInt32 oid){}

		public static void EnableDAS(Boolean enable){}
	}
}
