/*
 * Validates one output entry of a device by checking its override type against its enum and
 * requiring its number within a fixed range.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    public class OutputDtoValidator : AbstractValidator<IOutputDto>
    {
        public OutputDtoValidator()
        {
            RuleFor(x => x.OverrideType)
                .IsInEnum()
                .WithErrorCode(ErrorCodes.InvalidArgument);

            // The range is inclusive, so 1 and 11 pass while 0 or 12 fail with ValueOutOfRange;
            // under the default cascade mode the null check still runs after a failed range check.
            RuleFor(x => x.Number)
                .InclusiveBetween(1, 11) // must be in defined range
                .WithErrorCode(ErrorCodes.ValueOutOfRange)

                .NotNull() // must no be null
                .WithErrorCode(ErrorCodes.RequiredValueNull);
        }
    }
}
