/*
 * Command codes for CV17, all between 0x0000 and 0xA00B, so each fits in 16 bits though the enum
 * is int-backed.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV17CommandEnum
	{
		Unknown 										= 0x0000,
		/// <summary>
		/// None aliases Unknown at 0, so a zero code matches both names and ToString may return
		/// either.
		/// </summary>
		None 												= 0x0000,
		Ack 												= 0x1010,	
		Nack 												= 0x1020,
		EchoRequest									= 0x1100,
		EchoResponse								= 0x1110,
		RestartUnit									= 0x1120,
		StatusRequest 							= 0x1129,
		SecurityInfoRequest 				= 0x1130,
		StatusResponse							= 0x1140,
		Securityinfo								= 0x1150,
		DateTimeRequestBroadcast    = 0x2000,
		DateTimeRequestUnicast 	    = 0x2010,
		SetDateTime 								= 0x2020,
		SetAccessKey 								= 0x2100,
		SetEncryptionString 				= 0x2200,
		ChangeSetup 								= 0x2300,
		SoftwareUpdate 							= 0x3000,
		SoftwareInstall 						= 0x3010,
		/// <summary>
		/// RelayString in CV72v2CommandEnum also uses 0x5000, and every value from Ack to
		/// SoftwareInstall matches that enum too.
		/// </summary>
		DataToDataChannel           = 0x5000,
		DataFromDataChannel         = 0x5010,
		ModemResponseNone						= 0xA001,
		ModemResponseUnknown				= 0xA002,
		ModemResponseBusy 					= 0xA003,
		ModemResponseCarrier				= 0xA004,
		ModemResponseConnect 				= 0xA005,
		ModemResponseError					= 0xA006,
		ModemResponseNoAnswer 			= 0xA007,
		ModemResponseNoCarrier			= 0xA008,
		ModemResponseNoDialtone 		= 0xA009,
		ModemResponseOk 						= 0xA00A,
		ModemResponseRing						= 0xA00B
	}
}
