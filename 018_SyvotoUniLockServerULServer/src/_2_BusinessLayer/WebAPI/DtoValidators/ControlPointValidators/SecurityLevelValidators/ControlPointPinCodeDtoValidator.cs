/*
 * Checks only that the control-point PIN-code Enabled value parses as a boolean, using the shared
 * BoolParse rule; the class has no access modifier and so stays internal to its assembly.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SecurityLevelValidators
{
    class ControlPointPinCodeDtoValidator : WebAPIValidator<IControlpointPinCodeDto>
    {
        public ControlPointPinCodeDtoValidator()
        {
            RuleFor(x => x.Enabled)
                .BoolParse();
        }
    }
}
