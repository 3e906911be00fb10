/*
 * Checks the time configuration part of a request; its only rule runs the flag for disarming at
 * the start of working hours through the shared BoolParse rule.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators
{
    internal class TimeConfigurationDtoValidator : AbstractValidator<ITimeConfigurationDto>
    {
        public TimeConfigurationDtoValidator()
        {
            this.RuleFor(x => x.DisarmAtWorkingHoursStartEnabled).BoolParse();
        }
    }
}
