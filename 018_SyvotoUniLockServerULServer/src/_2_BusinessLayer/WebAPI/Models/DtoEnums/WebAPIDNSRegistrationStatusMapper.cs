/*
 * Converts a device DNS registration code to the Web API registration status with a static switch
 * that renames each member, for example REGINPROGRESS to RegistrationOngoing.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPIDNSRegistrationStatusMapper
    {
        public static WebAPIDNSRegistrationStatus MapToDto(DNSRegistrationCode value)
        {
            switch (value)
            {
                case DNSRegistrationCode.OK:
                    return WebAPIDNSRegistrationStatus.Ok;
                case DNSRegistrationCode.REGINPROGRESS:
                    return WebAPIDNSRegistrationStatus.RegistrationOngoing;
                case DNSRegistrationCode.DOMAINERROR:
                    return WebAPIDNSRegistrationStatus.DomainNameError;
                case DNSRegistrationCode.REJECTED:
                    return WebAPIDNSRegistrationStatus.Rejected;
                case DNSRegistrationCode.NODOMAIN:
                    return WebAPIDNSRegistrationStatus.NoDomain;
                case DNSRegistrationCode.TIMEDOUT:
                    return WebAPIDNSRegistrationStatus.Timeout;
                // Unlike the sibling mappers, this one never throws. UNKNOWN and any value not
                // listed both fall through to Unknown, so a new registration code shows up as
                // Unknown rather than as an exception.
                case DNSRegistrationCode.UNKNOWN:
                default:
                    return WebAPIDNSRegistrationStatus.Unknown;
            }
        }
    }
}
