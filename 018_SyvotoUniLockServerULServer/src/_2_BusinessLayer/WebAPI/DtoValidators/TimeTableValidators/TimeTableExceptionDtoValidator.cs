/*
 * Validates a timetable exception DTO with FluentValidation. Priority is required, Function must
 * be a defined value other than Unknown, and the shared-exception flag goes through BoolParse.
 * When that flag is true, the DTO must reference a shared exception by Guid and carry no periods
 * of its own. When Function is TimeTable, a timetable reference with a Guid is required. Each
 * remaining period is checked by the period validator.
 */
using System.Linq;
using FluentValidation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.ValidationUtils;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoEnums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoInterfaces.TimetableDTOs;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DtoModels.TimetableDTOs;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.DtoValidators.TimeTableValidators
{
    public class TimeTableExceptionDtoValidator : WebAPIValidator<ITimeTableExceptionDto>
    {
        public TimeTableExceptionDtoValidator()
        {
            RuleFor(x => x.Priority).NotNull().WithErrorCode(ErrorCodes.RequiredValueNull);
            // IsInEnum catches numeric values outside the enum, and NotEqual also rejects Unknown.
            // Both report InvalidArgument.
            RuleFor(x => x.Function).IsInEnum().WithErrorCode(ErrorCodes.InvalidArgument).NotEqual(WebAPITimeTableExceptionFunction.Unknown).WithErrorCode(ErrorCodes.InvalidArgument);

            RuleFor(x => x.UseSharedException).BoolParse();

            // Comparing with true means a null flag skips this block, the same as false.
            When(x => x.UseSharedException == true , () =>
            {
                // Guid
                RuleFor(x => x.SharedException).Must(dto => dto != null ? dto.Guid != null : false)
                    .WithErrorCode(ErrorCodes.RequiredValueNull)
                    .WithMessage(dto => $"[Guid] can not be null when [UseSharedException]=true.");

                // Periods
                RuleFor(x => x.Periods).Must(x => x == null || !x.Any()).WithErrorCode(ErrorCodes.InvalidArgument).WithMessage(dto => $"[Periods] has to be null or empty when [UseSharedException]=true.");
            });


            // The null check inside Must makes a missing TimeTable fail the rule instead of
            // throwing.
            RuleFor(x => x.TimeTable)
               // Guid Validation
               .Must(dto => dto != null ? dto.Guid != null : false)
               .WithErrorCode(ErrorCodes.RequiredValueNull)
               .WithMessage((dto, referenceDto) => $"[{nameof(Models.DtoModels.ObjectReferenceDto.Guid)}] can not be null when [{nameof(ITimeTableExceptionDto.Function)}]={nameof(WebAPITimeTableExceptionFunction.TimeTable)}.")
               .When(x => x.Function == WebAPITimeTableExceptionFunction.TimeTable);



            // Errors are reported for each period element separately.
            RuleForEach(x => x.Periods).SetValidator(new ExceptionPeriodDtoValidator());
        }
    }
}
