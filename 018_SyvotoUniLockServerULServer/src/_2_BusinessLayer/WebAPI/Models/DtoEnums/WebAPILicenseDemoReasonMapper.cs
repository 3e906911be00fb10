/*
 * Converts demo reason flags from the domain enum into the Web API flags enum. It tests each known
 * domain flag and sets the matching API flag, so any combination of reasons carries over.
 */
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums
{
    public class WebAPILicenseDemoReasonMapper
    {
        public static WebAPILicenseDemoReason MapToDto(DemoReasonFlags domain)
        {
            // The result starts from UnknownReason before any check, so that API value is present
            // in every result.
            WebAPILicenseDemoReason dto = WebAPILicenseDemoReason.UnknownReason;
            if (domain.HasFlag(DemoReasonFlags.UnknownReason))
                dto |= WebAPILicenseDemoReason.UnknownReason;
            if (domain.HasFlag(DemoReasonFlags.UserChoseDemo))
                dto |= WebAPILicenseDemoReason.UserChoseDemo;
            if (domain.HasFlag(DemoReasonFlags.TooManyControlPoints))
                dto |= WebAPILicenseDemoReason.TooManyControlPoints;
            if (domain.HasFlag(DemoReasonFlags.TooManyGateways))
                dto |= WebAPILicenseDemoReason.TooManyGateways;
            if (domain.HasFlag(DemoReasonFlags.NoLicenseNumber))
                dto |= WebAPILicenseDemoReason.NoLicenseNumber;
            // Testing flags one at a time instead of casting lets the two enums use different bit
            // positions and names, as with TooManyWorkStations becoming TooManyWorkstations. A
            // domain bit with no check here is dropped.
            if (domain.HasFlag(DemoReasonFlags.TooManyWorkStations))
                dto |= WebAPILicenseDemoReason.TooManyWorkstations;
            if (domain.HasFlag(DemoReasonFlags.InvalidCfgFile))
                dto |= WebAPILicenseDemoReason.InvalidCfgFile;
            if (domain.HasFlag(DemoReasonFlags.TooManySpecialDayCalendars))
                dto |= WebAPILicenseDemoReason.TooManySpecialDayCalendars;
            if (domain.HasFlag(DemoReasonFlags.TooManyOperators))
                dto |= WebAPILicenseDemoReason.TooManyOperators;

            return dto;
        }
    }
}
