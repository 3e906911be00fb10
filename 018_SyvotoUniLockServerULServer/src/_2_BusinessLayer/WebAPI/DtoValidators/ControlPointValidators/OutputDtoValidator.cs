/*
 * Checks a control point output DTO: the override type must be a defined enum value, and the
 * output number must lie from 1 to 11.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;
using static Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent.ErrorCodes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlPointValidators
{
    public class OutputDtoValidator : WebAPIValidator<IOutputDto>
    {
        public OutputDtoValidator()
        {
            RuleFor(x => x.OverrideType)
                .IsInEnum().WithErrorCode(InvalidArgument);

            // Out-of-range values such as 0 or 12 give ValueOutOfRange; a null number is left to
            // NotNull, which reports RequiredValueNull.
            RuleFor(x => x.Number)
                .InclusiveBetween(1, 11)
                    .WithErrorCode(ValueOutOfRange)
                    .NotNull()
                    .WithErrorCode(RequiredValueNull);
        }
    }
}
