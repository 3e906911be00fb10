namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	/// <summary>
	/// Bootloader command codes; the numbers are sent on the wire, so they must not be renumbered.
	/// </summary>
	public enum BootloaderCommand
	{
		Unknown = 0,
		QueryDevice = 2,
		EraseDevice = 4,
		ProgramDevice = 5,
		ProgramComplete = 6,
		ReadDevice = 7,
		ResetDevice = 8,

		// A response carries the command byte of its request.
		MemoryRegionsResponse = QueryDevice,
		ReadDeviceResponse = ReadDevice
	}
}
