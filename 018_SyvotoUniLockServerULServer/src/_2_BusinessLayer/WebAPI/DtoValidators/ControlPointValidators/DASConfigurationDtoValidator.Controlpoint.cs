/*
 * Validates a DAS configuration DTO with FluentValidation. Enum fields must hold defined values. A
 * group reference is required only when the type selects a group. Each nested section is handed to
 * its own child validator. Failures carry codes from ErrorCodes.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.DASConfigValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    public class DASConfigurationDtoValidator : AbstractValidator<IDASConfigurationDto>
    {
        public DASConfigurationDtoValidator()
        {
            RuleFor(x => x.DASType).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);

            // The group rules run only for the DASGroup type, so other types may leave DASGroup
            // null without any error.
            When(x => x.DASType == WebAPIDASType.DASGroup, () =>
            {
                RuleFor(x => x.DASGroup).NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);
                // The non-null guard covers the whole chain, so a missing group reports only
                // RequiredValueNull instead of failing while reading Guid.
                RuleFor(x => x.DASGroup.Guid).NotEmpty().WithErrorCode(ErrorCodes.InvalidArgument)
                    .When(x => x.DASGroup != null, ApplyConditionTo.AllValidators);
            });

            // FluentValidation does not run a child validator on a null property, so each of these
            // sections is checked only when present.
            RuleFor(x => x.AlarmConfiguration).SetValidator(new AlarmConfigurationDtoValidator());
            RuleFor(x => x.Arming).SetValidator(new ArmingDtoValidator());
            RuleFor(x => x.Disarming).SetValidator(new DisarmingDtoValidator());
            RuleFor(x => x.PreAlarm).SetValidator(new PreAlarmDtoValidator());
            RuleFor(x => x.TimeConfiguration).SetValidator(new TimeConfigurationDtoValidator());

            RuleFor(x => x.ExitReaderFunction).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);
            RuleFor(x => x.ReaderDASIndicator).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);
        }
    }
}
