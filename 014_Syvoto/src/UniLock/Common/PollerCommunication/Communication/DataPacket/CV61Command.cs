namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	/// <summary>
	/// Unknown and None share 0x00; the other codes are wire values.
	/// </summary>
	public enum CV61Command
	{
		Unknown 					= 0x00,
		None 						= 0x00,
		ProductNameRequest 			= 0x11,
		ProductNameResponse 		= 0x12,
		DataCountersRequest 		= 0x13,
		DataCountersResponse 		= 0x14,
		AccessCode					= 0x15,
		AccessCodeStatus			= 0x16,
		TransmitToLs10 				= 0xA0,
		DialCommand 				= 0xA1,
		InitString 					= 0xA2,
		Connect 					= 0xA3,

		// The names the server's modem protocol uses: a reply is handled under the name of its
		// request.
		Invalid 					= Unknown,
		CV61ProductNameRequest 		= ProductNameResponse,
		CV61DataCountersRequest 	= DataCountersResponse,
		AccessKeyRequest 			= AccessCodeStatus,
		CV61RelayToControlUnitData 	= TransmitToLs10,
		ModemUnlock 				= AccessCode,
		GsmModuleUnlock 			= 0x17,
		InternetModuleUnlock 		= 0x18
	}
}
