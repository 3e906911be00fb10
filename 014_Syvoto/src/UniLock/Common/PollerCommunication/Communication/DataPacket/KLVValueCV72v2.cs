/*
 * Byte keys for the CV-72 key-length-value fields. Keys 0x01 to 0x13 have the same names and
 * values as KLVValueCV17. After that the two enums differ: here 0x14 is DnsRegistrationStatus,
 * while CV-17 jumps to 0x20 for its GSM fields.
 */
using System;

namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    // Key-Length-Value encoding for CV-72.
    public enum KLVValueCV72v2 : byte
    {
        // Type 1
        Description = 0x01,
        Hostname = 0x02,
        DomainName = 0x03,
        RegistrationAddress = 0x04,
        DnsName = 0x05,
        MacAddress = 0x06,

        // Type 2
        IPFlag = 0x07,
        StaticIpv4 = 0x08,
        CurrentIpv4 = 0x09,
        StaticDns = 0x0A,
        CurrentDns = 0x0B,

        // Type 3
        PortNumber = 0x0C,
        Timeout = 0x0D,
        UpTime = 0x0E,
        CurrentTime = 0x0F,
        AccessKeyID = 0x10,
        EncryptionKeyID = 0x11,
        SoftwareUpdateStatus = 0x12,

        // Type 4
        DataCounters = 0x13,

        // Type 5
        DnsRegistrationStatus = 0x14
    }
}
