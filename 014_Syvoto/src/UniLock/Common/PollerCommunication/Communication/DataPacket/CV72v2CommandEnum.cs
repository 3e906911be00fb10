/*
 * Command codes with the same values as CV17CommandEnum from Ack through SoftwareInstall, plus
 * RelayString at 0x5000 and no modem response codes.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV72v2CommandEnum
	{
		Unknown 										= 0x0000,
		/// <summary>
		/// None aliases Unknown at 0, so either name matches a zero code.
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
        RelayString                 = 0x5000
	}
}
