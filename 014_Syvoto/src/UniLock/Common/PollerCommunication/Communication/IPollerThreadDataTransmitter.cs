/*
 * Raises USBDeviceAttached with no arguments, so handlers learn only that it happened.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication
{
		public interface IPollerThreadDataTransmitter
		{
				event Action USBDeviceAttached;
		}
}
