/*
 * The 16-bit ProtocolV2 command codes. The leading hex digit groups them: 0x1xxx covers acks,
 * echo, restart, status and security info, 0x2xxx covers date-time, keys and setup, and 0x3xxx
 * covers software update, install and change type. Unknown and None are both 0.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum ProtocolV2CommandEnum
    {
        Unknown = 0,
        None = 0,
        Ack = 0x1010,
        Nack = 0x1020,
        EchoRequest = 0x1100,
        EchoResponse = 0x1110,
        RestartUnit = 0x1120,
        StatusRequest = 0x1129,
        SecurityInfoRequest = 0x1130,
        StatusResponse = 0x1140,
        Securityinfo = 0x1150,
        DateTimeRequestBroadcast = 0x2000,
        DateTimeRequestUnicast = 0x2010,
        SetDateTime = 0x2020,
        SetAccessKey = 0x2100,
        SetEncryptionString = 0x2200,
        ChangeSetup = 0x2300,
        SoftwareUpdate = 0x3000,
        SoftwareInstall = 0x3010,
        SoftwareChangeType = 0x3020,

        // The names the server's protocol uses for the same commands.
        Undefined = Unknown,
        /// <summary>
        /// Each alias has the value of the name it points to, so the two compare equal and cannot
        /// share one switch.
        /// </summary>
        Nak = Nack,
        StatusReq = StatusRequest,
        Status = StatusResponse,
        StatusRes = StatusResponse,
        SecurityInfo = Securityinfo,
        SetReq = ChangeSetup
    }
}
