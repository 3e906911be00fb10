/*
 * StopTelnet's value 0xF5F6 joins the two CV72v1Const stop bytes, with 0xF5 high and 0xF6 low. The
 * later names alias existing values and compare equal to them.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
	public enum CV72CommandV1
	{
		Unknown 							= 0x00,
		None 								= 0x00,
		Ack 								= 0x0101,	
		Nack 								= 0x0201,
		SetDateTime 						= 0x1001,
		Cv72StatusRequest 					= 0x1201,
		RestartCv72 						= 0x1401,
		Cv72StatusResponse 					= 0x1901,
		RelayString 						= 0x2801,
		StopTelnet 							= 0xF5F6,

		// The names the server's protocol uses for the same commands.
		GetUnitStatus						= Cv72StatusRequest,
		ReportStatus						= Cv72StatusResponse,
		SetCodeMeterTime					= SetDateTime,
		RelayStringCU						= RelayString
	}
}
