/*
 * Declares FluentValidation rules for a security-level shift DTO, checking its day type and time
 * of day and attaching error codes to failures.
 */
using FluentValidation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.SecurityLevelTimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.SecurityLevelTimeTableValidators
{
    public class SecurityLevelShiftsDtoValidator : WebAPIValidator<ISecurityLevelShiftDto>
    {

        public SecurityLevelShiftsDtoValidator()
        {
          
            // IsInEnum rejects a Day cast from an undefined number, and NotEqual also excludes
            // NormalDay, so a shift must name a special day type.
            RuleFor(x => x.Day)
            .IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument)
            .NotEqual(WebAPISpecialDayType.NormalDay).WithErrorCode(ErrorCodes.InvalidArgument);

            RuleFor(x => x.TimeOfDaydata).NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);
            // Bounds are inclusive, so 23:59 is the latest accepted time, while an hour of 24 or a
            // minute of 60 is rejected.
            RuleFor(x => x.TimeOfDaydata.Hours).LessThanOrEqualTo(23).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
            RuleFor(x => x.TimeOfDaydata.Minutes).LessThanOrEqualTo(59).GreaterThanOrEqualTo(0).WithErrorCode(ErrorCodes.InvalidDate);
        }
    }
}
