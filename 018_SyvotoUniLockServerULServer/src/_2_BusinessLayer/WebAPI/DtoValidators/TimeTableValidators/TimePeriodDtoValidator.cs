using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators
{
    /// <summary>
    /// A time table period within one day has to start before it ends; a period from one day to
    /// another may end at an earlier time of day than it starts.
    /// </summary>
    public class TimePeriodDtoValidator : WebAPIValidator<ITimePeriodDto>
    {
        public TimePeriodDtoValidator()
        {
            RuleFor(x => x.Startdata)
                .LessThan(x => x.Enddata)
                .When(x => x.StartDay == x.EndDay)
                .WithErrorCode(ErrorCodes.InvalidDate)
                .WithMessage(dto =>
                    FormatBeforeDateMessage(
                        nameof(dto.Start),
                        nameof(dto.End),
                        dto.Startdata,
                        dto.Enddata));
        }
    }
}
