/*
 * Checks the arming part of a request; its only rule runs the arming-time override flag through
 * the shared BoolParse rule, and it targets the base arming interface.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators
{
    public class ArmingDtoValidator : AbstractValidator<IArmingBaseDto>
    {
        public ArmingDtoValidator()
        {
            this.RuleFor(x => x.ArmingTimeOverrideEnabled).BoolParse();
        }
    }
}
