/*
 * Checks a control point input DTO: the input number must lie from 1 to 8, and both logging flags
 * go through the shared BoolParse rule.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class InputDtoValidator : WebAPIValidator<IInputDto>
    {
        public InputDtoValidator()
        {
            // Each WithErrorCode tags the rule just before it: 0 or 9 gives ValueOutOfRange, and a
            // missing number gives RequiredValueNull.
            RuleFor(x => x.Number)
                .InclusiveBetween(1, 8)
                    .WithErrorCode(ValueOutOfRange)
                    .NotNull()
                    .WithErrorCode(RequiredValueNull);

            RuleFor(x => x.LoggingHighEnabled).BoolParse();
            RuleFor(x => x.LoggingLowEnabled).BoolParse();
        }
    }
}
