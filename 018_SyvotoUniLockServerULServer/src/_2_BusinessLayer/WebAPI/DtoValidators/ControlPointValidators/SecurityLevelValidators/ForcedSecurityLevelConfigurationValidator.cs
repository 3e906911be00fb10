/*
 * Validates a forced security level configuration: Enabled must parse as a boolean, and each
 * ForcedSecurityLevels entry goes to ForcedSecurityLevelDtoValidator. That validator requires a
 * non-null Number and a defined SecurityLevel enum value, then passes ActiveInput on to
 * ActiveInputDtoValidator. Nested failures carry the indexed property path of the entry they came
 * from.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators.SecurityLevelValidators
{
    public class ForcedSecuritylevelConfigurationDtoValidator : WebAPIValidator<IForcedSecuritylevelConfigurationDto>
    {
        public ForcedSecuritylevelConfigurationDtoValidator()
        {
            RuleFor(x => x.Enabled)
                .BoolParse();

            RuleForEach(x => x.ForcedSecurityLevels)
                .SetValidator(new ForcedSecurityLevelDtoValidator());
        }
    }


    public class ForcedSecurityLevelDtoValidator : WebAPIValidator<IForcedSecurityLevelDto>
    {
        public ForcedSecurityLevelDtoValidator()
        {
            RuleFor(x => x.Number)
                .NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);

            RuleFor(x => x.SecurityLevel).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument);

            // FluentValidation skips a child validator when the property is null, so a missing
            // ActiveInput raises no failure here.
            RuleFor(x => x.ActiveInput)
                .SetValidator(new ActiveInputDtoValidator());
        }
    }

}
