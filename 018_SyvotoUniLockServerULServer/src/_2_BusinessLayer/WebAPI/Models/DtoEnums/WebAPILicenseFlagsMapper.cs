/*
 * Converts domain license flags into the Web API license flags enum bit by bit.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILicenseFlagsMapper
    {
        public static WebAPILicenseFlags MapToDto(LicenseFlags flags)
        {
            // Starts with no bits set, so a domain value carrying none of the five checked flags
            // maps to zero; unchecked domain bits are dropped rather than copied.
            WebAPILicenseFlags dtoFlags = 0;

            if (flags.HasFlag(LicenseFlags.Valid)) dtoFlags |= WebAPILicenseFlags.Valid;
            if (flags.HasFlag(LicenseFlags.InvalidLicenseCode)) dtoFlags |= WebAPILicenseFlags.InvalidLicenseCode;
            if (flags.HasFlag(LicenseFlags.Demo)) dtoFlags |= WebAPILicenseFlags.Demo;
            if (flags.HasFlag(LicenseFlags.LicenceUpdateViolation)) dtoFlags |= WebAPILicenseFlags.LicenceUpdateViolation;
            if (flags.HasFlag(LicenseFlags.DemoLicenceExpired)) dtoFlags |= WebAPILicenseFlags.DemoLicenceExpired;

            return dtoFlags;
        }
    }
}
