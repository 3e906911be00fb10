/*
 * Validates the security-level part of a control-point DTO. It checks the default level itself and
 * hands the pin-code, forced-level and time-controlled sections to their own validators, so a
 * failure in any nested section appears in this one result.
 */
using FluentValidation;
using FluentValidation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SecurityLevelValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{

    class SecurityLevelDtoValidator : AbstractValidator<ISecurityLevelDto>
    {
        public SecurityLevelDtoValidator()
        {
            // A numeric value outside the enum fails IsInEnum with InvalidArgument. The defined
            // Unkown member passes that check and is rejected by NotEqual instead, and that
            // failure keeps the library's default error code because WithErrorCode only tags the
            // check placed before it.
            RuleFor(x => x.DefaultSecurityLevel)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument)
                .NotEqual(WebAPISecurityLevelType.Unkown);

            RuleFor(x => x.ControlPointPinCode)
                .SetValidator(new ControlPointPinCodeDtoValidator());

            RuleFor(x => x.ForcedSecurityLevelConfiguration)
                .SetValidator(new ForcedSecuritylevelConfigurationDtoValidator());

            RuleFor(x => x.TimeControlledSecurityLevel)
                .SetValidator(new TimeControlledSecurityLevelDtoValidator());
        }
    }
}
