using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.ControlpointDTOs;


namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ControlpointValidators
{
    /// <summary>
    /// Validates one input entry. Valid input numbers are 1 to 8 inclusive.
    /// </summary>
    public class InputDtoValidator : AbstractValidator<IInputDto>
    {
        public InputDtoValidator()
        {
            // Both checks run under the default cascade mode, so one value can report both error
            // codes.
            RuleFor(x => x.Number)
                .InclusiveBetween(1, 8) // must be in defined range
                .WithErrorCode(ErrorCodes.ValueOutOfRange)

                .NotNull() // must not be null
                .WithErrorCode(ErrorCodes.RequiredValueNull);

            // BoolParse comes from ValidationUtils, and its behaviour is defined there.
            RuleFor(x => x.LoggingHighEnabled) // must be of type Boolean
                .BoolParse();

            RuleFor(x => x.LoggingLowEnabled) // must be of type Boolean
                .BoolParse();
        }
    }
}
