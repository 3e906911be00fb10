/*
 * DNS registration result codes, numbered from 0x01 to 0x06; no member equals zero, so a default
 * value of this type matches no named code.
 */
namespace Syvoto.UniLock.Common.PollerCommunication.Communication.DataPacket
{
    public enum DNSRegistrationCode
    {
        NoError = 0x01,
        RegistrationOngoing = 0x02,
        DomainNameError = 0x03,
        Rejected = 0x04,
        NoDomain = 0x05,
        Timeout = 0x06,
    }
}
