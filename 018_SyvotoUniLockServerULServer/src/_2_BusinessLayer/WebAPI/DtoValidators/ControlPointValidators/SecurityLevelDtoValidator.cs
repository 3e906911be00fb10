/*
 * Validates a control point's security level settings: the default level must be a defined enum
 * value other than Unkown, and the pin code, forced level configuration and time-controlled level
 * parts each go to their own child validator.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SecurityLevelValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    class SecurityLevelDtoValidator: WebAPIValidator<ISecurityLevelDto>
    {
        public SecurityLevelDtoValidator()
        {
            // IsInEnum alone would accept Unkown since it is a defined member; NotEqual excludes
            // it, and carries no WithErrorCode of its own.
            RuleFor(x => x.DefaultSecurityLevel)
                .IsInEnum().WithErrorCode(InvalidArgument)
                .NotEqual(WebAPISecurityLevelType.Unkown);

            RuleFor(x => x.ControlPointPinCode).SetValidator(new ControlPointPinCodeDtoValidator());
            RuleFor(x => x.ForcedSecurityLevelConfiguration).SetValidator(new ForcedSecuritylevelConfigurationDtoValidator());
            RuleFor(x => x.TimeControlledSecurityLevel).SetValidator(new TimeControlledSecurityLevelDtoValidator());
        }
    }
}
