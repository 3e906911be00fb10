/*
 * Checks a DAS configuration DTO in three ways: its enum fields must hold defined values, a group
 * reference is required only when the type is DASGroup, and five nested settings objects are
 * passed to their own validators. Each failure carries an error code from ErrorCodes.
 */
#region Using Directives

using System;
using FluentValidation;

using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.DASConfigValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

#endregion


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class DASConfigurationDtoValidator : WebAPIValidator<IDASConfigurationDto>
    {
        public DASConfigurationDtoValidator()
        {
            RuleFor(x => x.DASType).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);

            // The rules inside this block run only for DASGroup configurations, so other DAS types
            // may leave DASGroup null.
            When(x => x.DASType == WebAPIDASType.DASGroup, () =>
            {
                RuleFor(x => x.DASGroup)
                    .NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);

                // This inner guard stops the Guid rule from reading a member of a null DASGroup. A
                // null group is already reported by the NotNull rule above.
                When(x => x.DASGroup != null, () =>
                {
                    // NotEmpty rejects Guid.Empty, so a group object that still has the default
                    // Guid fails.
                    RuleFor(x => x.DASGroup.Guid)
                        .NotEmpty().WithErrorCode(ErrorCodes.InvalidArgument);
                });
            });

            RuleFor(x => x.AlarmConfiguration).SetValidator(new AlarmConfigurationDtoValidator());
            RuleFor(x => x.Arming).SetValidator(new ArmingDtoValidator());
            RuleFor(x => x.Disarming).SetValidator(new DisarmingDtoValidator());
            RuleFor(x => x.PreAlarm).SetValidator(new PreAlarmDtoValidator());
            RuleFor(x => x.TimeConfiguration).SetValidator(new TimeConfigurationDtoValidator());

            // IsInEnum fails when the value is a cast integer that matches no named member of the
            // enum type.
            RuleFor(x => x.ExitReaderFunction).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);

            RuleFor(x => x.ReaderDASIndicator).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);
        }
    }
}
