namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    /// <summary>
    /// Selects which counter set a data-counter request reads.
    /// </summary>
    public enum CV61DataCounterFunc : byte
	{
		Unknown 			= 0x00,
		GeneralInfo 		= 0x01,
		RS485DataCounters 	= 0x02,
		GSMDataCounters 	= 0x03,
		GSMModuleInfo 		= 0x04,

		// The names the server's modem protocol uses for the same sets.
		FuncUnknown 		= Unknown,
		StartInfoCounters 	= GeneralInfo,
		ToPCCounters 		= GSMDataCounters,
		ToDeviceCounters 	= RS485DataCounters,
		GsmModuleInfo 		= GSMModuleInfo
	}
}
