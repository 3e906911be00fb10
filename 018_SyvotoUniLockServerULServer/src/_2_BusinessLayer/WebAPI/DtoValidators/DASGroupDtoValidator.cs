/*
 * Validates a DAS group request body: the alarm feedback flag goes through the BoolParse rule, and
 * the arming, disarming, pre-alarm and time configuration sections are each handed to their own
 * nested validator, so their errors appear under this body's property paths.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.DASGroupValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.DASGroupDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators
{
    public class DASGroupDtoValidator : WebAPIValidator<IDASGroupDto>
    {
        public DASGroupDtoValidator()
        {
            this.RuleFor(x => x.AlarmFeedbackEnabled).BoolParse();
            // Each nested validator is created once, when this validator is constructed.
            this.RuleFor(x => x.Arming).SetValidator(new ArmingDtoValidator());
            this.RuleFor(x => x.Disarming).SetValidator(new DisarmingDtoValidator());
            this.RuleFor(x => x.PreAlarm).SetValidator(new PreAlarmBaseDtoValidator());
            this.RuleFor(x => x.TimeConfiguration).SetValidator(new TimeConfigurationDtoValidator());
        }
    }
}
