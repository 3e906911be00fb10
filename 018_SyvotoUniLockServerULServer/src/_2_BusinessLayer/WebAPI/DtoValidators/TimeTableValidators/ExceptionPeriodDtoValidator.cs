/*
 * Validates an exception period by requiring its start to come strictly before its end.
 */
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators
{
    public class ExceptionPeriodDtoValidator : WebAPIValidator<IExceptionPeriodDto>
    {
        public ExceptionPeriodDtoValidator()
        {
            // Timestamp
            RuleFor(x => x.Start)
                .LessThan(x => x.End)
                .WithErrorCode(ErrorCodes.InvalidDate)
                .WithMessage(dto =>
                    FormatBeforeDateMessage(
                        nameof(dto.Start),
                        nameof(dto.End),
                        dto.Start,
                        dto.End));
        }
    }
}
