/*
 * Validates the nested sections of a control point's security-level settings, with one validator
 * per DTO interface. The forced-level configuration fans out to one
 * ForcedSecurityLevelDtoValidator per list entry, and each of those runs ActiveInputDtoValidator
 * on its input, so an error deep in the list shows up in the parent's result. Every section's
 * Enabled flag goes through the shared BoolParse rule.
 */
using FluentValidation;
using FluentValidation.Validators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SecurityLevelValidators;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators.SecurityLevelValidators
{
    class ControlPointPinCodeDtoValidator : AbstractValidator<IControlpointPinCodeDto>
    {
        public ControlPointPinCodeDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
        }
    }

    public class ForcedSecuritylevelConfigurationDtoValidator :AbstractValidator<IForcedSecuritylevelConfigurationDto>
    {
        public ForcedSecuritylevelConfigurationDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
            // Each element is checked separately, so a failure is reported against that element's
            // index; an empty list produces no errors here.
            RuleForEach(x => x.ForcedSecurityLevels).SetValidator(new ForcedSecurityLevelDtoValidator());
        }
    }

    public class ForcedSecurityLevelDtoValidator : AbstractValidator<IForcedSecurityLevelDto>
    {
        public ForcedSecurityLevelDtoValidator()
        {
            // Only presence is required, so any non-null number passes.
            RuleFor(x => x.Number)
                .NotNull()
                .WithErrorCode(ErrorCodes.RequiredValueNull);

            RuleFor(x => x.SecurityLevel)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument);

            RuleFor(x => x.ActiveInput)
                .SetValidator(new ActiveInputDtoValidator());
        }
    }

    public class ActiveInputDtoValidator:AbstractValidator<IActiveInputDto>
    {
        public ActiveInputDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();

            // Only values outside the enum's defined members fail; unlike the default security
            // level, no member is excluded here.
            RuleFor(x => x.ActiveLevel)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument);

            // Both bounds are included: 0 and 8 pass, while -1 or 9 fail with ValueOutOfRange.
            RuleFor(x => x.Number)
                .InclusiveBetween(0, 8)
                .WithErrorCode(ErrorCodes.ValueOutOfRange);
        }
    }

    class TimeControlledSecurityLevelDtoValidator : AbstractValidator<ITimeControlledSecurityLevelDto>
    {
        public TimeControlledSecurityLevelDtoValidator()
        {
            RuleFor(x => x.Enabled).BoolParse();
        }
    }
}
